/*
 * Declares a public class with no members or behavior.
 */
namespace FenvoVan.SmartBrowser.Mui {
    public class SmartBrowserMuiHack {
    }

}    // namespace
