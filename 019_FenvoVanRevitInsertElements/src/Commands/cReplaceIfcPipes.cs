using System;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.UI;
using FenvoVan.Licensing;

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
         throw new NotImplementedException();
      }
   }
}
