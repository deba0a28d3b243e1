/*
 * Forwards localization work to Ac.Mui's Localization, tying string lookups to this assembly and
 * passing control-text filling straight through.
 */
using Ac.Mui;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace FenvoVan.SmartBrowser.Mui {
    public static class SmartBrowserMui {

        /// <summary>
        /// NoInlining keeps GetExecutingAssembly resolving to this assembly rather than to an
        /// inlining caller's.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static String GetString (
            String mlCode, String defaultValue = ""
        )
            => Localization.GetString(System.Reflection.Assembly.GetExecutingAssembly(), mlCode, defaultValue, null, false, false);

        public static void SetControlsText (Control container) => Localization.SetControlsText(container);

    }

}    // namespace
