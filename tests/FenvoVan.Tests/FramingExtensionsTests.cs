/*
 * Unit tests for framing helpers. They check the rule predicates of ConnectionDirection and how it
 * converts and expands, the single-segment rule of LeftRightManager, and how two dimension
 * settings classes report a change and reset it. They also check how DimensionMarksVm removes
 * selected marks from the available ones, and how ViewConfigItem names a view when the wanted name
 * is free or taken. Each test builds its own objects, so no test depends on another or on the
 * order the tests run in.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using FenvoVan.Revit.FramingExtensions4D.Classes.Framing.Update;
using FenvoVan.Revit.FramingExtensions4D.Classes.WorkShop;
using FenvoVan.Revit.FramingExtensions4D.Forms.SmartAssemblies.DimensionMarks;
using FenvoVan.Revit.FramingExtensions4D.Forms.SmartAssemblies.DimensioningConfig;
using FenvoVan.Revit.FramingExtensions4D.Forms.SmartDetails.WorkShop;
using FenvoVan.WorkshopDrawings.TextNote.TextNoteFormula;
using Xunit;

namespace FenvoVan.Tests
{
   // No WPF type is touched here: WPF does not run on this machine.
   public class FramingExtensionsTests
   {
      [Fact]
      public void ConnectionKindsAreSortedByTheirRules()
      {
         // Each assertion ties one kind to one predicate. STStartConnection passes IsEndConnection
         // but fails IsConnection, so the kinds IsEndConnection accepts are not all inside what
         // IsConnection accepts.
         Assert.True(ConnectionDirection.LButtStartConnection.IsButtConnection());
         Assert.True(ConnectionDirection.STStartConnection.IsEndConnection());
         Assert.False(ConnectionDirection.STStartConnection.IsConnection());
         Assert.True(ConnectionDirection.FreeEnd.IsFreeOrEnd180Connection());
         Assert.True(ConnectionDirection.XConnection.IsAnyLTConnection());
         Assert.True(ConnectionDirection.TopAndBottom.IsFacesConnection());
         Assert.True(ConnectionDirection.LeftAndRight.IsLeftRightFull());
         Assert.True(ConnectionDirection.TopByIntersectionPointBasedOwnHosted.IsTopBottomPointConnectedFull());
         // A single side such as Top is not expected to count as IsStartEndFull.
         Assert.False(ConnectionDirection.Top.IsStartEndFull());
      }

      [Fact]
      public void StartAndEndVariantsConvertToTheirSimpleConnection()
      {
         // Both start and end variants collapse to one simple kind, and FreeStart maps to
         // FreeEndPoint rather than to FreeEnd. A kind that is already simple, such as
         // TConnection, comes back unchanged.
         Assert.Equal(ConnectionDirection.FreeEndPoint, ConnectionDirection.FreeStart.ConvertToSimpleConnectionFromStartOrEndConnection());
         Assert.Equal(ConnectionDirection.LButtConnection, ConnectionDirection.LButtEndConnection.ConvertToSimpleConnectionFromStartOrEndConnection());
         Assert.Equal(ConnectionDirection.EndConnection, ConnectionDirection.EndConnectionStart.ConvertToSimpleConnectionFromStartOrEndConnection());
         Assert.Equal(ConnectionDirection.TConnection, ConnectionDirection.TConnection.ConvertToSimpleConnectionFromStartOrEndConnection());
      }

      [Fact]
      public void ADoubleSidedDirectionGivesItsSidesThenItself()
      {
         // Assert.Equal compares lists in order, so TopAndBottom must give Top, then Bottom, then
         // itself. A one-sided direction such as Left gives only itself.
         Assert.Equal(new List<ConnectionDirection> { ConnectionDirection.Top, ConnectionDirection.Bottom, ConnectionDirection.TopAndBottom }, ConnectionDirection.TopAndBottom.GetLocationOrLocations().ToList());
         Assert.Equal(new List<ConnectionDirection> { ConnectionDirection.Left }, ConnectionDirection.Left.GetLocationOrLocations().ToList());
      }

      [Fact]
      public void OnlyASingleSegmentOnOneSideIsTheSingleOne()
      {
         // The two constructor arguments are passed positionally. The test expects true when one
         // of them is 1 and the other 0, and false when both are 1.
         Assert.True(new LeftRightManager(1, 0).IsTopOrBottomSegmentSingleOne());
         Assert.True(new LeftRightManager(0, 1).IsTopOrBottomSegmentSingleOne());
         Assert.False(new LeftRightManager(1, 1).IsTopOrBottomSegmentSingleOne());
      }

      [Fact]
      public void AChangeOfEitherCutSettingIsReportedAndReset()
      {
         StandardAndNonStandardCutsAdditionalSettings cuts = new StandardAndNonStandardCutsAdditionalSettings();
         // Setting the flag to false is what counts as the change that the next call must detect.
         cuts.NonStandard.CreateVerticalDimensions = false;
         // The call both reports and resets: the first call returns true and sets the flag back to
         // true, which the next line reads, and a second call then finds nothing changed and
         // returns false. Swapping these lines would make the checks fail.
         Assert.True(cuts.PositioningRuleChangedToTopLeftBottomRight());
         Assert.True(cuts.NonStandard.CreateVerticalDimensions);
         Assert.False(cuts.PositioningRuleChangedToTopLeftBottomRight());

         // The openings settings follow the same report-then-reset rule, here through
         // CreateHorizontalOpeningDimensions.
         SmartAssembliesAdditionalOpeningSettings openings = new SmartAssembliesAdditionalOpeningSettings { CreateHorizontalOpeningDimensions = false };
         Assert.True(openings.PositioningRuleChangedToTopLeftBottomRight());
         Assert.False(openings.PositioningRuleChangedToTopLeftBottomRight());
      }

      [Fact]
      public void SelectedMarksLeaveTheAvailableOnes()
      {
         DimensionMarksVm marks = new DimensionMarksVm();
         marks.SelectedItems.Add(new DimensionMarkMajorItem(DimensionMarkMajorItemType.Letter));

         marks.SynchronizeSelectedWithAvailabale();

         // After Letter is selected, the test expects Mark and then Arabic to remain available, in
         // that order.
         Assert.Equal(new List<DimensionMarkMajorItemType> { DimensionMarkMajorItemType.Mark, DimensionMarkMajorItemType.Arabic }, marks.AvailableItems.Select(i => i.Parameter).ToList());
      }

      [Fact]
      public void AFreeViewNameIsSetAndATakenOneIsNumbered()
      {
         Document document = new Document();
         // This view only takes the name "Section", so a later request for that name finds it
         // taken.
         document.Add(new View { Name = "Section" });
         View view = document.Add(new View { Name = "New" });

         // The prefix goes in front of the free name, so "Plan" with "A-" becomes "A-Plan", and
         // the call reports success.
         Assert.True(new ViewConfigItem().SetViewName(view, "Plan", "A-"));
         Assert.Equal("A-Plan", view.Name);

         // With the fallback on, the taken name "Section" is expected to become "Section1". The
         // return value is not checked here.
         new ViewConfigItem().SetViewName(view, "Section", tryToSetOtherNameIfFailedToSetPassedOne: true, addErrorsToLog: false);
         Assert.Equal("Section1", view.Name);
      }
   }
}
