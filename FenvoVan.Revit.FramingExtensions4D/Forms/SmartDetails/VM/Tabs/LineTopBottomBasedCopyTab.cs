/*
 * Configures a copy of the top/bottom tab for line-based details, passing the four delegates
 * unchanged to MouseMoveChangeImageTabBase and setting a tag and an image.
 */
using FenvoVan.Revit.FramingExtensions4D.Classes.Utils;
using FenvoVan.Wpf.Extensions.EventsHandlers.WeakAction;

namespace FenvoVan.Revit.FramingExtensions4D.Forms.SmartDetails.VM.Tabs
{
    public class LineTopBottomBasedCopyTab : MouseMoveChangeImageTabBase
    {
        public LineTopBottomBasedCopyTab(WeakAction<FenvoVan.CommonControls.UI.TreeConfiguration.Classes.TreeViewTabProviderWithAddRemove> addTabAction, 
            WeakAction<FenvoVan.CommonControls.UI.TreeConfiguration.Classes.TreeViewTabProviderWithAddRemove> removeTabAction, 
            WeakFunc<bool> canAddTab, 
            WeakFunc<bool> canRemoveTab) : 
            base(addTabAction, removeTabAction, canAddTab, canRemoveTab)
        {
            // Only this tag sets the class apart from LineTopBottomBasedTab; the image below names
            // the same file that class uses.
            TAG = "LineTopBottomBasedCopyTab";
            TabInnerImage = $"pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\SmartDetails\\Resources\\Images\\Tabs\\{LocalizedFileNameProvider.GetLocalizedFileName("LineBasedTopBottomFacesTree_Tab1_2D_X.png")}";
        }
    }
}
