using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using FenvoVan.Utilities.WebUtils;

namespace FenvoVan.Revit.InsertElements.Commands
{
   /// <summary>
   /// Opens the download page of the newer build that the update check found.
   /// </summary>
   [Transaction(TransactionMode.ReadOnly)]
   public class commandUpdate : IExternalCommand
   {
      /// <summary>Set by CreateMenu from the update feed.</summary>
      public static string UpdateUrl { get; set; } = "";

      public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
      {
         return HttpLinkLauncher.OpenLink(UpdateUrl) ? Result.Succeeded : Result.Failed;
      }
   }
}
