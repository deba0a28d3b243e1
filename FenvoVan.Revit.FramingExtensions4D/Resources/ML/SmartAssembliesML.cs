using Ac.Mui;

namespace FenvoVan.Revit.FramingExtensions4D.Resources.ML
{
    /// <summary>
    /// The texts of the smart assemblies, from this part's string resources.
    /// </summary>
    public static class SmartAssembliesML
    {
        public static string GetString(string key)
        {
            return Localization.GetString(key);
        }
    }

    /// <summary>
    /// The keys of the smart assemblies' texts.
    /// </summary>
    public static class SmartAssemblies
    {
        public const string warnSettingAssemblyViewNameFailed = "SmartAssemblies.warnSettingAssemblyViewNameFailed";
    }
}
