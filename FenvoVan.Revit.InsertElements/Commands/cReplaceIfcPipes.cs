/*
 * A Revit command that replaces imported IFC pipes by native pipes. It hands the Insert Elements
 * license check to its base class, and Run passes the document to IfcReplacement.Replace.
 */
using Ac.Mui;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.UI;
using FenvoVan.Licensing;
using FenvoVan.Revit.InsertElements.Core;

namespace FenvoVan.Revit.InsertElements.Commands
{
   /// <summary>
   /// Replaces imported IFC pipes by native pipes.
   /// </summary>
   [Transaction(TransactionMode.Manual)]
   public class cReplaceIfcPipes : ProtectedCommand
   {
      public cReplaceIfcPipes() : base(Licenses.CheckForInsertElementsLicense) { }

      public override Result Run(UIDocument uiDocument)
      {
         // true picks pipes rather than ducts, and the localized menu name titles the transaction
         // and every dialog Replace shows.
         return IfcReplacement.Replace(uiDocument, Localization.GetString("menuItemReplaceIfcPipes"), true);
      }
   }
}
