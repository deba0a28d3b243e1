/*
 * Tests library helpers in one class per area: copying parameter values from a host to a detail
 * element, calculated and host lookups on elements, and the sort-mark parameter model with its
 * element lookups. Further classes cover beam extension and value writes, colour conversion, line
 * comparison, per-tool settings files and text fallbacks. Each class builds its Document in a
 * field initialiser, so xUnit's fresh instance per test gives every test a clean model. Tests that
 * change process-wide state, the settings subfolder key or the interface language, set it inside
 * try and restore it in finally.
 */
using System;
using System.IO;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using FenvoVan.ElementUtils;
using FenvoVan.Geometry;
using FenvoVan.GeometryAnalyzer.GeometryParsers.CutParsing.Cuts;
using FenvoVan.GeometryAnalyzer.Models;
using FenvoVan.Revit.Extentions.Common.Controls;
using FenvoVan.Revit.Extentions.Common.Controls.RoomData.HellperClasses;
using FenvoVan.Revit.Extentions.Common.Controls.SortMarkClasses.Config;
using FenvoVan.Revit.Extentions.Common.Controls.SortMarkClasses.HellperClasses;
using FenvoVan.Revit.Extentions.MEP.SystemElementsWalker;
using FenvoVan.Revit.SmartDetails.Extensions;
using FenvoVan.Revit.SortAndCope.Classes;
using FenvoVan.Revit.SortAndCope.Utilities;
using FenvoVan.SmartBrowser.Mui;
using FenvoVan.SplitExtentions.HelperClasses;
using FenvoVan.Utilities.AppDomainUtils;
using FenvoVan.Utilities.ColorUtilities;
using Xunit;

namespace FenvoVan.Tests
{
   public class ParameterCopierTests
   {
      private readonly Document document = new Document();
      /// <summary>
      /// host carries an instance Thickness of 0.3 and, through its type, a Fire Rating of EI60.
      /// detail starts bare, and each test adds the target parameters it checks.
      /// </summary>
      private readonly Element host, detail;

      public ParameterCopierTests()
      {
         ElementType hostType = document.Add(new ElementType());
         hostType.AddParameter(new Parameter("Fire Rating", StorageType.String, "EI60"));
         host = document.Add(new Element { TypeId = hostType.Id, Category = Category.GetCategory(document, BuiltInCategory.OST_Walls) });
         host.AddParameter(new Parameter("Thickness", StorageType.Double, 0.3));
         detail = document.Add(new Element());
      }

      /// <summary>
      /// The copier writes parameters, so it runs inside a started transaction that is committed
      /// straight after.
      /// </summary>
      private void Copy(bool copyTypeParametersAlso)
      {
         using (Transaction transaction = new Transaction(document, "copy"))
         {
            transaction.Start();
            ParameterCopier.CopyParametersFromConnectsToInsertedElement(host, detail, GroupTypeId.Data, copyTypeParametersAlso);
            transaction.Commit();
         }
      }

      [Fact]
      public void TypeParametersAreCopiedOnlyWhenAsked()
      {
         // Fire Rating exists only on the host's type. It stays empty with copyTypeParametersAlso
         // false and becomes EI60 once that is true. One copy run leaves the regeneration counter
         // at 1.
         Parameter rating = detail.AddParameter(new Parameter("Fire Rating", StorageType.String, "", GroupTypeId.Data));

         Copy(false);
         Assert.Equal("", rating.AsString());
         Assert.Equal(1, document.Regenerations);

         Copy(true);
         Assert.Equal("EI60", rating.AsString());
      }

      [Fact]
      public void AMissingTextSourceDoesNotStopTheLaterCopies()
      {
         // The host has no Comment parameter, so the hashed text target keeps its value. The
         // Thickness copy that follows still takes 0.3, so a missing source does not end the run.
         Parameter missing = detail.AddParameter(new Parameter("#Comment", StorageType.String, "kept", GroupTypeId.Data));
         Parameter thickness = detail.AddParameter(new Parameter("Thickness", StorageType.Double, 0.0, GroupTypeId.Data));

         Copy(true);

         Assert.Equal("kept", missing.AsString());
         Assert.Equal(0.3, thickness.AsDouble());
         Assert.Equal(1, document.Regenerations);
      }

