/*
 * Tab view model that takes all of its behaviour from MouseMoveChangeImageTabBase; its constructor
 * only passes the weak delegates to the base and sets the tab's TAG and inner image URI.
 */
using FenvoVan.CommonControls.UI.TreeConfiguration.Classes;
using FenvoVan.Revit.FramingExtensions4D.Classes.Utils;
using FenvoVan.Wpf.Extensions.EventsHandlers.WeakAction;
using System;
using System.Runtime.InteropServices;

namespace FenvoVan.Revit.FramingExtensions4D.Forms.SmartDetails.VM.Tabs
{
    public class PointEndFacesTab : MouseMoveChangeImageTabBase
    {
        /// <summary>
        /// Win32 GDI import that frees a GDI object handle; it returns false if the handle is
        /// invalid or still selected into a device context.
        /// </summary>
        [DllImport("gdi32.dll")]
        public static extern bool DeleteObject(IntPtr hObject);

        public PointEndFacesTab(
            WeakAction<TreeViewTabProviderWithAddRemove> addTabAction,
            WeakAction<TreeViewTabProviderWithAddRemove> removeTabAction,
            WeakFunc<bool> canAddTab,
            WeakFunc<bool> canRemoveTab)
            : base(addTabAction, removeTabAction, canAddTab, canRemoveTab)
        {
            TAG = "PointEndFacesTab";
            // Pack URI into this assembly's component resources; its last segment is whatever
            // GetLocalizedFileName returns for the PNG name.
            TabInnerImage = $"pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component" +
            $"\\Forms\\SmartDetails\\Resources\\Images\\Tabs\\" +
            $"{LocalizedFileNameProvider.GetLocalizedFileName("PointEndFacesTree_Tab1_2D_X.png")}";
        }

    }
}
