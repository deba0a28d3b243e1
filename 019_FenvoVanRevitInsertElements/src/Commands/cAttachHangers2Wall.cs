using System;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.UI;
using FenvoVan.Licensing;

namespace FenvoVan.Revit.InsertElements.Commands
{
   /// <summary>
   /// Attaches each hanger to its nearest wall.
   /// </summary>
   [Transaction(TransactionMode.Manual)]
   public class cAttachHangers2Wall : ProtectedCommand
   {
      public cAttachHangers2Wall() : base(Licenses.CheckForSmartHangersLicense) { }

      public override Result Run(UIDocument uiDocument)
      {
         throw new NotImplementedException();
      }
   }
}