      [Fact]
      public void TheTextCopyOfAHashParameterWritesTheSourceValueAsText()
      {
         // A target name starting with # receives the source value as text. 0.3.ToString() is
         // compared so the expected text follows the current culture's decimal separator. The
         // integer Thickness keeps 7 because its storage type differs from the double source.
         Parameter text = detail.AddParameter(new Parameter("#Thickness", StorageType.String, "", GroupTypeId.Data));
         Parameter wrongType = detail.AddParameter(new Parameter("Thickness", StorageType.Integer, 7, GroupTypeId.Data));

         Copy(true);

         Assert.Equal(0.3.ToString(), text.AsString());
         Assert.Equal(7, wrongType.AsInteger());
      }
   }

   public class ElementUtilsTests
   {
      private readonly Document document = new Document();

      [Fact]
      public void CalculatedParametersComeFromTheRoomLocationAndLevel()
      {
         Level level = document.Add(new Level { Name = "Level 1" });
         // The door's location at X 12 lies outside the room's 0 to 10 box, but its second from-to
         // point (9, 5, 1) lies inside. The test expects room 101 to be reported.
         Room room = document.Add(new Room { BoundingBox = new BoundingBoxXYZ { Min = XYZ.Zero, Max = new XYZ(10, 10, 3) } });
         room.AddParameter(new Parameter("Number", StorageType.String, "101"));
         FamilyInstance door = document.Add(new FamilyInstance { LevelId = level.Id, Location = new LocationPoint(new XYZ(12, 5, 0)), FromToPoints = new[] { new XYZ(12, 5, 1), new XYZ(9, 5, 1) } });
         door.AddParameter(new Parameter("Width", StorageType.Double, 0.9));

         Assert.Equal("101", ((Parameter)door.GetCalculatedParameter("Room Number")).AsString());
         Assert.Equal(12.0, door.GetCalculatedParameter("Coordinate_X"));
         Assert.Same(level, door.GetCalculatedParameter("Level"));
         // Width is an ordinary parameter: without the second argument the lookup gives null, and
         // with true it returns the Parameter itself.
         Assert.Null(door.GetCalculatedParameter("Width"));
         Assert.Equal(0.9, ((Parameter)door.GetCalculatedParameter("Width", true)).AsDouble());
         // An instance never added to the document, located at X 50, has no room.
         Assert.Null(new FamilyInstance { Location = new LocationPoint(new XYZ(50, 0, 0)) }.GetRoom());
      }

      [Fact]
      public void TheHostIsTheElementTheHostIdNames()
      {
         Element wall = document.Add(new Wall());
         Element hosted = document.Add(new FamilyInstance());
         // The built-in HOST_ID_PARAM holds the wall's id. The wall has no such parameter, so its
         // host is null.
         hosted.AddParameter(new Parameter(null, StorageType.ElementId, wall.Id, builtInParameter: BuiltInParameter.HOST_ID_PARAM));

         Assert.Same(wall, hosted.GetHost());
         Assert.Null(wall.GetHost());
      }
   }

   public class SortMarkTests
   {
      private readonly Document document = new Document();

      /// <summary>
      /// Builds a parameter whose internal and display names are both name, with double storage on
      /// both sides. Only the source changes between tests.
      /// </summary>
      private static SMParameter Parameter(string name, SMParameter.ParameterSource source) =>
         new SMParameter(new ForgeTypeId(), SMParameter.ParameterType.Parameter, source, SMParameter.ParameterStorageType.Double, SMParameter.ParameterStorageType.Double, name, name, true);

      [Fact]
      public void TheIdentityLeavesTheDisplayNameOut()
      {
         SMParameter width = Parameter("Width", SMParameter.ParameterSource.Type);
         SMParameter renamed = Parameter("Width", SMParameter.ParameterSource.Type);
         // Equality and the hash code ignore the display name but not the source: the renamed copy
         // equals the original, and the Instance one does not. The display name read back gains a
         // trailing star.
         renamed.DisplayName = "Breite";

         Assert.Equal("Type-Parameter-Double-Double-Width", width.ID().Value);
         Assert.Equal("Width*", width.DisplayName);
         Assert.True(width == renamed);
         Assert.Equal(width.GetHashCode(), renamed.GetHashCode());
         Assert.False(width == Parameter("Width", SMParameter.ParameterSource.Instance));
      }

