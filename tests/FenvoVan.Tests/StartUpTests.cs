/*
 * Checks the add-in's start-up and its menus. Start-up builds a ribbon pulldown from the command
 * list, with an update entry only for a newer offered build, and fails without the package
 * description. Further tests cover the dockable menu groups, the extra entries behind a static
 * flag, the help address lookup, the About text and the licence refusal. Each test gets a fresh
 * PackageDescription, which is disposed afterwards, and starts with an empty dialog list.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using FenvoVan.Revit.InsertElements.Applications;
using FenvoVan.Revit.InsertElements.Commands;
using FenvoVan.Revit.InsertElements.Menu;
using Ac.AppApi.Models.Menu;
using Xunit;

namespace FenvoVan.Tests
{
   public class StartUpTests : System.IDisposable
   {
      /// <summary>
      /// The shared prefix of the command class names is stripped so the expected lists stay short.
      /// </summary>
      private const string Ns = "FenvoVan.Revit.InsertElements.Commands.";
      private readonly PackageDescription description = new PackageDescription();

      public StartUpTests() { TaskDialog.Shown.Clear(); }

      public void Dispose() { description.Dispose(); }

      /// <summary>
      /// Runs start-up, expects one panel on the tab and one pulldown in it, and returns that
      /// pulldown.
      /// </summary>
      private static PulldownButton Start(UIControlledApplication application)
      {
         Assert.Equal(Result.Succeeded, new StartUp().OnStartup(application));
         RibbonPanel panel = Assert.Single(application.GetRibbonPanels("FenvoVan"));
         return Assert.IsType<PulldownButton>(Assert.Single(panel.GetItems()));
      }

      /// <summary>
      /// About reports version 1.4.120, so an offered 1.4.120 is not newer and adds nothing.
      /// 1.4.121 adds commandUpdate at the end and makes the large image's pixel at (24, 24)
      /// opaque.
      /// </summary>
      [Theory]
      [InlineData("1.4.120", false)]
      [InlineData("1.4.121", true)]
      public void OnStartupBuildsTheRibbonInMenuOrderWithTheUpdateOnlyForANewerBuild(string offered, bool update)
      {
         description.UseFeedOffering(offered);
         PulldownButton pulldown = Start(new UIControlledApplication());

         // Separators come back as null entries and are written as -.
         List<string> entries = pulldown.ItemsAndSeparators.Select(b => b == null ? "-" : b.ClassName.Replace(Ns, "")).ToList();
         List<string> expected = new List<string> { "cInsertElements", "-", "cFamilyBrowser", "-", "cInsertAnyAsHiddenGroup", "cInsertVirtualGroupOnWall",
            "cManageHiddenGroup", "cSelectHiddenGroupElSameGroup", "cUpdateAllVirtualGroups", "-", "cInsertGravityPoints", "cInsertOneGravityPoint", "-", "cEHelp", "cAbout" };
         if (update)
            expected.Add("commandUpdate");
         Assert.Equal(expected, entries);
         // GetItems leaves out separators, so index 7 is the eighth command, cInsertGravityPoints.
         Assert.Equal("Insert Gravity Points", pulldown.GetItems()[7].ItemText);
         Assert.Equal(update, pulldown.LargeImage.GetPixel(24, 24).A != 0);
         Assert.All(pulldown.GetItems(), b => Assert.Equal("https://www.example.com/help/insert-elements", b.GetContextualHelp().HelpPath));
      }

      [Fact]
      public void OnStartupFailsWithoutThePackageDescription()
      {
         // With the description removed, start-up fails, creates no tab and reports the missing
         // Package.xml.
         description.Remove();
         UIControlledApplication application = new UIControlledApplication();

         Assert.Equal(Result.Failed, new StartUp().OnStartup(application));
         Assert.Empty(application.TabNames);
         Assert.Contains("Package.xml is missing", Assert.Single(TaskDialog.Shown));
      }

      [Fact]
      public void TheDockableMenuHasItsGroupsWithHelpLast()
      {
         DocableMenu menu = new DocableAppLauncher().CreateDocableAplicationMenus(new UIApplication(new Document()));

         Assert.Equal(new[] { "Insert Elements", "Family Browser", "Virtual Group", "Help" }, menu.MenuGroups.Select(g => g.Definition.Text));
         Assert.Equal(new[] { Ns + "cEHelp", Ns + "cAbout" }, menu.MenuGroups[3].MenuItems.Select(i => i.ClassName));
         // The first group holds three entries and Virtual Group holds five.
         Assert.Equal(3, menu.MenuGroups[0].MenuItems.Count);
         Assert.Equal(5, menu.MenuGroups[2].MenuItems.Count);
      }

      [Fact]
      public void ThePrivozaEntriesShowOnBothMenusWithTheHangerFirst()
      {
         // The flag is static and shared by every test, so it is reset in finally.
         FenvoVan.Revit.InsertElements.Core.Core.ShowPrivozaMenues = true;
         try
         {
            DocableMenu menu = new DocableAppLauncher().CreateDocableAplicationMenus(new UIApplication(new Document()));
            // With the flag on, the fourth dockable group holds the five extra commands, with the
            // hanger command first.
            Assert.Equal(new[] { "cAttachHangers2Wall", "cReplaceIfcConfiguration", "cReplaceIfcDucts", "cReplaceIfcPipes", "cCreateAssembly" },
               menu.MenuGroups[3].MenuItems.Select(i => i.ClassName.Replace(Ns, "")));

            PulldownButton pulldown = Start(new UIControlledApplication());
            // The first 13 entries are unchanged. The extra commands and their separators sit
            // between the gravity point group and Help.
            Assert.Equal(new[] { "cAttachHangers2Wall", "-", "cReplaceIfcConfiguration", "cReplaceIfcDucts", "cReplaceIfcPipes", "-", "cCreateAssembly", "-", "cEHelp" },
               pulldown.ItemsAndSeparators.Skip(13).Take(9).Select(b => b == null ? "-" : b.ClassName.Replace(Ns, "")));
         }
         finally
         {
            FenvoVan.Revit.InsertElements.Core.Core.ShowPrivozaMenues = false;
         }
      }

      [Fact]
      public void TheHelpUrlIsTheDomainsForTheAppGuidElseTheDescriptions()
      {
         Assert.Equal("https://www.example.com/help/insert-elements", cEHelp.GetHelpURL());
         // An app-domain entry named by the app GUID plus HelpUrl overrides the description's help
         // address. It is cleared in finally so other tests see the default.
         System.AppDomain.CurrentDomain.SetData("5f0b8d52-3c1e-4a8e-9d3b-1c7a2e6f4b90HelpUrl", "https://help.example.org/ie");
         try
         {
            Assert.Equal("https://help.example.org/ie", cEHelp.GetHelpURL());
         }
         finally
         {
            System.AppDomain.CurrentDomain.SetData("5f0b8d52-3c1e-4a8e-9d3b-1c7a2e6f4b90HelpUrl", null);
         }
      }

      [Fact]
      public void AboutShowsThePackageVersionAndComponent()
      {
         string message = "";
         Assert.Equal(Result.Succeeded, new cAbout().Execute(new ExternalCommandData(new UIApplication(new Document())), ref message, new ElementSet()));
         // Carriage returns are removed so the comparison holds whatever line ending the dialog
         // text uses.
         Assert.Equal("About: FenvoVan Tools\nVersion 1.4.120\nInsert Elements", Assert.Single(TaskDialog.Shown).Replace("\r", ""));
      }

      [Fact]
      public void AFeatureCommandIsRefusedByTheLicenceCheck()
      {
         string message = "";
         // The feature command fails without a licence and explains why in a dialog.
         Result result = new cInsertGravityPoints().Execute(new ExternalCommandData(new UIApplication(new Document())), ref message, new ElementSet());

         Assert.Equal(Result.Failed, result);
         Assert.Contains("You don't have a license for this feature", Assert.Single(TaskDialog.Shown));
      }
   }
}
