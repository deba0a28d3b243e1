/*
 * Runs the shared gravity-point placement of GravityPoints.Insert with its localized menu text.
 * The function it passes turns each entry of the solids it receives into its own centre of
 * gravity, so there are as many points as entries.
 */
using System.Collections.Generic;
using System.Linq;
using Ac.Mui;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using FenvoVan.Licensing;
using FenvoVan.Revit.InsertElements.Core;

namespace FenvoVan.Revit.InsertElements.Commands
{
   /// <summary>
   /// Places a gravity point at the centre of gravity of each element.
   /// </summary>
   [Transaction(TransactionMode.Manual)]
   public class cInsertGravityPoints : ProtectedCommand
   {
      public cInsertGravityPoints() : base(Licenses.CheckForInsertElementsLicense) { }

      public override Result Run(UIDocument uiDocument)
      {
         return GravityPoints.Insert(uiDocument, Localization.GetString("menuItemInsertGravityPoints"),
            solids => solids.Select(GravityPoints.CentreOfGravity).ToList());
      }
   }
}
