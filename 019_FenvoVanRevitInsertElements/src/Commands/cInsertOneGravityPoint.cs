using System;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.UI;
using FenvoVan.Licensing;

namespace FenvoVan.Revit.InsertElements.Commands
{
   /// <summary>
   /// Places one gravity point at the common centre of gravity of the elements.
   /// </summary>
   [Transaction(TransactionMode.Manual)]
   public class cInsertOneGravityPoint : ProtectedCommand
   {
      public cInsertOneGravityPoint() : base(Licenses.CheckForInsertElementsLicense) { }

      public override Result Run(UIDocument uiDocument)
      {
         throw new NotImplementedException();
      }
   }
}
