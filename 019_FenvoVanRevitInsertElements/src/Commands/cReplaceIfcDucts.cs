using System;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.UI;
using FenvoVan.Licensing;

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
         throw new NotImplementedException();
      }
   }
}
