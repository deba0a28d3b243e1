/*
 * Shows a modal warning box with localized text, the given caption and only an OK button.
 */
using Ac.Mui;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Selection;
using System.Windows.Forms;

namespace FenvoVan.Revit.SortAndCope.Utilities
{
    internal class UtilitiesSortCope
    {
       
        public static void ShowMessage(string messageCode, string caption)
        {
            // messageCode is a localization key, not the text that is displayed.
            MessageBox.Show(Localization.GetString(messageCode), caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
    }
}
