using System;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.UI;
using FenvoVan.Licensing;

namespace FenvoVan.Revit.InsertElements.Commands
{
   /// <summary>
   /// Places a gravity point at the centre of gravity of each element.
   /// </summary>
   [Transaction(TransactionMode.Manual)]
   public class cInsertGravityPoints : ProtectedCommand
   {
      public cInsertGravityPoints() : base(Licenses.CheckForInsertElementsLicense) { }

      public override Result Run(UIDocument uiDocument)
      {
         throw new NotImplementedException();
      }
   }
}
