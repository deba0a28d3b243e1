using System;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.UI;
using FenvoVan.Licensing;

namespace FenvoVan.Revit.InsertElements.Commands
{
   /// <summary>
   /// Selects every element of the picked element's virtual group.
   /// </summary>
   [Transaction(TransactionMode.Manual)]
   public class cSelectHiddenGroupElSameGroup : ProtectedCommand
   {
      public cSelectHiddenGroupElSameGroup() : base(Licenses.CheckForInsertElementsLicense) { }

      public override Result Run(UIDocument uiDocument)
      {
         throw new NotImplementedException();
      }
   }
}
