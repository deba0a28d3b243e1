using System;
using System.Diagnostics;

namespace FenvoVan.Utilities.WebUtils
{
    /// <summary>Opens web pages in the user's browser.</summary>
    public static class HttpLinkLauncher
    {
        /// <summary>Opens the link with the program the system gives it; false when the link is blank or can't be opened.</summary>
        public static bool OpenLink(string link)
        {
            if (string.IsNullOrWhiteSpace(link))
                return false;
            try
            {
                Process.Start(new ProcessStartInfo(link) { UseShellExecute = true });
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
