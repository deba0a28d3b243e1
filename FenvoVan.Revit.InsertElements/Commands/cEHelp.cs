using Ac.Products;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using FenvoVan.Revit.InsertElements.Core;
using FenvoVan.Utilities.AppDomainUtils;
using FenvoVan.Utilities.WebUtils;

namespace FenvoVan.Revit.InsertElements.Commands
{
   /// <summary>
   /// Opens the component's help page.
   /// </summary>
   [Transaction(TransactionMode.ReadOnly)]
   public class cEHelp : IExternalCommand
   {
      public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
      {
         return HttpLinkLauncher.OpenLink(GetHelpURL()) ? Result.Succeeded : Result.Failed;
      }

      /// <summary>
      /// The address that the application domain keeps for the component's AppGuid, else the
      /// HelpUrl of the package description.
      /// </summary>
      public static string GetHelpURL()
      {
         Component component = CurrentComponent.Component;
         string url = ConfigAppDomain.GetHelpAdress(component);
         return string.IsNullOrWhiteSpace(url) ? component.Parameters.GetValue("HelpUrl") : url;
      }
   }
}
