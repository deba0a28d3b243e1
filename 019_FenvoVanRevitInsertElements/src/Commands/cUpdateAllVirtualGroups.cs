using System;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.UI;
using FenvoVan.Licensing;

namespace FenvoVan.Revit.InsertElements.Commands
{
   /// <summary>
   /// Copies each host's parameters into the grouped elements placed on it.
   /// </summary>
   [Transaction(TransactionMode.Manual)]
   public class cUpdateAllVirtualGroups : ProtectedCommand
   {
      public cUpdateAllVirtualGroups() : base(Licenses.CheckForInsertElementsLicense) { }

      public override Result Run(UIDocument uiDocument)
      {
         throw new NotImplementedException();
      }
   }
}
