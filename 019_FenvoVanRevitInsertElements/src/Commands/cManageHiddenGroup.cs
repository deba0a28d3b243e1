using System;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.UI;
using FenvoVan.Licensing;

namespace FenvoVan.Revit.InsertElements.Commands
{
   /// <summary>
   /// Takes an element out of its virtual group, or dissolves the group.
   /// </summary>
   [Transaction(TransactionMode.Manual)]
   public class cManageHiddenGroup : ProtectedCommand
   {
      public cManageHiddenGroup() : base(Licenses.CheckForInsertElementsLicense) { }

      public override Result Run(UIDocument uiDocument)
      {
         throw new NotImplementedException();
      }
   }
}
