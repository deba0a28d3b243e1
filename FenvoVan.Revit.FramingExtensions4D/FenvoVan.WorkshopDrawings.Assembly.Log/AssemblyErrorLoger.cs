using System.Collections.Generic;
using Autodesk.Revit.DB;
using FenvoVan.Revit.FramingExtensions4D.Forms.AssemblyErrorReport;

namespace FenvoVan.WorkshopDrawings.Assembly.Log
{
    /// <summary>
    /// The entries of the assembly error report: what went wrong, and on which view.
    /// </summary>
    public static class AssemblyErrorLoger
    {
        public static List<(ReportItemType Type, ElementId ViewId, string Message)> Entries { get; } = new List<(ReportItemType, ElementId, string)>();

        public static void Log(ReportItemType type, View view, string message)
        {
            Entries.Add((type, view?.Id, message));
        }
    }
}
