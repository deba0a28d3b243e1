/*
 * Stores and reads named settings in the current AppDomain's data table, so they act as
 * process-wide state shared by callers such as ApplicationData's path builders. Every typed getter
 * and setter delegates to GetValue and SetValue, which wrap AppDomain.GetData and SetData and
 * return a default when a key is absent. InitAppDomain writes the product and subproduct keys that
 * the product-kind checks read. Before it runs, those checks compare against "" and return false.
 * The rest are independent get/set pairs, each keyed by its own string.
 */
using System;

namespace FenvoVan.Utilities.AppDomainUtils
{
    /// <summary>
    /// Process-wide settings stored as AppDomain data, so every add-in loaded into the same domain
    /// sees the same values.
    /// </summary>
    public class ConfigAppDomain
    {
        /// <summary>
        /// These key names are public static fields, not constants, so assigning a new name at
        /// runtime moves every later read and write to the new key. Values stored under the old
        /// name stay behind.
        /// </summary>
        public static string DesiredLanguageDomainKey = "SmartDockDesiredLanguage";

        /// <summary>
        /// No method in this class writes either SmartDock key, so the getters below return their
        /// defaults until the keys are set.
        /// </summary>
        public static string SmartDockVendorPanelNameDomainKey = "SmartDockVendorPanelName";
        public static string SmartDockVendorDomainKey = "SmartDockVendorDomainValue";

        /// <summary>
        /// Reads the "…LibraryPathFull" key, which differs from the "…LibraryPath" key that
        /// SetComponentLibaryPath writes, so setting one leaves the other unchanged.
        /// </summary>
        public static string GetComponentLibaryPathToMetricOrImperial()
        {
            return GetValue("PelreLiaRevitBidExtentionsE56.LibraryPathFull", "");
        }