      [Fact]
      public void ABuiltInNameResolvesToTheBuiltInParameter()
      {
         // The lower-case built-in name start_extension maps to START_EXTENSION and its label
         // Start Extension. The indexer then finds the beam's built-in parameter, although that
         // parameter has no name. Width maps to INVALID.
         SMParameter start = Parameter("start_extension", SMParameter.ParameterSource.Instance);
         FamilyInstance beam = document.Add(new FamilyInstance());
         Parameter extension = beam.AddParameter(new Parameter(null, StorageType.Double, 0.2, builtInParameter: BuiltInParameter.START_EXTENSION));

         Assert.Equal(BuiltInParameter.START_EXTENSION, start.BiP);
         Assert.Equal("Start Extension", start.InternalDisplayName);
         Assert.Same(extension, start[beam, true, false, false]);
         Assert.Equal(BuiltInParameter.INVALID, Parameter("Width", SMParameter.ParameterSource.Instance).BiP);

         // Giving the label Start Extension as the name also resolves the built-in parameter. A
         // plain name keeps itself as internal name and does not match START_EXTENSION.
         SMParameter width = Parameter("Width", SMParameter.ParameterSource.Instance), label = Parameter("Start Extension", SMParameter.ParameterSource.Instance);
         Assert.False(width.IsInternalNameEqual("START_EXTENSION"));
         Assert.Equal("Width", width.InternalName);
         Assert.True(label.IsInternalNameEqual("START_EXTENSION"));
         Assert.Equal(BuiltInParameter.START_EXTENSION, label.BiP);
      }

      [Fact]
      public void TheParameterIsReadFromTheElementItsSourceNames()
      {
         ElementType type = document.Add(new ElementType());
         Parameter typeWidth = type.AddParameter(new Parameter("Width", StorageType.Double, 1.0));
         FamilyInstance instance = document.Add(new FamilyInstance { TypeId = type.Id });
         Parameter ownWidth = instance.AddParameter(new Parameter("Width", StorageType.Double, 2.0));
         Parameter shared = type.AddParameter(new Parameter("Code", StorageType.String, "A"));

         // The type and the instance both carry Width, 1.0 and 2.0, and the source decides which
         // object is returned. Code exists only on the type, and with the last flag set only the
         // TypeShared source finds it.
         Assert.Same(typeWidth, Parameter("Width", SMParameter.ParameterSource.Type)[instance, true, false, false]);
         Assert.Same(ownWidth, Parameter("Width", SMParameter.ParameterSource.Instance)[instance, true, false, false]);
         Assert.Same(shared, Parameter("Code", SMParameter.ParameterSource.TypeShared)[instance, true, false, true]);
         Assert.Null(Parameter("Code", SMParameter.ParameterSource.Type)[instance, true, false, true]);
      }

      [Fact]
      public void WallMaterialsAreTheLastAndTheFirstMaterialLayer()
      {
         Material inner = document.Add(new Material { Name = "Plaster" }), outer = document.Add(new Material { Name = "Brick" });
         // The layers run outer, an unassigned 0.2 layer, then inner. The interior material is
         // taken from the last layer and the exterior from the first. Each call also writes the
         // material id through the ref argument.
         WallType type = document.Add(new WallType
         {
            Structure = new CompoundStructure(new[] { new CompoundStructureLayer(0.1, outer.Id), new CompoundStructureLayer(0.2, ElementId.InvalidElementId), new CompoundStructureLayer(0.01, inner.Id) })
         });
         Wall wall = document.Add(new Wall { TypeId = type.Id });
         long id = 0;

         Assert.Equal("Plaster", WallMaterials.GetWallInteriorMaterial(ref wall, ref id));
         Assert.Equal(inner.Id.Value, id);
         Assert.Equal("Brick", WallMaterials.GetWallExteriorMaterial(ref wall, ref id));
         Assert.Equal(outer.Id.Value, id);
      }

