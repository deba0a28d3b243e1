/*
 * Resolves, and partly creates, the folders that hold framing, shop drawing, dimensioning and
 * selection filter configurations. It also lets the user pick a repository location through a
 * dialog. GetPathToCommonToolFolderNotChanging yields a fixed per-user tool folder.
 * GetFramingToolsMainToolFolder builds on it, either directly in truss mode or through a stored
 * path setting that is seeded with the fixed folder when empty. Every configuration subfolder
 * getter goes through GetPathToCommonToolFolder, so they all share that choice.
 */
using System;
using System.IO;
using Ac.Mui;
using FenvoVan.CommonControls.UI.RepositoriesUI.RepositoryPath.View;
using FenvoVan.CommonControls.UI.RepositoriesUI.RepositoryPath.ViewModel;
using FenvoVan.Common.DTO;
using FenvoVan.CommonControls.Services;
using FenvoVan.Utilities;

namespace FenvoVan.Revit.FramingExtensions4D.Classes.Utils
{
    public static class ConfigurationRepositoryPathUtils
    {
        public static bool CreateDefaultConfigurationFilesLocationUserSettingsPathXml(string configDirectoryPath = null)
        {
            // With no directory passed, it falls back to the app-domain value, or an empty string
            // when the key is absent.
            configDirectoryPath = configDirectoryPath ??
                                  AppDomainUtils.ConfigAppDomain.GetValue("PelreLiaRevitBidExtentionsE56.SpecialFolderForUserSpecificFiles", "");
            var personalPath = GetPathToCommonToolFolderNotChanging();

            // Shows no dialog; it loads the dock settings provider for the repository and reports
            // true only when at least one configuration entry was loaded.
            return new ConfigurePathsShower().SetRepositoryDirectory(configDirectoryPath).SetInitialPersonalPath(personalPath).CreateDockSettingsProvider().Load().Configs.Count > 0;
        }

        public static bool ConfigurePath(string formTitle, string formSubtitle = null, string configDirectoryPath = null)
        {
            configDirectoryPath = configDirectoryPath ??
                                  AppDomainUtils.ConfigAppDomain.GetValue("PelreLiaRevitBidExtentionsE56.SpecialFolderForUserSpecificFiles", "");
            var personalPath = GetPathToCommonToolFolderNotChanging();

            // A null subtitle is replaced by the localized label.
            var result =new ConfigurePathsShower().SetTitle(formTitle).SetMainOuterGroupBoxHeader(formSubtitle ?? Localization.GetString("labelSelectWhereToStoreFramingConfigFiles"))
                .SetRepositoryDirectory(configDirectoryPath).SetInitialPersonalPath(personalPath)
                .ShowDialog();
                    
            // Only a confirmed dialog updates settings, and the active location is re-read from
            // the controller for the same directory.
            if(result)
            {
                var savePath = ConfigurePathsController.Create().SetDirectoryPath(configDirectoryPath).GetActiveLocation();
                // If that location does not exist, the window settings key is left unchanged, yet
                // true is still returned.
                if(InputOutputUtilities.DirectoryExists(savePath))
                {
                    // For example, active location C:\Repo gives C:\Repo\Tool Settings; that
                    // folder is not created here.
                    var windowSettingPath = Path.Combine(savePath, "Tool Settings");
                     AppDomainUtils.ConfigAppDomain.SetValue("PelreLiaRevitBidExtentionsE56.SpecialFolderForUserSpecificFiles.Window", windowSettingPath);
                }
            }
            return result;
        }

        public static string GetPathToCommonToolFolderNotChanging()
        {
            string pathToDirectoryWhereToSaveSettings;
            // Both branches end in the same existence check, so a returned path names an existing
            // folder; CreateDirectory exceptions propagate to the caller.
            if (GLOBAL_PARAMETERS.IsTruss)
            {
                pathToDirectoryWhereToSaveSettings = AppDomainUtils.ApplicationData.GetApplicationDataAndToolFolder();
            }
            else
            {
                // Finds the tool-name folder inside the roaming application data folder, then the
                // common settings folder inside that.
                var pathToAce56Folder = AppDomainUtils.ApplicationData.GetFolderNameInFolder(AppDomainUtils.ApplicationData.GetToolNameFolderName(),
                                        Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData));

                pathToDirectoryWhereToSaveSettings = AppDomainUtils.ApplicationData.GetFolderNameInFolder(GLOBAL_STATE.CommonSettingFolderName, pathToAce56Folder);


            }

