using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Ac.Mui
{
    /// <summary>
    /// Texts of the user interface. Each assembly keeps its texts in an embedded string resource
    /// whose name ends with ".Strings"; a lookup reads the resource of the assembly that asks, in
    /// the language set in Language.
    /// </summary>
    public static class Localization
    {
        private static readonly Dictionary<Assembly, ResourceManager> managers = new Dictionary<Assembly, ResourceManager>();

        /// <summary>Two-letter code of the language the texts are read in.</summary>
        public static string Language { get; set; } = "en";

        /// <summary>The text of the key, or the key itself when the resource has none.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetString(string key)
        {
            return Lookup(Assembly.GetCallingAssembly(), key) ?? key;
        }

        /// <summary>The text of the key, or defaultValue when the resource has none.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetString(string key, string defaultValue)
        {
            return Lookup(Assembly.GetCallingAssembly(), key) ?? defaultValue;
        }

        /// <summary>
        /// The text of the key in the assembly's resources, in the given language (null: Language).
        /// When the resource has none: the key itself with keyWhenMissing, else defaultValue; and
        /// with throwWhenMissing a KeyNotFoundException instead.
        /// </summary>
        public static string GetString(Assembly assembly, string key, string defaultValue, string language, bool keyWhenMissing, bool throwWhenMissing)
        {
            string text = Lookup(assembly, key, language);
            if (text != null)
                return text;
            if (throwWhenMissing)
                throw new KeyNotFoundException("No text for " + key + ".");
            return keyWhenMissing ? key : defaultValue;
        }

        /// <summary>
        /// Gives each control in the container, at any depth, the text that the resources of the
        /// container's assembly hold under the control's name; controls without one keep theirs.
        /// </summary>
        public static void SetControlsText(Control container)
        {
            foreach (Control control in container.Controls)
            {
                string text = Lookup(container.GetType().Assembly, control.Name);
                if (text != null)
                    control.Text = text;
                SetControlsText(control);
            }
        }

        private static string Lookup(Assembly assembly, string key, string language = null)
        {
            ResourceManager manager;
            lock (managers)
            {
                if (!managers.TryGetValue(assembly, out manager))
                {
                    string name = assembly.GetManifestResourceNames().FirstOrDefault(n => n.EndsWith(".Strings.resources"));
                    manager = name == null ? null : new ResourceManager(name.Substring(0, name.Length - ".resources".Length), assembly);
                    managers[assembly] = manager;
                }
            }
            if (manager == null || string.IsNullOrEmpty(key))
                return null;
            CultureInfo culture;
            try
            {
                culture = CultureInfo.GetCultureInfo(language ?? Language ?? "");
            }
            catch (CultureNotFoundException)
            {
                culture = CultureInfo.InvariantCulture;
            }
            string text = manager.GetString(key, culture);
            return string.IsNullOrEmpty(text) ? null : text;
        }
    }
}
