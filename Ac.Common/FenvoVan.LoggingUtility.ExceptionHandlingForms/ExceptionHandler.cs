using System;
using Autodesk.Revit.UI;

namespace FenvoVan.LoggingUtility.ExceptionHandlingForms
{
    /// <summary>Reports an error that a tool did not handle to the user, through Revit's TaskDialog.</summary>
    public static class ExceptionHandler
    {
        public static void Show(Exception exception)
        {
            TaskDialog.Show("Error", exception.GetType().Name + ": " + exception.Message);
        }
    }
}
