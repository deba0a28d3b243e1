/*
 * Builds the add-in's ribbon panel: one drop-down button holding every command in blocks split by
 * separators, then Help, About and an optional update item. Create fixes culture and UI language
 * before reading any label. Then, only when StartUp has set InitializedFromRevitStartUp, it asks
 * VersionCheck whether an update exists, and that one answer picks the main icon and decides the
 * update item. Commands gated by Core.Core.ShowPrivozaMenues appear only when that flag is on.
 * After MenuCreator.Create places the panel, every button gets the same URL contextual help.
 */
using FenvoVan.Revit.InsertElements.Applications;
using FenvoVan.Utilities.AppDomainUtils;
using FenvoVan.Revit.InsertElements.Core;
using FenvoVan.Revit.Extentions.AppVerCheckUtils;
using FenvoVan.Revit.InsertElements.Commands;
using Ac.Revit.Menu;
using Ac.Mui.Utils;
using Ac.Mui;
using Autodesk.Revit.UI;
using System.Reflection;
using FenvoVan.Revit.InsertElements.Properties;

namespace FenvoVan.Revit.InsertElements.Menu
{
internal class CreateMenu
{
   /// <summary>
   /// StartUp.OnStartup sets this to true before it calls Create; while it is false, Create skips
   /// the version check, keeps the plain icon and adds no update item.
   /// </summary>
   public static bool InitializedFromRevitStartUp = false;

   public static bool IncludeInsertEquipmentFromExcel = false;

