using System;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.UI;
using FenvoVan.Licensing;

namespace FenvoVan.Revit.InsertElements.Commands
{
   /// <summary>
   /// Saves the pipe and duct types that the IFC replacements use.
   /// </summary>
   [Transaction(TransactionMode.Manual)]
   public class cReplaceIfcConfiguration : ProtectedCommand
   {
      public cReplaceIfcConfiguration() : base(Licenses.CheckForInsertElementsLicense) { }

      public override Result Run(UIDocument uiDocument)
      {
         throw new NotImplementedException();
      }
   }
}