      [Fact]
      public void TheSortMarkNumberEntryIsRecognisedByItsUid()
      {
         // Each constructed entry's Uid is recognised by its matching check. The lower-cased
         // by-config GUID is expected not to be.
         Assert.True(AdditionalCalculatedParamInfoUtils.ConstructSortMarkNumberParameterData().Uid.IsCalculatedSortMarkParamGuid());
         Assert.Equal("Sort Mark Number", AdditionalCalculatedParamInfoUtils.ConstructSortMarkNumberParameterData().Name);
         Assert.True(AdditionalCalculatedParamInfoUtils.ConstructCreateSharedParamParameterInfo().Uid.IsCreateSharedParamGuid());
         Assert.False(AdditionalCalculatedParamInfoUtils.ByConfigParamGuid.ToLower().IsByConfigParam());
      }

      [Fact]
      public void StartAndEndExtensionsAreWrittenNegatedAndThePinIsKept()
      {
         FamilyInstance beam = document.Add(new FamilyInstance { Pinned = true });
         beam.AddParameter(new Parameter(null, StorageType.Double, 0.0, builtInParameter: BuiltInParameter.START_EXTENSION));
         beam.AddParameter(new Parameter("Offset", StorageType.Double, 0.0));
         using (Transaction transaction = new Transaction(document, "extend"))
         {
            transaction.Start();
            // Writing 0.5 to the start extension and 0.25 to Offset reads back as -0.5 and -0.25.
            // The beam is still pinned after the writes.
            SortCopeUtilities.SetStartExtension(beam, 0.5);
            SortCopeUtilities.SetValue(new ParameterInfo { Element = beam, ParameterName = "Offset" }, 0.25);
            transaction.Commit();
         }
         string name = null;
         double value = 0;
         SortCopeUtilities.GetStartExtension(beam, ref name, ref value);

         Assert.Equal(("Start Extension", -0.5), (name, value));
         Assert.Equal(-0.25, beam.LookupParameter("Offset").AsDouble());
         Assert.True(beam.Pinned);
      }

      [Fact]
      public void TheDesignPointIsWrittenOnlyToAYesNoParameter()
      {
         Element yes = document.Add(new Element()), text = document.Add(new Element());
         // Only the integer Yes/No Design Point accepts the value and returns true; the text
         // parameter returns false.
         yes.AddParameter(new Parameter("Design Point", StorageType.Integer, 0, dataType: SpecTypeId.Boolean.YesNo));
         text.AddParameter(new Parameter("Design Point", StorageType.String, "no"));
         using (Transaction transaction = new Transaction(document, "design"))
         {
            transaction.Start();
            Assert.True(SystemGlobalParameters.SetDesignParameterForElement(yes, 1));
            Assert.False(SystemGlobalParameters.SetDesignParameterForElement(text, 1));
            transaction.Commit();
         }
         Assert.Equal(1, yes.LookupParameter("Design Point").AsInteger());
      }
   }

   public class UtilityTests
   {
      [Fact]
      public void HslGivesTheRgbColour()
      {
         // Hue is a fraction of the colour circle, so 2/3 is blue. With saturation 0 every channel
         // equals the lightness: 0.5 × 255 = 127.5, which the test expects as 128. Alpha comes out
         // as 255.
         ColorRGB red = ColorRGB.FromHSL(0, 1, 0.5), blue = ColorRGB.FromHSL(2.0 / 3, 1, 0.5), grey = ColorRGB.FromHSL(0.3, 0, 0.5);

         Assert.Equal(new byte[] { 255, 0, 0, 255 }, new[] { red.R, red.G, red.B, red.A });
         Assert.Equal(new byte[] { 0, 0, 255 }, new[] { blue.R, blue.G, blue.B });
         Assert.Equal(new byte[] { 128, 128, 128 }, new[] { grey.R, grey.G, grey.B });
      }

      [Fact]
      public void LinesAreEqualWithTheSameEndsInTheSameOrder()
      {
         // Equality depends on the end points in order. a and b match and hash alike, so Distinct
         // keeps one. reversed has the same ends swapped and differs.
         Line a = Line.CreateBound(XYZ.Zero, new XYZ(1, 2, 0)), b = Line.CreateBound(XYZ.Zero, new XYZ(1, 2, 0)), reversed = Line.CreateBound(new XYZ(1, 2, 0), XYZ.Zero);
         LineComparer comparer = new LineComparer();

         Assert.True(comparer.Equals(a, b));
         Assert.Equal(comparer.GetHashCode(a), comparer.GetHashCode(b));
         Assert.False(comparer.Equals(a, reversed));
         Assert.Single(new[] { a, b }.Distinct(comparer));
      }

