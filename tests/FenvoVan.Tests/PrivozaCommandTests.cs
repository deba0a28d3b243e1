/*
 * Tests the wall-hanger, IFC replacement and assembly commands against a Document built for each
 * test. The IFC commands share state through a settings file. The configuration command stores the
 * type, system and level ids read from a picked native pipe and duct. The replace commands read
 * that file and fail when it is absent. The constructor points the settings key at a random
 * subfolder and Dispose deletes it, so a saved configuration never carries over from one test to
 * another.
 */
using System;
using System.IO;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Mechanical;
using Autodesk.Revit.DB.Plumbing;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using FenvoVan.Revit.InsertElements.Commands;
using FenvoVan.Revit.InsertElements.Core;
using FenvoVan.Utilities.AppDomainUtils;
using Xunit;

namespace FenvoVan.Tests
{
   public class PrivozaCommandTests : IDisposable
   {
      private readonly Document document = new Document();
      private readonly UIDocument uiDocument;
      /// <summary>
      /// The name is new for each instance, and xUnit builds one instance per test.
      /// </summary>
      private readonly string settingsFolder = "tests-" + Guid.NewGuid().ToString("N");

      public PrivozaCommandTests()
      {
         TaskDialog.Shown.Clear();
         Selection.Picks.Clear();
         uiDocument = new UIDocument(document);
         // Each test keeps its settings in a folder of its own.
         ConfigAppDomain.SetValue("ApplicationData_SubProductE56_HACK", settingsFolder);
      }

      /// <summary>
      /// The folder is looked up while the key is still set, then the key is cleared. The folder
      /// exists only if a command saved something.
      /// </summary>
      public void Dispose()
      {
         string folder = ApplicationData.GetApplicationDataAndToolFolder();
         ConfigAppDomain.SetValue("ApplicationData_SubProductE56_HACK", null);
         if (Directory.Exists(folder))
            Directory.Delete(folder, true);
      }

      private Wall WallAlong(XYZ start, XYZ end) => document.Add(new Wall { Location = new LocationCurve(Line.CreateBound(start, end)) });

      /// <summary>
      /// The bare variant, without Distance To, is how the test makes a hanger that the command
      /// leaves unattached.
      /// </summary>
      private FamilyInstance Hanger(XYZ point, bool withDistance = true)
      {
         FamilyInstance hanger = document.Add(new FamilyInstance { Location = new LocationPoint(point) });
         hanger.AddParameter(new Parameter("HostID", StorageType.String, ""));
         if (withDistance)
            hanger.AddParameter(new Parameter("Distance To", StorageType.Double, 0.0));
         return hanger;
      }

      [Fact]
      public void EachHangerIsAttachedToTheNearestWallInPlan()
      {
         // Distances are measured in plan, so the low wall's Z of 10 does not matter. The first
         // hanger at (2, 3) is 3 from the low wall and 18 from the side wall at X 20. The second
         // at (19, 5) is 1 from the side wall and about 10.3 from the low wall's end at (10, 0).
         Wall low = WallAlong(new XYZ(0, 0, 10), new XYZ(10, 0, 10));
         Wall side = WallAlong(new XYZ(20, 0, 0), new XYZ(20, 10, 0));
         FamilyInstance first = Hanger(new XYZ(2, 3, 0)), second = Hanger(new XYZ(19, 5, 0)), bare = Hanger(new XYZ(1, 1, 0), false);
         uiDocument.Selection.SetElementIds(new[] { first.Id, second.Id, bare.Id });

         Assert.Equal(Result.Succeeded, new cAttachHangers2Wall().Run(uiDocument));

         // The hanger without Distance To keeps an empty HostID and is counted as without a wall.
         Assert.Equal(new[] { low.Id.ToString(), side.Id.ToString(), "" }, new[] { first, second, bare }.Select(h => h.LookupParameter("HostID").AsString()));
         Assert.Equal(3.0, first.LookupParameter("Distance To").AsDouble(), 9);
         Assert.Equal(1.0, second.LookupParameter("Distance To").AsDouble(), 9);
         Assert.Contains("2 hanger(s) attached, 1 without", TaskDialog.Shown.Single());
      }

