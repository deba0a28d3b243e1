/*
 * Holds one mark row (current mark, new mark and four optional id strings) and renders it as one
 * text line.
 */
using System;

namespace FenvoVan.Revit.Extentions.Common.Controls.SortMarkClasses.Controllers
{
    public class SortMarkViewItem
    {
        public string CurrentMark { get; set; }
        public string NewMark { get; set; }
        /// <summary>
        /// The four id strings start null until assigned.
        /// </summary>
        public string SortMarkId { get; set; } = null;
        public string LastSortMarkId { get; set; } = null;
        public string CalculatedSortMarkId { get; set; } = null;
        public string LastCalculatedSortMarkId { get; set; } = null;

        /// <summary>
        /// C# concatenation treats null as empty, so an unset property prints its label with no
        /// value.
        /// </summary>
        public override string ToString()
        {
            return "CurrentMark : " + CurrentMark
                + ", New Mark : " + NewMark
                + ", Sort Mark Id : " + SortMarkId
                + ", Last Sort Mark Id : " + LastSortMarkId
                + ", Calculated Index : " + CalculatedSortMarkId
                + ", Last Calculated Index : " + LastCalculatedSortMarkId;
        }
    }
}
