using System;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.UI;
using FenvoVan.Licensing;

namespace FenvoVan.Revit.InsertElements.Commands
{
   /// <summary>
   /// Makes one assembly of the elements.
   /// </summary>
   [Transaction(TransactionMode.Manual)]
   public class cCreateAssembly : ProtectedCommand
   {
      public cCreateAssembly() : base(Licenses.CheckForInsertElementsLicense) { }

      public override Result Run(UIDocument uiDocument)
      {
         throw new NotImplementedException();
      }
   }
}