      [Fact]
      public void WithoutWallsNoHangerIsAttached()
      {
         uiDocument.Selection.SetElementIds(new[] { Hanger(XYZ.Zero).Id });

         // With no walls the command fails and no transaction is committed.
         Assert.Equal(Result.Failed, new cAttachHangers2Wall().Run(uiDocument));

         Assert.Empty(document.CommittedTransactions);
         Assert.Contains("no walls", TaskDialog.Shown.Single());
      }

      /// <summary>
      /// Creates a level, the pipe and duct types and their system types, then a pipe along X and a
      /// duct along Y in one transaction. The configuration command then has elements with all
      /// three ids to read.
      /// </summary>
      private (Pipe, Duct) NativePipeAndDuct()
      {
         Level level = document.Add(new Level { Name = "Level 1" });
         PipeType pipeType = document.Add(new PipeType { Name = "Steel" });
         PipingSystemType pipingSystem = document.Add(new PipingSystemType { Name = "Heating" });
         DuctType ductType = document.Add(new DuctType { Name = "Rectangular" });
         MechanicalSystemType ductSystem = document.Add(new MechanicalSystemType { Name = "Supply Air" });
         using (Transaction transaction = new Transaction(document, "set-up"))
         {
            transaction.Start();
            Pipe pipe = Pipe.Create(document, pipingSystem.Id, pipeType.Id, level.Id, XYZ.Zero, new XYZ(1, 0, 0));
            Duct duct = Duct.Create(document, ductSystem.Id, ductType.Id, level.Id, XYZ.Zero, new XYZ(0, 1, 0));
            transaction.Commit();
            return (pipe, duct);
         }
      }

      /// <summary>
      /// An imported element here is only a category and a bounding box, which is what the replace
      /// commands turn into pipes or ducts.
      /// </summary>
      private Element Imported(BuiltInCategory category, XYZ min, XYZ max)
      {
         return document.Add(new Element { Category = Category.GetCategory(document, category), BoundingBox = new BoundingBoxXYZ { Min = min, Max = max } });
      }

      [Fact]
      public void TheConfigurationIsSavedAndReadBack()
      {
         (Pipe pipe, Duct duct) = NativePipeAndDuct();
         // The configuration command takes two picks, the pipe first and then the duct.
         Selection.Picks.Enqueue(pipe.Id);
         Selection.Picks.Enqueue(duct.Id);

         Assert.Equal(Result.Succeeded, new cReplaceIfcConfiguration().Run(uiDocument));

         // Load reads the stored ids back. Each matches the picked element's type, system type
         // parameter and reference level.
         IfcReplacementTypes types = IfcReplacementTypes.Load();
         Assert.Equal(new[] { pipe.GetTypeId().Value, pipe.get_Parameter(BuiltInParameter.RBS_PIPING_SYSTEM_TYPE_PARAM).AsElementId().Value, pipe.ReferenceLevel.Id.Value },
            new[] { types.PipeTypeId, types.PipingSystemTypeId, types.PipeLevelId });
         Assert.Equal(new[] { duct.GetTypeId().Value, duct.get_Parameter(BuiltInParameter.RBS_DUCT_SYSTEM_TYPE_PARAM).AsElementId().Value, duct.ReferenceLevel.Id.Value },
            new[] { types.DuctTypeId, types.DuctSystemTypeId, types.DuctLevelId });
      }

      [Fact]
      public void AReplacementWithoutConfigurationFails()
      {
         Element imported = Imported(BuiltInCategory.OST_PipeCurves, XYZ.Zero, new XYZ(10, 0.2, 0.2));
         uiDocument.Selection.SetElementIds(new[] { imported.Id });

         // No configuration file exists in this test's folder, so the command fails and the
         // imported element is still in the document.
         Assert.Equal(Result.Failed, new cReplaceIfcPipes().Run(uiDocument));

         Assert.Same(imported, document.GetElement(imported.Id));
         Assert.Contains("Run \"Replace IFC Configuration\" first", TaskDialog.Shown.Single());
      }

