using System.Windows.Forms;
using Autodesk.Revit.UI;

namespace FenvoVan.Revit.Extentions.Utilities
{
   /// <summary>Messages to the user, shown through Revit's TaskDialog so that no form blocks Revit.</summary>
   public static class MessageBoxUtilities
   {
      /// <summary>Shows the message, captioned by its icon, with OK, and OK and Cancel unless onlyOk.</summary>
      public static void ShowMessage1(string message, MessageBoxIcon icon, bool onlyOk, bool topMost)
      {
         string caption = icon == MessageBoxIcon.None ? "Message" : icon.ToString();
         TaskDialog.Show(caption, message, onlyOk ? TaskDialogCommonButtons.Ok : TaskDialogCommonButtons.Ok | TaskDialogCommonButtons.Cancel);
      }
   }
}
