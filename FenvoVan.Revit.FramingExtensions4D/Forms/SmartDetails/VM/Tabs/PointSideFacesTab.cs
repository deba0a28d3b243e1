/*
 * Same pattern as the end faces tab, differing only in the TAG text and the image file name.
 */
using FenvoVan.CommonControls.UI.TreeConfiguration.Classes;
using FenvoVan.Revit.FramingExtensions4D.Classes.Utils;
using FenvoVan.Wpf.Extensions.EventsHandlers.WeakAction;
using System;
using System.Runtime.InteropServices;

namespace FenvoVan.Revit.FramingExtensions4D.Forms.SmartDetails.VM.Tabs
{
    public class PointSideFacesTab : MouseMoveChangeImageTabBase
    {
        /// <summary>
        /// Win32 GDI import that releases a GDI object handle, returning false when that fails.
        /// </summary>
        [DllImport("gdi32.dll")]
        public static extern bool DeleteObject(IntPtr hObject);

        public PointSideFacesTab(
            WeakAction<TreeViewTabProviderWithAddRemove> addTabAction,
            WeakAction<TreeViewTabProviderWithAddRemove> removeTabAction,
            WeakFunc<bool> canAddTab,
            WeakFunc<bool> canRemoveTab)
            : base(addTabAction, removeTabAction, canAddTab, canRemoveTab)
        {
            TAG = "PointSideFacesTab";
            // The image path resolves within this assembly's resources; GetLocalizedFileName
            // decides the final file name from the given PNG name, so the URI ends in whatever it
            // returns.
            TabInnerImage = $"pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component" +
            $"\\Forms\\SmartDetails\\Resources\\Images\\Tabs\\" +
            $"{LocalizedFileNameProvider.GetLocalizedFileName("PointSideFacesTree_Tab1_2D_X.png")}";
        }

    }
}
