using System.Collections.Generic;
using System.Linq;
using Ac.Mui;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;

namespace FenvoVan.Revit.InsertElements.Core
{
   /// <summary>
   /// What the gravity point commands share: the solids of an element, their centre of gravity,
   /// and placing gravity points, instances of the family Core.GravityPointFamilyName.
   /// </summary>
   public static class GravityPoints
   {
      /// <summary>The solids of the element's geometry with a volume, looking into geometry instances.</summary>
      public static List<Solid> GetSolids(Element element)
      {
         List<Solid> solids = new List<Solid>();
         AddSolids(element.get_Geometry(new Options()), solids);
         return solids;
      }

      private static void AddSolids(IEnumerable<GeometryObject> geometry, List<Solid> solids)
      {
         if (geometry == null)
            return;
         foreach (GeometryObject geometryObject in geometry)
         {
            if (geometryObject is Solid solid && solid.Volume > 0)
               solids.Add(solid);
            else if (geometryObject is GeometryInstance instance)
               AddSolids(instance.GetInstanceGeometry(), solids);
         }
      }

      /// <summary>The volume-weighted mean of the solids' centroids.</summary>
      public static XYZ CentreOfGravity(IEnumerable<Solid> solids)
      {
         XYZ weighted = XYZ.Zero;
         double volume = 0;
         foreach (Solid solid in solids)
         {
            weighted += solid.ComputeCentroid() * solid.Volume;
            volume += solid.Volume;
         }
         return weighted / volume;
      }

      /// <summary>The loaded type of the gravity point family, or null.</summary>
      public static FamilySymbol FindSymbol(Document document)
      {
         return new FilteredElementCollector(document).OfClass(typeof(FamilySymbol)).Cast<FamilySymbol>()
            .FirstOrDefault(s => s.FamilyName == Core.GravityPointFamilyName);
      }

      /// <summary>
      /// Runs the command on the selected or picked elements: Cancelled when none are picked,
      /// Failed when the family is not loaded. Each element's solids go to pointsOf, which gives
      /// the points to place; the points are placed in one transaction named after the command.
      /// </summary>
      public static Result Insert(UIDocument uiDocument, string commandName, System.Func<List<List<Solid>>, List<XYZ>> pointsOf)
      {
         Document document = uiDocument.Document;
         FamilySymbol symbol = FindSymbol(document);
         if (symbol == null)
         {
            TaskDialog.Show(commandName, string.Format(Localization.GetString("messageGravityPointFamilyMissing",
               "The family \"{0}\" is not loaded. Load it and run the command again."), Core.GravityPointFamilyName));
            return Result.Failed;
         }
         IList<Element> elements = SelectionUtils.GetSelectedOrPicked(uiDocument, Localization.GetString("promptPickElements", "Pick the elements"));
         if (elements == null)
            return Result.Cancelled;

         List<List<Solid>> solidsOfElements = elements.Select(GetSolids).Where(s => s.Count > 0).ToList();
         int skipped = elements.Count - solidsOfElements.Count;
         List<XYZ> points = solidsOfElements.Count > 0 ? pointsOf(solidsOfElements) : new List<XYZ>();
         if (points.Count > 0)
         {
            using (Transaction transaction = new Transaction(document, commandName))
            {
               transaction.Start();
               if (!symbol.IsActive)
                  symbol.Activate();
               foreach (XYZ point in points)
                  document.Create.NewFamilyInstance(point, symbol, StructuralType.NonStructural);
               transaction.Commit();
            }
         }
         TaskDialog.Show(commandName, string.Format(Localization.GetString("messageGravityPointsPlaced",
            "{0} gravity point(s) placed, {1} element(s) without solids skipped."), points.Count, skipped));
         return Result.Succeeded;
      }
   }
}