   public static void Create(UIControlledApplication application)
   {
      // Securing linguistic settings for loading UserInterfaceStrings
      Culture.ResetCurrentCultureToOriginal();
      // Set before any Localization.GetString call below, so every label and tooltip comes from
      // this language.
      Localization.Language = ConfigAppDomain.GetDesiredLanguage("en");

      //Set current culture to be neutrally represent decimal point, date and cetera
      Culture.SetEnglishDecimalNumberFormat();


      string assemblyLocation = Assembly.GetExecutingAssembly().Location; //Should only be a *.dll, not a *.addin.          
      Panel menuPanel = new Panel(CurrentComponent.Component.Definition.Id, CurrentComponent.Component.DisplayName);
      DropDownButton menuDropDown = new DropDownButton(CurrentComponent.Component.Definition.Id, CurrentComponent.Component.DisplayName);

      //BitMapPrepwork
      bool shouldIconHaveUpdateSignAdded = false;
      // The version lookup needs the component's AppShortName; if reading it throws, the exception
      // is swallowed and the check runs with an empty name.
      if (InitializedFromRevitStartUp)
      {
         string updateForLink = "";
         string appShortName = "";
         try
         {
            appShortName = CurrentComponent.Component.Parameters.GetValue("AppShortName");
         }
         catch
         {

         }
         // The returned flag drives both the main icon and the final update item; the link comes
         // back through the ref argument and is stored in commandUpdate.UpdateUrl.
         shouldIconHaveUpdateSignAdded = VersionCheck.IsUpdateRequiredForCurrentBuild(appShortName, ref updateForLink, CurrentPackage.Package.Definition.Id, CurrentPackage.Package.VersionMinor, CurrentPackage.Package.Definition.VersionMajor, CurrentPackage.Package.VersionBuild);
         commandUpdate.UpdateUrl = updateForLink;
      }
      // Called on both paths; without the startup flag it is passed false, so the icon never shows
      // the update sign.
      CurrentComponent.SetBitmapForMainButton(menuDropDown, shouldIconHaveUpdateSignAdded);

      menuPanel.Items.Add(menuDropDown);


      // Each item passes the command type's full name twice, as item id and as class name, with
      // assemblyLocation and a label read by key. The tooltip key is the label key plus ToolTip,
      // or Tooltip for the family browser. Items appear in the order they are added.
      Command cInsertElements = new Command(typeof(cInsertElements).FullName, Localization.GetString("menuItemInsertElements"), assemblyLocation, typeof(cInsertElements).FullName);
      cInsertElements.ToolTip = Localization.GetString("menuItemInsertElementsToolTip");
      menuDropDown.Items.Add(cInsertElements);
      menuDropDown.Items.Add(new Separator());


      Command cFamilyBrowser = new Command(typeof(cFamilyBrowser).FullName, Localization.GetString("menuItemFamilyBrowser"), assemblyLocation, typeof(cFamilyBrowser).FullName);
      cFamilyBrowser.ToolTip = Localization.GetString("menuItemFamilyBrowserTooltip");
      menuDropDown.Items.Add(cFamilyBrowser);
      menuDropDown.Items.Add(new Separator());


      // The five commands from here to cUpdateAllVirtualGroups form one block with no separator
      // between them.
      Command cInsertAnyAsHiddenGroup = new Command(typeof(cInsertAnyAsHiddenGroup).FullName, Localization.GetString("menuItemInsertAnyAsHiddenGroup"), assemblyLocation, typeof(cInsertAnyAsHiddenGroup).FullName);
      cInsertAnyAsHiddenGroup.ToolTip = Localization.GetString("menuItemInsertAnyAsHiddenGroupToolTip");
      menuDropDown.Items.Add(cInsertAnyAsHiddenGroup);
      Command cInsertVirtualGroupOnWall = new Command(typeof(cInsertVirtualGroupOnWall).FullName, Localization.GetString("menuInsertVirtualGroupOnWall"), assemblyLocation, typeof(cInsertVirtualGroupOnWall).FullName);
      cInsertVirtualGroupOnWall.ToolTip = Localization.GetString("menuInsertVirtualGroupOnWallToolTip");
      menuDropDown.Items.Add(cInsertVirtualGroupOnWall);

      Command cManageHiddenGroup = new Command(typeof(cManageHiddenGroup).FullName, Localization.GetString("menuItemManageHiddenGroup"), assemblyLocation, typeof(cManageHiddenGroup).FullName);
      cManageHiddenGroup.ToolTip = Localization.GetString("menuItemManageHiddenGroupToolTip");
      menuDropDown.Items.Add(cManageHiddenGroup);

      Command cSelectHiddenGroupElSameGroup = new Command(typeof(FenvoVan.Revit.InsertElements.Commands.cSelectHiddenGroupElSameGroup).FullName, Localization.GetString("menuItemSelectHiddenGroupElSameGroup"), assemblyLocation, typeof(FenvoVan.Revit.InsertElements.Commands.cSelectHiddenGroupElSameGroup).FullName);
      cSelectHiddenGroupElSameGroup.ToolTip = Localization.GetString("menuItemSelectHiddenGroupElSameGroupToolTip");
      menuDropDown.Items.Add(cSelectHiddenGroupElSameGroup);


      Command cUpdateAllVirtualGroups = new Command(typeof(cUpdateAllVirtualGroups).FullName, Localization.GetString("menuItemUpdateAllVirtualGroups"), assemblyLocation, typeof(cUpdateAllVirtualGroups).FullName);
      cUpdateAllVirtualGroups.ToolTip = Localization.GetString("menuItemUpdateAllVirtualGroupsToolTip");
      menuDropDown.Items.Add(cUpdateAllVirtualGroups);
      menuDropDown.Items.Add(new Separator());


      Command cInsertGravityPoints = new Command(typeof(cInsertGravityPoints).FullName, Localization.GetString("menuItemInsertGravityPoints"), assemblyLocation, typeof(cInsertGravityPoints).FullName);
      cInsertGravityPoints.ToolTip = Localization.GetString("menuItemInsertGravityPointsToolTip");
      menuDropDown.Items.Add(cInsertGravityPoints);
      Command cInsertOneGravityPoint = new Command(typeof(cInsertOneGravityPoint).FullName, Localization.GetString("menuItemInsertOneGravityPoint"), assemblyLocation, typeof(cInsertOneGravityPoint).FullName);
      cInsertOneGravityPoint.ToolTip = Localization.GetString("menuItemInsertOneGravityPointToolTip");
      menuDropDown.Items.Add(cInsertOneGravityPoint);
      menuDropDown.Items.Add(new Separator());

      // Only when this flag is on are the hanger, three Ifc replacement and assembly commands
      // added, each block followed by a separator. Only the hanger command gets a long
      // description, and the Ifc and assembly commands have no tooltip.
      if (Core.Core.ShowPrivozaMenues)
      {
         Command cAttachHangers2Wall = new Command(typeof(FenvoVan.Revit.InsertElements.Commands.cAttachHangers2Wall).FullName, Localization.GetString("menuItemAttachHangers2Wall"), assemblyLocation, typeof(FenvoVan.Revit.InsertElements.Commands.cAttachHangers2Wall).FullName);
         cAttachHangers2Wall.ToolTip = Localization.GetString("menuItemAttachHangers2WallToolTip");
         cAttachHangers2Wall.LongDescription = Localization.GetString("menuItemAttachHangers2WallLong");
         menuDropDown.Items.Add(cAttachHangers2Wall);
         menuDropDown.Items.Add(new Separator());


         Command cReplaceIfcConfiguration = new Command(typeof(cReplaceIfcConfiguration).FullName, Localization.GetString("menuItemReplaceIfcConfiguration"), assemblyLocation, typeof(cReplaceIfcConfiguration).FullName);
         menuDropDown.Items.Add(cReplaceIfcConfiguration);

         Command cReplaceIfcDucts = new Command(typeof(cReplaceIfcDucts).FullName, Localization.GetString("menuItemReplaceIfcDucts"), assemblyLocation, typeof(cReplaceIfcDucts).FullName);
         menuDropDown.Items.Add(cReplaceIfcDucts);

         Command cReplaceIfcPipes = new Command(typeof(cReplaceIfcPipes).FullName, Localization.GetString("menuItemReplaceIfcPipes"), assemblyLocation, typeof(cReplaceIfcPipes).FullName);
         menuDropDown.Items.Add(cReplaceIfcPipes);

         menuDropDown.Items.Add(new Separator());

         Command cCreateAssembly = new Command(typeof(cCreateAssembly).FullName, Localization.GetString("menuItemCreateAssembly"), assemblyLocation, typeof(cCreateAssembly).FullName);
         menuDropDown.Items.Add(cCreateAssembly);
         menuDropDown.Items.Add(new Separator());
      }



      // Help, About and the optional update item close the list and are the only items built with
      // an icon.
      menuDropDown.Items.Add(new Command(typeof(cEHelp).FullName, Localization.GetString("menuItemEHelp"), assemblyLocation, typeof(cEHelp).FullName, Resources.icon_16x16_Help));

      menuDropDown.Items.Add(new Command(typeof(cAbout).FullName, Localization.GetString("menuItemAbout"), assemblyLocation, typeof(cAbout).FullName, Resources.icon_16x16_about1));

      if (shouldIconHaveUpdateSignAdded)
      {
         // Added last, and only when the startup-time check reported an update; its label comes
         // from VersionCheck using the package's component count and display name.
         menuDropDown.Items.Add(new Command(typeof(commandUpdate).FullName, VersionCheck.GetUpdateFunctionName(CurrentPackage.Package.Components.Count, CurrentPackage.Package.DisplayName), assemblyLocation, typeof(commandUpdate).FullName, Resources.RecommendedUpdate));
      }



      // Places the finished panel on the ribbon, passing the RibbonTabName values from both the
      // package and the component parameters.
      MenuCreator.Create(application, menuPanel, CurrentPackage.Package.Parameters.GetValue("RibbonTabName"),
           CurrentComponent.Component.Parameters.GetValue("RibbonTabName"));


      //Åpner nettside ved Contextual help (Help i menyen)
      try
      {
         // Reads menuDropDown.CreatedButton, so it stays after MenuCreator.Create; one help object
         // built from cEHelp.GetHelpURL is set on the drop-down and on each of its items.
         ContextualHelp contextHelp = new ContextualHelp(ContextualHelpType.Url, cEHelp.GetHelpURL());
         menuDropDown.CreatedButton.SetContextualHelp(contextHelp);

         // Each item is cast to PushButton; any exception here ends the loop and is swallowed, so
         // the menu still loads but later items get no contextual help.
         foreach (PushButton item in menuDropDown.CreatedButton.GetItems())
         {
            item.SetContextualHelp(contextHelp);
         }
      }
      catch { }
   }
}
}
