/*
 * Configures the tab for point-based details, forwarding the four delegates to
 * MouseMoveChangeImageTabBase and setting a tag and a localized image; it also declares a native
 * gdi32 binding.
 */
using FenvoVan.Revit.FramingExtensions4D.Classes.Utils;
using FenvoVan.Wpf.Extensions.EventsHandlers.WeakAction;
using System.Runtime.InteropServices;

namespace FenvoVan.Revit.FramingExtensions4D.Forms.SmartDetails.VM.Tabs
{
    public class PointBasedTabProvider : MouseMoveChangeImageTabBase
    {
        /// <summary>
        /// Win32 DeleteObject releases a GDI object handle, such as an HBITMAP, and returns false
        /// if the handle is invalid or still selected into a device context.
        /// </summary>
        [DllImport("gdi32.dll")]
        public static extern bool DeleteObject(System.IntPtr hObject);

        public PointBasedTabProvider(WeakAction<FenvoVan.CommonControls.UI.TreeConfiguration.Classes.TreeViewTabProviderWithAddRemove> addTabAction, 
            WeakAction<FenvoVan.CommonControls.UI.TreeConfiguration.Classes.TreeViewTabProviderWithAddRemove> removeTabAction, 
            WeakFunc<bool> canAddTab, 
            WeakFunc<bool> canRemoveTab) : 
            base(addTabAction, removeTabAction, canAddTab, canRemoveTab)
        {
            TAG = "PointBased";
            TabInnerImage = $"pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\SmartDetails\\Resources\\Images\\Tabs\\{LocalizedFileNameProvider.GetLocalizedFileName("PointTopBottomFacesTree_Tab1_2D_X.png")}";
        }
    }
}