        public static void SetComponentLibaryPath(string path)
        {
            try
            {
                SetValue("PelreLiaRevitBidExtentionsE56.LibraryPath", path);
            }
            catch { }
        }
        public static string GetComponentLibaryPath()
        {
            return GetValue("PelreLiaRevitBidExtentionsE56.LibraryPath", "");
        }
        /// <summary>
        /// The "FenvoVan.Domain" key is separate from the "PelreLia…" library key, so the two paths
        /// can hold different values at the same time.
        /// </summary>
        public static void SetComponentLibaryPathDomain(string path)
        {
            try
            {
                SetValue("FenvoVan.Domain.LibraryPath", path);
            }
            catch { }
        }
        public static string GetComponentLibaryPathDomain()
        {
            try
            {
                return GetValue("FenvoVan.Domain.LibraryPath", "");
            }
            catch { }
            return "";
        }
        /// <summary>
        /// No setter in this class writes this key, so the getter returns "" until the key is set.
        /// </summary>
        public static string GetComponentDataFolderPathDomain()
        {
            try
            {
                return GetValue("Ac.Domain.DataFolderPath", "");
            }
            catch { }
            return "";
        }
        /// <summary>
        /// Every value is stored as a string, and errors are swallowed.
        /// </summary>
        public static void SetValue(string code, string value)
        {
            try
            {
                AppDomain.CurrentDomain.SetData(code, value);
            }
            catch
            {
            }
        }
        /// <summary>
        /// Returns the default only when the key is missing. A key set to "" returns "", not the
        /// default.
        /// </summary>
        public static string GetValue(string code, string defaultValue)
        {
            try
            {
                object value = AppDomain.CurrentDomain.GetData(code);
                // Any stored object is turned into text with ToString, so a non-string value
                // stored under the same key still reads back as a string. For example, an int 5
                // reads back as "5".
                if (value != null)
                {
                    return value.ToString();
                }
                return defaultValue;
            }
            catch { }
            return defaultValue;
        }
        /// <summary>
        /// The match is exact and case-sensitive, so "documentation" does not count. Either the
        /// main subproduct key or the CLT key holding "DOCUMENTATION" is enough.
        /// </summary>
        public static bool IsSmartDocumentation()
        {
            if (ConfigAppDomain.GetValue("ApplicationData_SubProductE56", "") == "DOCUMENTATION")
            {
                return true;
            }
            if (ConfigAppDomain.GetValue("ApplicationData_SubProductE56CLT", "") == "DOCUMENTATION")
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Checks only the main subproduct key. The CLT key is consulted only by
        /// IsSmartDocumentation.
        /// </summary>
        public static bool IsWoodFramingClt()
        {
            // "OAK" is treated the same as "CLT". A missing key reads as "" and matches neither
            // value.
            if (ConfigAppDomain.GetValue("ApplicationData_SubProductE56", "") == "CLT" ||
                ConfigAppDomain.GetValue("ApplicationData_SubProductE56", "") == "OAK")
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// ApplicationData.GetFileName uses this to switch to the StaticFolder subproduct. The
        /// documentation check runs only when the wood-framing check returns false.
        /// </summary>
        public static bool IsWoodFramingCltOrSmartDocumentation()
        {
            if (IsWoodFramingClt())
            {
                return true;
            }
            if (IsSmartDocumentation())
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Also clears the active function and hides the progress cancel button. Any failure stops
        /// the remaining steps without notice.
        /// </summary>
        public static void InitAppDomain(string LocalizationLanguage, string ApplicationData_ProductE56, string ApplicationData_SubProductE56, string HelpURL)
        {
            try
            {
                // SetValue catches its own errors, so the catch below is reached through
                // HideCancelButton. In that case the four keys are already stored, but
                // ActiveFunction keeps its earlier value.
                SetValue("PelreLiaRevitBidExtentionsE56.LocalizationLanguage", LocalizationLanguage);
                SetValue("PelreLiaRevitBidExtentionsE56.HelpURL", HelpURL);
                SetValue("ApplicationData_ProductE56", ApplicationData_ProductE56);
                SetValue("ApplicationData_SubProductE56", ApplicationData_SubProductE56);
                ProgressBar.Progress.HideCancelButton();
                SetValue("PelreLiaRevitBidExtentionsE56.ActiveFunction", "");
            }
            catch (Exception)
            {

            }
        }
        public static void InitAppDomain(string LocalizationLanguage, string ApplicationData_ProductE56, string ApplicationData_SubProductE56, string HelpURL, string ComponentDisplayName)
        {
            // The base overload never rethrows, so the display name is stored even when the base
            // initialisation failed partway.
            InitAppDomain(LocalizationLanguage, ApplicationData_ProductE56, ApplicationData_SubProductE56, HelpURL);
            SetComponentDisplayName(ComponentDisplayName);
        }
        public static void SetComponentDisplayName(string ComponentDisplayName)
        {
            SetValue("PelreLiaRevitBidExtentionsE56.ComponentDisplayName", ComponentDisplayName);
        }
        public static void SetComponentName(string componentName)
        {
            SetValue("PelreLiaRevitBidExtentionsE56.ComponentName", componentName);
        }
        public static string GetComponentDisplayName()
        {
            return GetValue("PelreLiaRevitBidExtentionsE56.ComponentDisplayName", "");
        }
        public static void SetActiveFunction(string value)
        {
            SetValue("PelreLiaRevitBidExtentionsE56.ActiveFunction", value);
        }
        public static string GetActiveFunction()
        {
            return GetValue("PelreLiaRevitBidExtentionsE56.ActiveFunction", "");
        }
        public static string GetComponentName()
        {
            // Unlike the other getters, this one falls back to a non-empty name when the component
            // name was never set.
            return GetValue("PelreLiaRevitBidExtentionsE56.ComponentName", "tools4revit");
        }
        public static void SetDisplayVersion(string displayVersion)
        {
            SetValue("PelreLiaRevitBidExtentionsE56.DisplayVersion", displayVersion);
        }
        public static string GetDisplayVersion()
        {
            return GetValue("PelreLiaRevitBidExtentionsE56.DisplayVersion", "");
        }
        public static void SetComponentProgramDataForlder(string programDataForlder)
        {
            SetValue("PelreLiaRevitBidExtentionsE56.ProgramDataForlder", programDataForlder);
        }
        public static string GetComponentProgramDataForlder()
        {
            return GetValue("PelreLiaRevitBidExtentionsE56.ProgramDataForlder", "");
        }
        public static void ShowHelp()
        {
            try
            {
                string url = GetHelpUrl("");

                // GetValue with a non-null default never returns null, so an empty URL still
                // reaches OpenLink.
                if (url != null)
                {
                    WebUtils.HttpLinkLauncher.OpenLink(url);
                }
            }
            catch (Exception)
            {

            }
        }
        /// <summary>
        /// Callers can choose the fallback. ShowHelp passes "", so an unset URL comes back as ""
        /// rather than null.
        /// </summary>
        public static string GetHelpUrl(string defaultValue = "")
        {
            return GetValue("PelreLiaRevitBidExtentionsE56.HelpURL", defaultValue);
        }
        public static void SetComponentLibraryUnitType(string unitType)
        {
            try
            {
                // The unit type uses its own "Ac.RevitTRME" key, independent of the library path
                // keys above.
                SetValue("Ac.RevitTRME.Extentions.LibraryUnitType", unitType);
            }
            catch { }
        }
        public static string GetComponentLibraryUnitType()
        {
            try
            {
                return GetValue("Ac.RevitTRME.Extentions.LibraryUnitType", "");
            }
            catch { }
            return ""; 
        }
        public static string GetHelpAdress(Ac.Products.Component component)
        {
            try
            {
                // Any failure gives an empty string.
                var appGuidParameter = component.Parameters.Find(x => x.Key == "AppGuid");
                if (appGuidParameter != null && !string.IsNullOrWhiteSpace(appGuidParameter.Value))
                {
                    // Help URLs are stored per app under the key "<AppGuid>HelpUrl".
                    string result = GetValue(appGuidParameter.Value + "HelpUrl", "");
                    if (!string.IsNullOrWhiteSpace(result))
                    {
                        return result;
                    }
                }
            }
            catch { }
            return string.Empty;
        }

        public static void SetDesiredLanguage(string twoLetterIsoLanguage)
        {
            // Blank input is stored as "en", so the stored value is never empty.
            if (string.IsNullOrWhiteSpace(twoLetterIsoLanguage)) { twoLetterIsoLanguage = "en"; }
            SetValue(DesiredLanguageDomainKey, twoLetterIsoLanguage);
        }
        /// <summary>
        /// The default applies only while the key is unset. After SetDesiredLanguage has run, the
        /// stored value is a non-blank code, so the default is no longer used.
        /// </summary>
        public static string GetDesiredLanguage(string defaultValue = "en")
        {
            return GetValue(DesiredLanguageDomainKey, defaultValue);
        }
        public static string GetDockVendorDomainValue(string defaultValue)
        {
            return GetValue(SmartDockVendorDomainKey, defaultValue);
        }
        /// <summary>
        /// Falls back to a fixed panel title while the panel-name key is unset.
        /// </summary>
        public static string GetPanelNameBySmartDock()
        {
            return GetValue(SmartDockVendorPanelNameDomainKey, "TOOLS 4 BIM");
        }
    }
}
