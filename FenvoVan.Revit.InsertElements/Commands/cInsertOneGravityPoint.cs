/*
 * Runs the same GravityPoints.Insert as cInsertGravityPoints, but its function first flattens
 * every entry of the solids into one sequence. It then returns a list holding a single centre of
 * gravity for the whole lot.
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
   /// Places one gravity point at the common centre of gravity of the elements.
   /// </summary>
   [Transaction(TransactionMode.Manual)]
   public class cInsertOneGravityPoint : ProtectedCommand
   {
      public cInsertOneGravityPoint() : base(Licenses.CheckForInsertElementsLicense) { }

      public override Result Run(UIDocument uiDocument)
      {
         return GravityPoints.Insert(uiDocument, Localization.GetString("menuItemInsertOneGravityPoint"),
            solids => new List<XYZ> { GravityPoints.CentreOfGravity(solids.SelectMany(s => s)) });
      }
   }
}
