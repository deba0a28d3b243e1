/*
 * Builds the tree-window view model for one numbering-setup configuration. A single
 * NumberingSetupConfigurationVm is created and given as Data to all three tabs and to the one tree
 * node, so every tab edits the same object.
 */
using Autodesk.Revit.UI;
using FenvoVan.CommonControls.UI.TreeConfiguration.Classes;
using FenvoVan.CommonControls.UI.TreeConfiguration.Classes.Interfaces;
using FenvoVan.Revit.FramingExtensions4D.Classes.Mark.Numbering;
using FenvoVan.Revit.FramingExtensions4D.Classes.Mark.NumberingSetup.View.ViewModel;
using FenvoVan.Wpf.Extensions.ObservableCollections;
using Prism.Events;

namespace FenvoVan.Revit.FramingExtensions4D.Classes.Mark.NumberingSetup.View
{
    public class NumberingSetupTreeWindowVm : TreeWindowVM
    {
        public NumberingSetupConfigurationVm SAS { get; set; }
        
        public NumberingSetupTreeWindowVm(NumberingSetupConfiguration sas, UIApplication uiApp) : base(sas)
        {                     
            // Each window model gets its own new EventAggregator, so events raised inside one
            // configuration's view models never reach another configuration.
            SAS = new NumberingSetupConfigurationVm(sas, uiApp, new EventAggregator());            
            InitTabs();
        }
                
        private void InitTabs()
        {
            var generalTab = new NumberingSetupConfigurationTab(){Data = SAS};
            var frameHostTab = new NumberingSetupFrameHostConfigurationTab(){Data = SAS};
            var partsTab = new NumberingSetupPartsConfigurationTab(){Data = SAS};

            string displayName = "Numbering Setup";

            // The collection order sets the tab order: frame host, then parts, then general,
            // although the general tab is created first.
            var tabs = new ObservableCollectionEx<ITreeViewTabProvider> { frameHostTab, partsTab, generalTab };

            var propertyGroup = new TreeViewNodeProvider(displayName, tabs, "NumberingSetup") { Data = SAS };

            TreeNodes.Add(propertyGroup);
        }
    }
}
