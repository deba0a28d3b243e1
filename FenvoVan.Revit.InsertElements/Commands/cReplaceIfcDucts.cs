/*
 * Hands the work to IfcReplacement.Replace, passing the localized menu text and false as its third
 * argument, behind the insert elements licence check. Its result is returned unchanged.
 */
using Ac.Mui;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.UI;
using FenvoVan.Licensing;
using FenvoVan.Revit.InsertElements.Core;

namespace FenvoVan.Revit.InsertElements.Commands
{
   /// <summary>
   /// Replaces imported IFC ducts by native ducts.
   /// </summary>
   [Transaction(TransactionMode.Manual)]
   public class cReplaceIfcDucts : ProtectedCommand
   {
      public cReplaceIfcDucts() : base(Licenses.CheckForInsertElementsLicense) { }

      public override Result Run(UIDocument uiDocument)
      {
         return IfcReplacement.Replace(uiDocument, Localization.GetString("menuItemReplaceIfcDucts"), false);
      }
   }
}