            if (!Directory.Exists(pathToDirectoryWhereToSaveSettings))
            {
                Directory.CreateDirectory(pathToDirectoryWhereToSaveSettings);
            }
            return pathToDirectoryWhereToSaveSettings;
        }

        /// <summary>
        /// The ConfigurationRepository file may not be initialized because it was set
        /// using the ConfigurationRepository, in which case, the path will be null
        /// </summary>
        public static string GetFramingToolsMainToolFolder()
        {
            // In truss mode the stored path setting is ignored, and the CLT or smart documentation
            // variant appends its sub-product folder name.
            if (GLOBAL_PARAMETERS.IsTruss)
            {
                var pathTruss = GetPathToCommonToolFolderNotChanging();
                if (AppDomainUtils.ConfigAppDomain.IsWoodFramingCltOrSmartDocumentation())
                {
                    pathTruss = Path.Combine(pathTruss, AppDomainUtils.ConfigAppDomain.GetValue("ApplicationData_SubProductE56CLT", ""));
                }

                return pathTruss;
            }

            var pathConfig = FramingConfigurationPathConfigUtils.GetPathSettingsOld();
            var pathToStorePathSetting = pathConfig.GetPath();
            // A missing stored path is seeded with the fixed folder and persisted, so later calls
            // read it back instead.
            if (pathToStorePathSetting == null)
            {
                pathToStorePathSetting = GetPathToCommonToolFolderNotChanging();
                FramingConfigurationPathConfigUtils.SetPath(pathConfig, pathToStorePathSetting);
            }

            // For this variant the result is replaced by GetPathSettings plus the sub-product
            // name; an empty config value makes Path.Combine return the base unchanged.
            if (AppDomainUtils.ConfigAppDomain.IsWoodFramingCltOrSmartDocumentation())
            {
                pathToStorePathSetting = FramingConfigurationPathConfigUtils.GetPathSettings();
                pathToStorePathSetting = Path.Combine(pathToStorePathSetting, AppDomainUtils.ConfigAppDomain.GetValue("ApplicationData_SubProductE56CLT", ""));

            }
            return pathToStorePathSetting;
        }
        
        public static string GetPathToFramingConfigurations()
        {
            // For example, common folder X gives X\Framing Configurations\ followed by the prefix;
            // nothing is created.
            return Path.Combine(GetPathToFramingConfigurationsMainFolder(), GLOBAL_PARAMETERS.CONF_PREFIX);
        }

        private static string GetPathToFramingConfigurationsMainFolder()
        {
            return Path.Combine(GetPathToCommonToolFolder(), "Framing Configurations");
        }


        public static string GetPathToShopDrawingConfigurationsMainFolder()
        {
            // The "Shop Drawing Configurations" segment appears twice, giving a nested folder of
            // the same name.
            return Path.Combine(GetPathToCommonToolFolder(), "Shop Drawing Configurations", "Shop Drawing Configurations", GLOBAL_PARAMETERS.CONF_PREFIX);
        }

        public static string GetPathToFrameDimensioningConfigurationsMainFolder()
        {
            return Path.Combine(GetPathToCommonToolFolder(), "Shop Drawing Configurations", "Dimensioning Configurations", GLOBAL_PARAMETERS.CONF_PREFIX);
        }

        public static string GetOrCreatePathToSelectionFiltersConfigurations()
        {
            string directory = Path.Combine(GetPathToCommonToolFolder(), "Selection Filters Configurations");

            // Unlike the other getters, this one creates the folder, and any failure yields an
            // empty string rather than an exception.
            try
            {
                Directory.CreateDirectory(directory);
            }
            catch (Exception)
            {
                directory = string.Empty;
            }

            return directory;
        }

        public static string GetPathToCommonToolFolder()
        {
            return GetFramingToolsMainToolFolder();
        }

        public static void DeleteDefaultFramingConfigurationsFolder()
        {
            // Recursively deletes the fixed folder, not the possibly relocated one from
            // GetPathToCommonToolFolder; every error, including a missing folder, is swallowed.
            try { Directory.Delete(GetPathToCommonToolFolderNotChanging(), true); }
            catch { }
        }
    }
}