      [Fact]
      public void ImportedPipesAndDuctsAreReplacedAlongTheLongestSideOfTheirBox()
      {
         (Pipe pipe, Duct duct) = NativePipeAndDuct();
         Selection.Picks.Enqueue(pipe.Id);
         Selection.Picks.Enqueue(duct.Id);
         new cReplaceIfcConfiguration().Run(uiDocument);
         // The pipe box is longest in X (10), so the axis runs through the box centre from (0,
         // 0.1, 0.15) to (10, 0.1, 0.15). The expected diameter is 0.2, the smaller of the 0.2 and
         // 0.3 sides. The duct box is longest in Z (5), so its axis ends at (0.2, 0.3, 5), with
         // width 0.4 and height 0.6.
         Element importedPipe = Imported(BuiltInCategory.OST_PipeCurves, new XYZ(0, 0, 0), new XYZ(10, 0.2, 0.3));
         Element importedDuct = Imported(BuiltInCategory.OST_DuctCurves, new XYZ(0, 0, 0), new XYZ(0.4, 0.6, 5));
         // The native pipe is selected as well. It is not counted as imported, so the message
         // reads 1 of 1, and the pipe count ends at 2, the original plus the replacement.
         uiDocument.Selection.SetElementIds(new[] { importedPipe.Id, pipe.Id });

         Assert.Equal(Result.Succeeded, new cReplaceIfcPipes().Run(uiDocument));
         uiDocument.Selection.SetElementIds(new[] { importedDuct.Id });
         Assert.Equal(Result.Succeeded, new cReplaceIfcDucts().Run(uiDocument));

         Assert.Null(document.GetElement(importedPipe.Id));
         Assert.Null(document.GetElement(importedDuct.Id));
         Pipe newPipe = document.Elements.OfType<Pipe>().Last();
         Curve axis = ((LocationCurve)newPipe.Location).Curve;
         Assert.True(axis.GetEndPoint(0).IsAlmostEqualTo(new XYZ(0, 0.1, 0.15)) && axis.GetEndPoint(1).IsAlmostEqualTo(new XYZ(10, 0.1, 0.15)));
         Assert.Equal(0.2, newPipe.get_Parameter(BuiltInParameter.RBS_PIPE_DIAMETER_PARAM).AsDouble(), 9);
         Assert.Equal(pipe.GetTypeId(), newPipe.GetTypeId());
         Duct newDuct = document.Elements.OfType<Duct>().Last();
         Assert.True(((LocationCurve)newDuct.Location).Curve.GetEndPoint(1).IsAlmostEqualTo(new XYZ(0.2, 0.3, 5)));
         Assert.Equal(new[] { 0.4, 0.6 }, new[] { BuiltInParameter.RBS_CURVE_WIDTH_PARAM, BuiltInParameter.RBS_CURVE_HEIGHT_PARAM }.Select(p => Math.Round(newDuct.get_Parameter(p).AsDouble(), 9)));
         Assert.Equal(2, document.Elements.OfType<Pipe>().Count());
         Assert.Contains("1 of 1 imported element(s) replaced.", TaskDialog.Shown[1]);
      }

      [Fact]
      public void ElementsAlreadyInAnAssemblyAreLeftOut()
      {
         Category walls = Category.GetCategory(document, BuiltInCategory.OST_Walls);
         Element a = document.Add(new Element { Category = walls }), b = document.Add(new Element { Category = walls });
         // taken already belongs to an assembly, so it is left out. The members are a and b in
         // selection order, the naming category comes from the walls, and a then records the new
         // assembly.
         Element taken = document.Add(new Element { Category = walls, AssemblyInstanceId = new ElementId(1) });
         uiDocument.Selection.SetElementIds(new[] { a.Id, taken.Id, b.Id });

         Assert.Equal(Result.Succeeded, new cCreateAssembly().Run(uiDocument));

         AssemblyInstance assembly = Assert.Single(document.Elements.OfType<AssemblyInstance>());
         Assert.Equal(new[] { a.Id, b.Id }, assembly.GetMemberIds());
         Assert.Equal(walls.Id, assembly.NamingCategoryId);
         Assert.Equal(assembly.Id, a.AssemblyInstanceId);
         Assert.Contains("2 element(s) was made; 1 element(s) left out", TaskDialog.Shown.Single());

         // On the second run every selected element is already in an assembly, so the command
         // fails and no second assembly is made.
         Assert.Equal(Result.Failed, new cCreateAssembly().Run(uiDocument));
         Assert.Single(document.Elements.OfType<AssemblyInstance>());
      }
   }
}
