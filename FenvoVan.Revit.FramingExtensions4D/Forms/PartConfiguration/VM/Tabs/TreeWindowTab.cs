/*
 * Plain tree tab whose caption and TAG both come from the caller. It sets no images and no group
 * box caption.
 */
using FenvoVan.CommonControls.UI.TreeConfiguration.Classes;
using GongSolutions.Wpf.DragDrop.Utilities;

namespace FenvoVan.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs
{
    public class TreeWindowTab : TreeViewTabProviderBase
    {
        public TreeWindowTab(string displayName, string tag)
        {
            TAG = tag;
            DisplayName = displayName;
        }
    }
}
