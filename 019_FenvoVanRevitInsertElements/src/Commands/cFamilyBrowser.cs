using System;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.UI;
using FenvoVan.Licensing;

namespace FenvoVan.Revit.InsertElements.Commands
{
   /// <summary>
   /// Shows the loaded family types by category and places the chosen one.
   /// </summary>
   [Transaction(TransactionMode.Manual)]
   public class cFamilyBrowser : ProtectedCommand
   {
      public cFamilyBrowser() : base(Licenses.CheckForSmartBrowserLicense) { }

      public override Result Run(UIDocument uiDocument)
      {
         throw new NotImplementedException();
      }
   }
}