      [Fact]
      public void AnExistingFileIsKeptDeletedOrNumberedAsAsked()
      {
         // The settings subfolder follows this domain key. A fresh GUID name keeps this test's
         // files apart from other tests.
         ConfigAppDomain.SetValue("ApplicationData_SubProductE56_HACK", "tests-" + Guid.NewGuid().ToString("N"));
         try
         {
            string path = ApplicationData.GetFileName("log.txt", ApplicationData.FileExistsAction.None);
            File.WriteAllText(path, "old");

            // With None the existing file stays and the same path comes back. AddIndex returns
            // log1.txt in the same folder. Delete returns the original path after removing the
            // file.
            Assert.Equal(path, ApplicationData.GetFileName("log.txt", ApplicationData.FileExistsAction.None));
            Assert.True(File.Exists(path));
            string numbered = ApplicationData.GetFileName("log.txt", ApplicationData.FileExistsAction.AddIndex);
            Assert.Equal(Path.Combine(Path.GetDirectoryName(numbered), "log1.txt"), numbered);
            Assert.Equal(path, ApplicationData.GetFileName("log.txt", ApplicationData.FileExistsAction.Delete));
            Assert.False(File.Exists(path));
         }
         finally
         {
            // The folder is looked up while the key is still set, so the test's own subfolder is
            // the one deleted.
            string folder = ApplicationData.GetApplicationDataAndToolFolder();
            ConfigAppDomain.SetValue("ApplicationData_SubProductE56_HACK", null);
            Directory.Delete(folder, true);
         }
      }

      [Fact]
      public void TheSettingsFileIsReadBackAsItWasSaved()
      {
         ConfigAppDomain.SetValue("ApplicationData_SubProductE56_HACK", "tests-" + Guid.NewGuid().ToString("N"));
         try
         {
            // Reading a file that was never written gives null. B is not set before saving and
            // reads back as 255.
            Assert.Null(ApplicationData.DeserializeXml(typeof(ColorRGB), "colour.xml"));
            ApplicationData.SerializeXml(new ColorRGB { R = 10, G = 20 }, "colour.xml");
            ColorRGB read = (ColorRGB)ApplicationData.DeserializeXml(typeof(ColorRGB), "colour.xml");
            Assert.Equal(new byte[] { 10, 20, 255 }, new[] { read.R, read.G, read.B });
         }
         finally
         {
            string folder = ApplicationData.GetApplicationDataAndToolFolder();
            ConfigAppDomain.SetValue("ApplicationData_SubProductE56_HACK", null);
            Directory.Delete(folder, true);
         }
      }

      [Fact]
      public void TextsFallBackToTheirEnglishDefaults()
      {
         // With no translation the default text is returned, wrapped in the given prefix and
         // suffix.
         Assert.Equal("[Split Width]", new LocalizedAttributeSplitExtensions("labelSplitWidth", "Split Width", "[", "]").Description);
         Assert.Equal("Insert", SmartBrowserMui.GetString("labelInsert", "Insert"));
         // The language is process-wide, so it is saved and restored in finally. Even with it set
         // to nb, the group names here come back in English.
         string language = Ac.Mui.Localization.Language;
         try
         {
            Assert.Equal("Graphics", ListViewFieldsTranslation.TranslateGroupField("Graphics"));
            Ac.Mui.Localization.Language = "nb";
            Assert.Equal("Identity Data", ListViewFieldsTranslation.TranslateGroupField("Identity Data"));
            Assert.Equal("Materials", ListViewFieldsTranslation.TranslateGroupField("Materials"));
         }
         finally
         {
            Ac.Mui.Localization.Language = language;
         }
      }

      [Fact]
      public void SmallHelpersGiveTheirResults()
      {
         // GetMax returns the element with the largest key, bb with length 2, not the key itself.
         Assert.Equal("bb", new[] { "a", "bb", "c" }.GetMax(s => s.Length));
         CutsPrecollectorEmpty empty = new CutsPrecollectorEmpty();
         // The empty precollector hands back its own Cuts list whatever document and faces it is
         // given, including null.
         Assert.Same(empty.Cuts, empty.CollectPossibleCuts(null, new System.Collections.Generic.List<FaceInfo>()));
      }
   }
}
