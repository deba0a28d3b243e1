/*
 * Supports reordering and restoring fields in a Windows Forms list view. Each entry pairs a list
 * item with its current and default positions and a check flag. A comparer sorts entries back into
 * default order, and a helper localizes three group labels when the language is not English.
 */
using Ac.Mui;
using System;
using System.Collections.Generic;
using System.Text;

namespace FenvoVan.Revit.Extentions.Common.Controls
{
    public class ListViewFieldsOrderListClass
    {
        //set params
        public System.Windows.Forms.ListViewItem clone;
        /// <summary>
        /// Position the item holds now; defaultIndex is the position that sorting with
        /// ListViewItemSorterForDefaultIndexes restores.
        /// </summary>
        public int currentIndex;
        public int defaultIndex;
        public bool check;

        //constructor
        public ListViewFieldsOrderListClass(System.Windows.Forms.ListViewItem clone, int currentIndex, int defaultIndex, bool check)
        {
            this.clone = clone;
            this.currentIndex = currentIndex;
            this.defaultIndex = defaultIndex;
            this.check = check;
        }
    }

    /// <summary>
    /// collumn translations
    /// </summary>
    public class ListViewFieldsTranslation
    {
        //translate collumns
        public static String TranslateGroupField(string value)
        {
            // English returns the name unchanged; otherwise only the three known group names are
            // looked up by key, and any other name passes through as is.
            if (Localization.Language == "en")
            {
                return value;
            }
            else
            {
                if (value == "Identity Data")
                {
                    return Localization.GetString("labelIdentityData", "Identity Data.");
                }
                else
                {
                    if (value == "Other")
                    {
                        return Localization.GetString("labelOther", "Other.");
                    }
                    else
                    {
                        if (value == "Graphics")
                        {
                            return Localization.GetString("labelGraphics", "Graphics.");
                        }
                        else
                        {
                            return value;
                        }
                    }
                }
            }
        }
    }

    public class ListViewItemSorterForDefaultIndexes : System.Collections.Generic.IComparer<ListViewFieldsOrderListClass>
    {
        public int Compare(ListViewFieldsOrderListClass index1, ListViewFieldsOrderListClass index2)
        {
            // Ascending order: entries with default indexes 3 and 1 end up as 1, then 3.
            return index1.defaultIndex.CompareTo(index2.defaultIndex);
        }
    }
}
