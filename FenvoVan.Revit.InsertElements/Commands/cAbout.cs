/*
 * Answers the About menu item with one dialog, captioned by the localized menu text, that lists
 * the package's display name, its three-part version and the current component's display name. It
 * runs read-only and returns Succeeded once the dialog closes.
 */
using System;
using Ac.Mui;
using Ac.Products;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using FenvoVan.Revit.InsertElements.Core;

namespace FenvoVan.Revit.InsertElements.Commands
{
   /// <summary>
   /// Shows the package's name and version, and this component's name.
   /// </summary>
   [Transaction(TransactionMode.ReadOnly)]
   public class cAbout : IExternalCommand
   {
      public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
      {
         Package package = CurrentPackage.Package;
         // The three numbers are joined by dots, so 3, 1 and 20 read as 3.1.20.
         string version = package.Definition.VersionMajor + "." + package.VersionMinor + "." + package.VersionBuild;
         TaskDialog.Show(Localization.GetString("menuItemAbout"),
            package.DisplayName + Environment.NewLine + "Version " + version + Environment.NewLine + CurrentComponent.Component.DisplayName);
         return Result.Succeeded;
      }
   }
}
