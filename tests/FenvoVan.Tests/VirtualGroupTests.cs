/*
 * Tests the virtual-group commands against a fresh Document built for each test, where a virtual
 * group is the set of elements that share one AGAElementHid string. Each test queues picks and
 * dialog answers in static queues, then calls a command's Run with the UIDocument. It then checks
 * the group values, the committed transaction names and the one dialog shown. HostID ties an
 * element to a wall through the wall's id string.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using FenvoVan.Revit.InsertElements.Commands;
using Xunit;

namespace FenvoVan.Tests
{
   public class VirtualGroupTests
   {
      /// <summary>
      /// A new instance, and so a new document, is made for each fact, as xUnit does.
      /// </summary>
      private readonly Document document = new Document();
      private readonly UIDocument uiDocument;
      /// <summary>
      /// a and b share G1, c is alone in G2, and loose has neither AGAElementHid nor HostID.
      /// </summary>
      private readonly Element a, b, c, loose;
      /// <summary>
      /// The wall runs along y = 5 from x 0 to x 20.
      /// </summary>
      private readonly Wall wall;

      public VirtualGroupTests()
      {
         // Clears the static queues and dialog log so that picks, answers or dialogs left by an
         // earlier test do not feed this one. This holds because the assembly runs tests one at a
         // time.
         TaskDialog.Shown.Clear();
         TaskDialog.Answers.Clear();
         Selection.Picks.Clear();
         uiDocument = new UIDocument(document);
         a = Grouped("G1", new XYZ(1, 0, 0));
         b = Grouped("G1", new XYZ(2, 0, 0));
         c = Grouped("G2", new XYZ(3, 0, 0));
         loose = document.Add(new FamilyInstance { Location = new LocationPoint(XYZ.Zero) });
         wall = document.Add(new Wall { Location = new LocationCurve(Line.CreateBound(new XYZ(0, 5, 0), new XYZ(20, 5, 0))) });
      }

      /// <summary>
      /// Gives the new instance both parameters; the default empty HostID means no host, and the
      /// update test counts such elements as skipped.
      /// </summary>
      private Element Grouped(string groupId, XYZ point, string hostId = "")
      {
         FamilyInstance element = document.Add(new FamilyInstance { Location = new LocationPoint(point) });
         element.AddParameter(new Parameter("AGAElementHid", StorageType.String, groupId));
         element.AddParameter(new Parameter("HostID", StorageType.String, hostId));
         return element;
      }

      private static string GroupOf(Element e) => e.LookupParameter("AGAElementHid").AsString();

      [Fact]
      public void PickedElementsGetOneNewGroupAndThoseWithoutTheParameterAreSkipped()
      {
         // All three ids are given as one pick. loose lacks the group parameter, so only a and c
         // get the new shared value, and b keeps G1 because it was not picked.
         Selection.Picks.Enqueue(new[] { a.Id, c.Id, loose.Id });

         Assert.Equal(Result.Succeeded, new cInsertAnyAsHiddenGroup().Run(uiDocument));

         Assert.Equal(GroupOf(a), GroupOf(c));
         Assert.NotEqual("G1", GroupOf(a));
         Assert.Equal("G1", GroupOf(b));
         Assert.Equal(new[] { "Insert as Virtual Group" }, document.CommittedTransactions);
         Assert.Contains("2 element(s) grouped, 1 element(s) without the group parameter skipped", TaskDialog.Shown.Single());
      }

      [Fact]
      public void TheGroupOfThePickedElementBecomesTheSelectionUnlessItHasNone()
      {
         // Picking b selects every G1 member, a and b.
         Selection.Picks.Enqueue(b.Id);
         Assert.Equal(Result.Succeeded, new cSelectHiddenGroupElSameGroup().Run(uiDocument));
         Assert.Equal(new[] { a.Id, b.Id }, uiDocument.Selection.GetElementIds());

         Selection.Picks.Enqueue(loose.Id);
         // loose has no group, so the command fails and the earlier selection stays.
         Assert.Equal(Result.Failed, new cSelectHiddenGroupElSameGroup().Run(uiDocument));
         Assert.Equal(new[] { a.Id, b.Id }, uiDocument.Selection.GetElementIds());
         Assert.Contains("in no virtual group", TaskDialog.Shown.Single());
      }

      [Fact]
      public void ManagingTakesOneElementOutOrDissolvesTheGroup()
      {
         // d gives G1 three members, matching the dialog text.
         Element d = Grouped("G1", XYZ.Zero);
         Selection.Picks.Enqueue(a.Id);
         // CommandLink1 takes out only the picked element, clearing its value. CommandLink2 clears
         // every member of the group.
         TaskDialog.Answers.Enqueue(TaskDialogResult.CommandLink1);
         Assert.Equal(Result.Succeeded, new cManageHiddenGroup().Run(uiDocument));
         Assert.Equal(new[] { "", "G1", "G1" }, new[] { a, b, d }.Select(GroupOf));
         Assert.Contains("The virtual group has 3 element(s).", TaskDialog.Shown.Single());

         Selection.Picks.Enqueue(b.Id);
         TaskDialog.Answers.Enqueue(TaskDialogResult.CommandLink2);
         Assert.Equal(Result.Succeeded, new cManageHiddenGroup().Run(uiDocument));
         Assert.Equal(new[] { "", "", "", "G2" }, new[] { a, b, d, c }.Select(GroupOf));

         Selection.Picks.Enqueue(c.Id);
         // With no answer queued, the command returns Cancelled, c stays in G2, and only the two
         // earlier transactions exist.
         Assert.Equal(Result.Cancelled, new cManageHiddenGroup().Run(uiDocument));
         Assert.Equal("G2", GroupOf(c));
         Assert.Equal(2, document.CommittedTransactions.Count);
      }

      [Fact]
      public void TheGroupIsCopiedToThePickedPointAsANewGroupOnTheWall()
      {
         Selection.Picks.Enqueue(a.Id);
         Selection.Picks.Enqueue(wall.Id);
         // Picks are a source member, the wall, then a point at x = 11. G1 members at x 1 and 2
         // become copies at x 11 and 12 on y = 5, and ids above the wall's are taken as the
         // copies.
         Selection.Picks.Enqueue(new XYZ(11, 5, 0));

         Assert.Equal(Result.Succeeded, new cInsertVirtualGroupOnWall().Run(uiDocument));

         List<Element> copies = document.Elements.Where(e => e.Id.Value > wall.Id.Value).ToList();
         Assert.Equal(new[] { 11.0, 12.0 }, copies.Select(e => ((LocationPoint)e.Location).Point.X));
         Assert.All(copies, e => Assert.Equal(5.0, ((LocationPoint)e.Location).Point.Y));
         Assert.Single(copies.Select(GroupOf).Distinct());
         Assert.NotEqual("G1", GroupOf(copies[0]));
         Assert.All(copies, e => Assert.Equal(wall.Id.ToString(), e.LookupParameter("HostID").AsString()));
         Assert.Equal(new[] { "G1", "G1" }, new[] { a, b }.Select(GroupOf));
      }

      [Fact]
      public void ACancelledPickChangesNothing()
      {
         int count = document.Elements.Count();
         Selection.Picks.Enqueue(a.Id);
         // No point pick is queued, so the command cancels with no new elements and no
         // transaction.
         Selection.Picks.Enqueue(wall.Id);

         Assert.Equal(Result.Cancelled, new cInsertVirtualGroupOnWall().Run(uiDocument));

         Assert.Equal(count, document.Elements.Count());
         Assert.Empty(document.CommittedTransactions);
      }

      [Fact]
      public void UpdateCopiesHostValuesOfMatchingStorageTypeIntoTheDataGroup()
      {
         // Only Thickness is copied: Comment differs in storage type, and Fire Rating sits in
         // IdentityData, not Data. a, b and c have empty HostID, so they are the three skipped.
         wall.AddParameter(new Parameter("Thickness", StorageType.Double, 0.3));
         wall.AddParameter(new Parameter("Comment", StorageType.String, "outer"));
         wall.AddParameter(new Parameter("Fire Rating", StorageType.String, "EI60"));
         Element hosted = Grouped("G3", XYZ.Zero, wall.Id.ToString());
         hosted.AddParameter(new Parameter("Thickness", StorageType.Double, 0.0, GroupTypeId.Data));
         hosted.AddParameter(new Parameter("Comment", StorageType.Double, 1.0, GroupTypeId.Data));
         hosted.AddParameter(new Parameter("Fire Rating", StorageType.String, "none", GroupTypeId.IdentityData));

         Assert.Equal(Result.Succeeded, new cUpdateAllVirtualGroups().Run(uiDocument));

         Assert.Equal(0.3, hosted.LookupParameter("Thickness").AsDouble());
         Assert.Equal(1.0, hosted.LookupParameter("Comment").AsDouble());
         Assert.Equal("none", hosted.LookupParameter("Fire Rating").AsString());
         Assert.Equal(1, document.Regenerations);
         Assert.Contains("1 element(s) updated from their hosts, 3 grouped element(s) without a host skipped", TaskDialog.Shown.Single());
      }
   }
}
