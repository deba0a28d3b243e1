/*
 * Configures the end-faces tab of line-based details by passing the four add/remove delegates
 * straight to MouseMoveChangeImageTabBase and setting only a tag and an image.
 */
using FenvoVan.Revit.FramingExtensions4D.Classes.Utils;
using FenvoVan.Wpf.Extensions.EventsHandlers.WeakAction;

namespace FenvoVan.Revit.FramingExtensions4D.Forms.SmartDetails.VM.Tabs
{
    public class LineEndFacesTab : MouseMoveChangeImageTabBase
    {
        public LineEndFacesTab(WeakAction<FenvoVan.CommonControls.UI.TreeConfiguration.Classes.TreeViewTabProviderWithAddRemove> addTabAction, 
            WeakAction<FenvoVan.CommonControls.UI.TreeConfiguration.Classes.TreeViewTabProviderWithAddRemove> removeTabAction, 
            WeakFunc<bool> canAddTab, 
            WeakFunc<bool> canRemoveTab) : 
            base(addTabAction, removeTabAction, canAddTab, canRemoveTab)
        {
            TAG = "LineEndFacesTab";
            // Builds a WPF pack URI into this assembly's Tabs image folder, with the file name
            // first mapped through LocalizedFileNameProvider.
            TabInnerImage = $"pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\SmartDetails\\Resources\\Images\\Tabs\\{LocalizedFileNameProvider.GetLocalizedFileName("LineBasedEndFacesTree_Tab1_2D_X.png")}";
        }
    }
}
