using System;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.UI;
using FenvoVan.Licensing;

namespace FenvoVan.Revit.InsertElements.Commands
{
   /// <summary>
   /// Inserts heating elements into spaces by their heating load.
   /// </summary>
   [Transaction(TransactionMode.Manual)]
   public class cInsertElements : ProtectedCommand
   {
      public cInsertElements() : base(Licenses.CheckForInsertElementsLicense) { }

      public override Result Run(UIDocument uiDocument)
      {
         throw new NotImplementedException();
      }
   }
}
