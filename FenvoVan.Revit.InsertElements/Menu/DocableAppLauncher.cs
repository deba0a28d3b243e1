/*
 * Builds a dockable-menu description of the add-in's commands for an IDocableMenuCreator caller.
 * It reuses the ribbon's command class names, label keys and tooltip keys, so both menus show the
 * same texts and launch the same classes. CreateDocableAplicationMenus creates each item and
 * collects them into titled groups in a fixed order: insert, family browser, virtual group, the
 * group gated by Core.Core.ShowPrivozaMenues, then help. It returns the menu without placing it
 * anywhere. Unlike the ribbon it sets no culture or language, runs no version check and has no
 * update item.
 */
using System;
using System.Text;
using Autodesk.Revit.UI;
using System.Reflection;
using FenvoVan.Revit.InsertElements.Commands;
using Ac.Mui;
using FenvoVan.Revit.InsertElements.Core;
using FenvoVan.Revit.InsertElements.Properties;
using Ac.AppApi.Controllers.Interfaces;
using Ac.AppApi.Models.Menu;

namespace FenvoVan.Revit.InsertElements.Menu
{
   /// <summary>
   /// Deriving from MarshalByRefObject lets a caller in another AppDomain use the instance through
   /// a proxy instead of a copy.
   /// </summary>
   [Serializable]
   public class DocableAppLauncher : System.MarshalByRefObject, IDocableMenuCreator
   {
      /// <summary>
      /// Each call builds a new DocableMenu; labels come from Localization.GetString in whatever
      /// language is current, since this method does not set one.
      /// </summary>
      public DocableMenu CreateDocableAplicationMenus(UIApplication uiApp)
      {
         string assemblyLocation = Assembly.GetExecutingAssembly().Location; //Should only be a *.dll, not a *.addin.
         DocableMenu menu = new DocableMenu();

         // Items take the same arguments as the ribbon commands: the command type's full name as
         // id and class name, assemblyLocation and a label key. Creating an item does not add it;
         // only the group calls below do.
         DockableMenuItem cInsertElements = new DockableMenuItem(typeof(cInsertElements).FullName, Localization.GetString("menuItemInsertElements"), assemblyLocation, typeof(cInsertElements).FullName);
         cInsertElements.ToolTip = Localization.GetString("menuItemInsertElementsToolTip");

         DockableMenuItem cFamilyBrowser = new DockableMenuItem(typeof(cFamilyBrowser).FullName, Localization.GetString("menuItemFamilyBrowser"), assemblyLocation, typeof(cFamilyBrowser).FullName);
         cFamilyBrowser.ToolTip = Localization.GetString("menuItemFamilyBrowserTooltip");

         DockableMenuItem cInsertAnyAsHiddenGroup = new DockableMenuItem(typeof(cInsertAnyAsHiddenGroup).FullName, Localization.GetString("menuItemInsertAnyAsHiddenGroup"), assemblyLocation, typeof(cInsertAnyAsHiddenGroup).FullName);
         cInsertAnyAsHiddenGroup.ToolTip = Localization.GetString("menuItemInsertAnyAsHiddenGroupToolTip");

         DockableMenuItem cInsertVirtualGroupOnWall = new DockableMenuItem(typeof(cInsertVirtualGroupOnWall).FullName, Localization.GetString("menuInsertVirtualGroupOnWall"), assemblyLocation, typeof(cInsertVirtualGroupOnWall).FullName);
         cInsertVirtualGroupOnWall.ToolTip = Localization.GetString("menuInsertVirtualGroupOnWallToolTip");

         DockableMenuItem cManageHiddenGroup = new DockableMenuItem(typeof(cManageHiddenGroup).FullName, Localization.GetString("menuItemManageHiddenGroup"), assemblyLocation, typeof(cManageHiddenGroup).FullName);
         cManageHiddenGroup.ToolTip = Localization.GetString("menuItemManageHiddenGroupToolTip");

         DockableMenuItem cSelectHiddenGroupElSameGroup = new DockableMenuItem(typeof(cSelectHiddenGroupElSameGroup).FullName, Localization.GetString("menuItemSelectHiddenGroupElSameGroup"), assemblyLocation, typeof(cSelectHiddenGroupElSameGroup).FullName);
         cSelectHiddenGroupElSameGroup.ToolTip = Localization.GetString("menuItemSelectHiddenGroupElSameGroupToolTip");

         DockableMenuItem cUpdateAllVirtualGroups = new DockableMenuItem(typeof(cUpdateAllVirtualGroups).FullName, Localization.GetString("menuItemUpdateAllVirtualGroups"), assemblyLocation, typeof(cUpdateAllVirtualGroups).FullName);
         cUpdateAllVirtualGroups.ToolTip = Localization.GetString("menuItemUpdateAllVirtualGroupsToolTip");

         DockableMenuItem cInsertGravityPoints = new DockableMenuItem(typeof(cInsertGravityPoints).FullName, Localization.GetString("menuItemInsertGravityPoints"), assemblyLocation, typeof(cInsertGravityPoints).FullName);
         cInsertGravityPoints.ToolTip = Localization.GetString("menuItemInsertGravityPointsToolTip");

         DockableMenuItem cInsertOneGravityPoint = new DockableMenuItem(typeof(cInsertOneGravityPoint).FullName, Localization.GetString("menuItemInsertOneGravityPoint"), assemblyLocation, typeof(cInsertOneGravityPoint).FullName);
         cInsertOneGravityPoint.ToolTip = Localization.GetString("menuItemInsertOneGravityPointToolTip");


         // Groups differ from the ribbon blocks: both gravity-point commands sit with Insert
         // Elements here rather than in a block of their own. Group titles pass a key with an
         // English text as the second argument.
         DocableMenuGroup dmgInsertElements = new DocableMenuGroup();
         dmgInsertElements.Definition.Text = Localization.GetString("labelInsertElements", "Insert Elements");
         dmgInsertElements.MenuItems.Add(cInsertElements);
         dmgInsertElements.MenuItems.Add(cInsertGravityPoints);
         dmgInsertElements.MenuItems.Add(cInsertOneGravityPoint);
         menu.MenuGroups.Add(dmgInsertElements);

         DocableMenuGroup dmgFamilyBrowser = new DocableMenuGroup();
         // The family browser group reuses its item's label key as its title.
         dmgFamilyBrowser.Definition.Text = Localization.GetString("menuItemFamilyBrowser");
         dmgFamilyBrowser.MenuItems.Add(cFamilyBrowser);
         menu.MenuGroups.Add(dmgFamilyBrowser);

         // Holds the five virtual-group commands in the same order as on the ribbon.
         DocableMenuGroup dmgVirtualGroup = new DocableMenuGroup();
         dmgVirtualGroup.Definition.Text = Localization.GetString("labelVirtualGroup", "Virtual Group");
         dmgVirtualGroup.MenuItems.Add(cInsertAnyAsHiddenGroup);
         dmgVirtualGroup.MenuItems.Add(cInsertVirtualGroupOnWall);
         dmgVirtualGroup.MenuItems.Add(cManageHiddenGroup);
         dmgVirtualGroup.MenuItems.Add(cSelectHiddenGroupElSameGroup);
         dmgVirtualGroup.MenuItems.Add(cUpdateAllVirtualGroups);
         menu.MenuGroups.Add(dmgVirtualGroup);

         // The hanger command leads the Privoza group, as it leads the Privoza section on the ribbon.
         if (Core.Core.ShowPrivozaMenues)
         {
            // These items are created only inside the flag check, so with the flag off neither the
            // items nor their group exist.
            DockableMenuItem cAttachHangers2Wall = new DockableMenuItem(typeof(cAttachHangers2Wall).FullName, Localization.GetString("menuItemAttachHangers2Wall"), assemblyLocation, typeof(cAttachHangers2Wall).FullName);
            cAttachHangers2Wall.ToolTip = Localization.GetString("menuItemAttachHangers2WallToolTip");
            // As on the ribbon, only the hanger item gets a long description, and the Ifc and
            // assembly items get no tooltip.
            cAttachHangers2Wall.LongDescription = Localization.GetString("menuItemAttachHangers2WallLong");

            DockableMenuItem cReplaceIfcConfiguration = new DockableMenuItem(typeof(cReplaceIfcConfiguration).FullName, Localization.GetString("menuItemReplaceIfcConfiguration"), assemblyLocation, typeof(cReplaceIfcConfiguration).FullName);

            DockableMenuItem cReplaceIfcDucts = new DockableMenuItem(typeof(cReplaceIfcDucts).FullName, Localization.GetString("menuItemReplaceIfcDucts"), assemblyLocation, typeof(cReplaceIfcDucts).FullName);

            DockableMenuItem cReplaceIfcPipes = new DockableMenuItem(typeof(cReplaceIfcPipes).FullName, Localization.GetString("menuItemReplaceIfcPipes"), assemblyLocation, typeof(cReplaceIfcPipes).FullName);

            DockableMenuItem cCreateAssembly = new DockableMenuItem(typeof(cCreateAssembly).FullName, Localization.GetString("menuItemCreateAssembly"), assemblyLocation, typeof(cCreateAssembly).FullName);

            DocableMenuGroup dmgPrivozaMenues = new DocableMenuGroup();
            // The title key is labelReplaceIfcMep even though the group also holds the hanger and
            // assembly commands.
            dmgPrivozaMenues.Definition.Text = Localization.GetString("labelReplaceIfcMep", "Privoza Menu");
            dmgPrivozaMenues.MenuItems.Add(cAttachHangers2Wall);
            dmgPrivozaMenues.MenuItems.Add(cReplaceIfcConfiguration);
            dmgPrivozaMenues.MenuItems.Add(cReplaceIfcDucts);
            dmgPrivozaMenues.MenuItems.Add(cReplaceIfcPipes);
            dmgPrivozaMenues.MenuItems.Add(cCreateAssembly);

            menu.MenuGroups.Add(dmgPrivozaMenues);
         }




         // Help and About are the only items here built with an icon, using the same resources the
         // ribbon uses for them.
         DockableMenuItem cEHelp = new DockableMenuItem(typeof(cEHelp).FullName, Localization.GetString("menuItemEHelp"), assemblyLocation, typeof(cEHelp).FullName, Resources.icon_16x16_Help);

         DockableMenuItem cAbout = new DockableMenuItem(typeof(cAbout).FullName, Localization.GetString("menuItemAbout"), assemblyLocation, typeof(cAbout).FullName, Resources.icon_16x16_about1);

         // The Help group comes last, with Help and About.
         DocableMenuGroup dmgHelp = new DocableMenuGroup();
         dmgHelp.Definition.Text = Localization.GetString("labelHelp", "Help");
         dmgHelp.MenuItems.Add(cEHelp);
         dmgHelp.MenuItems.Add(cAbout);
         menu.MenuGroups.Add(dmgHelp);

         // The menu holds four groups when the flag is off and five when it is on.
         return menu;
      }
   }
}
