using System;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.UI;
using FenvoVan.Licensing;

namespace FenvoVan.Revit.InsertElements.Commands
{
   /// <summary>
   /// Copies a virtual group onto a wall at a picked point.
   /// </summary>
   [Transaction(TransactionMode.Manual)]
   public class cInsertVirtualGroupOnWall : ProtectedCommand
   {
      public cInsertVirtualGroupOnWall() : base(Licenses.CheckForInsertElementsLicense) { }

      public override Result Run(UIDocument uiDocument)
      {
         throw new NotImplementedException();
      }
   }
}
