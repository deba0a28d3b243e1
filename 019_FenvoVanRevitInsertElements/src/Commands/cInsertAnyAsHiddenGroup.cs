using System;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.UI;
using FenvoVan.Licensing;

namespace FenvoVan.Revit.InsertElements.Commands
{
   /// <summary>
   /// Joins the picked elements into one new virtual group.
   /// </summary>
   [Transaction(TransactionMode.Manual)]
   public class cInsertAnyAsHiddenGroup : ProtectedCommand
   {
      public cInsertAnyAsHiddenGroup() : base(Licenses.CheckForInsertElementsLicense) { }

      public override Result Run(UIDocument uiDocument)
      {
         throw new NotImplementedException();
      }
   }
}
