/*
 * Tests the automatic heating-element command, the family browser tree and the browser's insert at
 * a picked point. Each test runs against a Document built by the test class, through its own
 * UIDocument. The automatic command sizes one element per selected space from the type ratings.
 * The browser tree groups types under their category and family and tags each type node with the
 * ids needed to find it again.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Mechanical;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using FenvoVan.Revit.Extentions.Common.Controls;
using FenvoVan.Revit.InsertElements.Commands;
using Xunit;

namespace FenvoVan.Tests
{
   public class InsertElementsTests
   {
      private readonly Document document = new Document();
      private readonly UIDocument uiDocument;
      private readonly Category equipment;

      public InsertElementsTests()
      {
         // TaskDialog.Shown and Selection.Picks are static, so they are emptied before each test;
         // otherwise a message or point left by an earlier test would break the Single() checks
         // and queued picks.
         TaskDialog.Shown.Clear();
         Selection.Picks.Clear();
         uiDocument = new UIDocument(document);
         equipment = Category.GetCategory(document, BuiltInCategory.OST_MechanicalEquipment);
      }

      /// <summary>
      /// An existing family with the same name is reused, so several types, such as the two
      /// radiators, sit under one family node. Power is added only when given, which is how a test
      /// makes an unrated type. Length is always added, and the empty instance HostID is there for
      /// the command to fill in.
      /// </summary>
      private FamilySymbol Type(Category category, string family, string name, double? power = null, double length = 0)
      {
         Family f = document.Elements.OfType<Family>().FirstOrDefault(x => x.Name == family) ?? document.Add(new Family { Name = family });
         FamilySymbol symbol = document.Add(new FamilySymbol { Name = name, Family = f, Category = category });
         if (power != null)
            symbol.AddParameter(new Parameter("Power", StorageType.Double, power.Value));
         symbol.AddParameter(new Parameter("Length", StorageType.Double, length));
         symbol.InstanceParameters.Add(new Parameter("HostID", StorageType.String, ""));
         return symbol;
      }

      private Space Space(string number, double? load, XYZ point)
      {
         Space space = document.Add(new Space { Number = number, Name = "Office", Location = new LocationPoint(point) });
         if (load != null)
            space.AddParameter(new Parameter("Design Heating Load", StorageType.Double, load.Value));
         return space;
      }

      [Fact]
      public void EachSpaceWithALoadGetsTheSmallestTypeThatCoversItElseTheLargest()
      {
         // The spaces have loads 1000, 2000 and none. 1000 is covered exactly by R 1000, so the
         // smaller type wins. 2000 is more than either rating, so R 1500, the largest, is used.
         // Space 103 has no load and is only reported as skipped.
         FamilySymbol small = Type(equipment, "Radiator", "R 1000", 1000, 1.0);
         FamilySymbol large = Type(equipment, "Radiator", "R 1500", 1500, 1.2);
         Space exact = Space("101", 1000, new XYZ(1, 1, 0));
         Space above = Space("102", 2000, new XYZ(5, 1, 0));
         Space noLoad = Space("103", null, new XYZ(9, 1, 0));
         uiDocument.Selection.SetElementIds(new[] { exact.Id, above.Id, noLoad.Id });

         Assert.Equal(Result.Succeeded, new cInsertElements().Run(uiDocument));

         FamilyInstance[] placed = document.Elements.OfType<FamilyInstance>().ToArray();
         // The instances come back in space order and sit at each space's X, 1 and 5. HostID holds
         // the space id as text.
         Assert.Equal(new[] { small.Id, large.Id }, placed.Select(i => i.GetTypeId()));
         Assert.Equal(new[] { 1.0, 5.0 }, placed.Select(i => ((LocationPoint)i.Location).Point.X));
         Assert.Equal(new[] { exact.Id.ToString(), above.Id.ToString() }, placed.Select(i => i.LookupParameter("HostID").AsString()));
         // All placements share the one committed transaction.
         Assert.Equal(new[] { "Insert Elements" }, document.CommittedTransactions);
         Assert.Contains("2 heating element(s) placed.", TaskDialog.Shown.Single());
         Assert.Contains("skipped: 103 Office", TaskDialog.Shown.Single());
      }

      [Fact]
      public void WithoutCandidateTypesNothingIsPlaced()
      {
         // Neither type qualifies: the equipment type has no Power parameter, and the rated heater
         // is a generic model. The run therefore fails without committing a transaction.
         Type(equipment, "Radiator", "Unrated");
         Type(Category.GetCategory(document, BuiltInCategory.OST_GenericModel), "Box", "Heater", 1000);
         uiDocument.Selection.SetElementIds(new[] { Space("101", 1000, XYZ.Zero).Id });

         Assert.Equal(Result.Failed, new cInsertElements().Run(uiDocument));

         Assert.Empty(document.Elements.OfType<FamilyInstance>());
         Assert.Empty(document.CommittedTransactions);
      }

      [Fact]
      public void TheBrowserTreeHoldsCategoryFamilyAndTypeInOrder()
      {
         FamilySymbol box = Type(Category.GetCategory(document, BuiltInCategory.OST_GenericModel), "Box", "Small");
         box.PreviewImage = new Bitmap(4, 4);
         // The types are added out of order so the test shows the tree sorts them by name. The
         // category nodes are sorted as well, GenericModel before MechanicalEquipment.
         FamilySymbol r2 = Type(equipment, "Radiator", "R 1200");
         FamilySymbol r1 = Type(equipment, "Radiator", "R 0600");

         TreeNode[] tree = cFamilyBrowser.BuildTree(document);

         Assert.Equal(new[] { "GenericModel", "MechanicalEquipment" }, tree.Select(n => n.Text));
         TreeNode radiator = Assert.Single(tree[1].Nodes.Cast<TreeNode>());
         Assert.Equal(new[] { "R 0600", "R 1200" }, radiator.Nodes.Cast<TreeNode>().Select(n => n.Text));
         // NoImage is true here because no preview image was set on R 0600. It is false for the
         // box type, which has a 4 by 4 bitmap.
         TreeNodeTagInfo info = (TreeNodeTagInfo)radiator.Nodes[0].Tag;
         Assert.Equal(new[] { equipment.Id, r1.Family.Id, r1.Id }, new[] { info.CategoryId, info.FamilyId, info.TypeId });
         Assert.True(info.NoImage);
         Assert.False(((TreeNodeTagInfo)tree[0].Nodes[0].Nodes[0].Tag).NoImage);
      }

      [Fact]
      public void TheChosenTypeIsPlacedWhereTheUserClicksAndCancelChangesNothing()
      {
         FamilySymbol radiator = Type(equipment, "Radiator", "R 1200");
         // The queued point is what the pick returns; only its X, 3, is checked on the placed
         // instance.
         Selection.Picks.Enqueue(new XYZ(3, 4, 0));

         Assert.Equal(Result.Succeeded, new cFamilyBrowser().Insert(uiDocument, radiator.Id));
         FamilyInstance placed = Assert.Single(document.Elements.OfType<FamilyInstance>());
         Assert.Equal(radiator.Id, placed.GetTypeId());
         Assert.Equal(3.0, ((LocationPoint)placed.Location).Point.X);

         // A null type id ends as Cancelled, and the instance count stays at one.
         Assert.Equal(Result.Cancelled, new cFamilyBrowser().Insert(uiDocument, null));
         Assert.Single(document.Elements.OfType<FamilyInstance>());
      }
   }
}
