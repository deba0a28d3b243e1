using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using FenvoVan.Revit.InsertElements.Commands;
using Xunit;

namespace FenvoVan.Tests
{
   public class GravityPointTests
   {
      private readonly Document document = new Document();
      private readonly UIDocument uiDocument;
      private readonly Element small, large;

      public GravityPointTests()
      {
         TaskDialog.Shown.Clear();
         Selection.Picks.Clear();
         uiDocument = new UIDocument(document);
         small = document.Add(new Element());
         // Solids are read as opposite corners of a box, as the expected centres below assume: a
         // unit cube with its centre at (0.5, 0.5, 0.5) and a volume of 1.
         small.Geometry.Add(new Solid(new XYZ(0, 0, 0), new XYZ(1, 1, 1)));
         // This box has zero width in x, so it has no volume and must not move the centre of
         // small.
         small.Geometry.Add(new Solid(new XYZ(5, 5, 5), new XYZ(5, 6, 6)));
         large = document.Add(new Element());
         // A 2×2×2 cube, volume 8, shifted by 2 in x, so its centre moves from (1, 1, 1) to (3, 1,
         // 1).
         large.Geometry.Add(new GeometryInstance(new[] { new Solid(new XYZ(0, 0, 0), new XYZ(2, 2, 2)) }, Transform.CreateTranslation(new XYZ(2, 0, 0))));
      }

      private void LoadGravityPointFamily()
      {
         Family family = document.Add(new Family { Name = "Gravity Point" });
         // Tests that skip this step exercise the path where the family is not loaded.
         document.Add(new FamilySymbol { Name = "Default", Family = family });
      }

      private List<XYZ> PlacedPoints() => document.Elements.OfType<FamilyInstance>().Select(i => ((LocationPoint)i.Location).Point).ToList();

      private static void AssertPoint(double x, double y, double z, XYZ point)
      {
         // The comparison is to 9 decimal places because the weighted centres are not exact in
         // binary.
         Assert.Equal(x, point.X, 9);
         Assert.Equal(y, point.Y, 9);
         Assert.Equal(z, point.Z, 9);
      }

      [Fact]
      public void EachSelectedElementGetsAPointAtItsCentreOfGravity()
      {
         LoadGravityPointFamily();
         uiDocument.Selection.SetElementIds(new[] { small.Id, large.Id });

         Assert.Equal(Result.Succeeded, new cInsertGravityPoints().Run(uiDocument));

         List<XYZ> points = PlacedPoints();
         Assert.Equal(2, points.Count);
         AssertPoint(0.5, 0.5, 0.5, points[0]);
         AssertPoint(3, 1, 1, points[1]);
         // All points are placed in one transaction, under a single name.
         Assert.Equal(new[] { "Insert Gravity Points" }, document.CommittedTransactions);
         Assert.Contains("2 gravity point(s) placed, 0 element(s)", TaskDialog.Shown.Last());
      }

      [Fact]
      public void OnePointStandsAtTheCentreOfGravityOfAllPickedElements()
      {
         LoadGravityPointFamily();
         Selection.Picks.Enqueue(new[] { small.Id, large.Id });

         Assert.Equal(Result.Succeeded, new cInsertOneGravityPoint().Run(uiDocument));

         // Weighting by volume gives x = (0.5·1 + 3·8) / 9 = 24.5 / 9 ≈ 2.722 and y = z = (0.5 +
         // 8) / 9 ≈ 0.944.
         AssertPoint((0.5 + 3 * 8) / 9, (0.5 + 8) / 9, (0.5 + 8) / 9, Assert.Single(PlacedPoints()));
         Assert.Equal(new[] { "Insert One Gravity Point" }, document.CommittedTransactions);
      }

      [Fact]
      public void AnElementWithoutSolidsIsSkippedAndCounted()
      {
         LoadGravityPointFamily();
         Element empty = document.Add(new Element());
         // A flat box like this one leaves the element with no solid that counts, so it is skipped
         // and counted in the report.
         empty.Geometry.Add(new Solid(new XYZ(1, 1, 1), new XYZ(1, 2, 2)));
         uiDocument.Selection.SetElementIds(new[] { empty.Id, small.Id });

         Assert.Equal(Result.Succeeded, new cInsertGravityPoints().Run(uiDocument));

         AssertPoint(0.5, 0.5, 0.5, Assert.Single(PlacedPoints()));
         Assert.Contains("1 gravity point(s) placed, 1 element(s) without solids skipped", TaskDialog.Shown.Last());
      }

      [Fact]
      public void WithoutTheFamilyTheCommandFailsAndChangesNothing()
      {
         uiDocument.Selection.SetElementIds(new[] { small.Id });

         Assert.Equal(Result.Failed, new cInsertOneGravityPoint().Run(uiDocument));

         Assert.Empty(PlacedPoints());
         Assert.Empty(document.CommittedTransactions);
         // Exactly one dialog is expected, and it names the missing family.
         Assert.Contains("\"Gravity Point\" is not loaded", Assert.Single(TaskDialog.Shown));
      }

      [Fact]
      public void NothingPickedIsCancelledWithoutAChange()
      {
         LoadGravityPointFamily();

         Assert.Equal(Result.Cancelled, new cInsertGravityPoints().Run(uiDocument));

         Assert.Empty(PlacedPoints());
         Assert.Empty(document.CommittedTransactions);
      }
   }
}
