/*
 * Holds the theme resources: one common set shared by all themes, plus a light and a dark set
 * keyed by theme type, all created in the constructor.
 */
using System.Collections.Generic;


namespace FenvoVan.Wpf.Styles
{
    internal class AvailableThemeResources
    {
        public IThemeResources CommonResources { get; set; }
        /// <summary>
        /// Initialized inline so the dictionary exists before the constructor body adds the two
        /// themes.
        /// </summary>
        public Dictionary<ThemeType, IThemeResources> ThemesResources { get; set; } = new Dictionary<ThemeType, IThemeResources>();


        public AvailableThemeResources()
        {
            CommonResources = new CommonTheme();
            ThemesResources.Add(ThemeType.Light, new LightTheme());
            ThemesResources.Add(ThemeType.Dark, new DarkTheme());
        }
    }
}
