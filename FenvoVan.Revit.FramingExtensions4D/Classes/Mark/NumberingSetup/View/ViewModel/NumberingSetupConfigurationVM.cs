/*
 * Backs the numbering-setup tabs with one view model per configuration. The constructor wraps the
 * framing, connection, frame-host and parts sort sections plus the sort-and-numbering and link
 * sections, and gives each sort section a settings command. It then fills all combo boxes once and
 * subscribes so later path changes refill them. A refill reads the sort-mark configurations for
 * each section's category from the linked path and puts a None entry first. After a refill, the
 * aggregator announces whether any section found a real configuration. A settings command opens
 * the sort-mark dialog for its category and then refills only that section.
 */
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using FenvoVan.Revit.FramingExtensions4D.Classes.Mark.Numbering;
using FenvoVan.Revit.FramingExtensions4D.Classes.Mark.NumberingSetup.View;
using FenvoVan.Revit.FramingExtensions4D.Classes.Utils;
using FenvoVan.Revit.FramingExtensions4D.SortMark.BuisnessLogic;
using FenvoVan.Revit.FramingExtensions4D.SortMark.Dto;
using Prism.Events;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Data;
using FenvoVan.Revit.Extentions.Common.Controls.SortMarkClasses.MultiConfig;
using FenvoVan.Wpf.Extensions.Base;
using FenvoVan.ElementExtentions;
using FenvoVan.ElementUtils;
using FenvoVan.Common.Model;
using Ac.Mui;

namespace FenvoVan.Revit.FramingExtensions4D.Classes.Mark.NumberingSetup.View.ViewModel
{
    /// <summary>
    /// Carries no payload; the handler subscribed below refills every section.
    /// </summary>
    public class SortMarkConfigurationsPathChangedEvent : PubSubEvent
    {
    }

    /// <summary>
    /// Published after a refill when at least one section lists something besides the None entry.
    /// </summary>
    public class SortMarkConfigurationsSomeConfigurationsFoundEvent : PubSubEvent
    {
    }

    /// <summary>
    /// Published after a refill when every section holds only the None entry.
    /// </summary>
    public class SortMarkConfigurationsNoneConfigurationsFoundEvent : PubSubEvent
    {
    }

    public class NumberingSetupConfigurationVm
    {
        private NumberingSetupConfiguration _model;
        private readonly UIApplication _uiApp;
        private readonly Document _doc;
        private readonly IEventAggregator _eventAggregator;

        /// <summary>
        /// Setting Model only swaps the reference. The section view models keep the sections of the
        /// constructor's model, while later path lookups read the new model's link.
        /// </summary>
        public NumberingSetupConfiguration Model
        {
            get { return _model; }
            set
            {
                _model = value;                
            }
        }

        public SortElementsBySortMarkConfigurationVm SortStrFamings { get; set; }
        public SortElementsBySortMarkConfigurationVm SortStrConnections { get; set; }
        public SortElementsBySortMarkConfigurationVm SortFrameHosts { get; set; }
        public SortElementsBySortMarkConfigurationVm SortParts { get; set; }
        public SortAndNumberingConfigurationVm SortAndNumbering { get; set; }

        public SortMarkLinkVm LinkToSortMark { get; set; }
                
        public NumberingSetupConfigurationVm(NumberingSetupConfiguration model, UIApplication uiApp, IEventAggregator eventAggregator)
        {
            _eventAggregator = eventAggregator;
            _doc = uiApp.ActiveUIDocument.Document;
            _model = model;
            _uiApp = uiApp;
            SortStrFamings = new SortElementsBySortMarkConfigurationVm(_model.SortStrFamings);
            SortStrConnections = new SortElementsBySortMarkConfigurationVm(_model.SortStrConnections);
            SortFrameHosts = new SortElementsBySortMarkConfigurationVm(_model.SortFrameHosts);
            SortParts = new SortElementsBySortMarkConfigurationVm(_model.SortParts);
            // Only the parts section gets a header override, the frame-host parts caption.
            SortParts.GroupBoxHeaderDisplayName = FramingLocalizationUtils.GetString("globalCaptionFrameHostPartsSortMark");
            SortAndNumbering = new SortAndNumberingConfigurationVm(_model.SortAndNumbering);
            LinkToSortMark = new SortMarkLinkVm(_model.LinkToSortMark, eventAggregator);

            // Each command passes its own section and category, so after the sort-mark dialog
            // returns only that section's list is reloaded.
            SortStrFamings.SettingsCommand = new RelayCommand(o =>
            {                
                OpenSortMarkWindowAndReloadConfigs(SortStrFamings, BuiltInCategory.OST_StructuralFraming);
            });

            SortStrConnections.SettingsCommand = new RelayCommand(o =>
            {                                
                OpenSortMarkWindowAndReloadConfigs(SortStrConnections, BuiltInCategory.OST_StructConnections);                                                    
            });

            SortFrameHosts.SettingsCommand = new RelayCommand(o =>
            {                
                // The frame-host category is not fixed; it is read from GLOBAL_STATE each time the
                // command runs, as in the refill.
                OpenSortMarkWindowAndReloadConfigs(SortFrameHosts, GLOBAL_STATE.GetBuiltinCategoryOfTool());
            });

            SortParts.SettingsCommand = new RelayCommand(o =>
            {                
                OpenSortMarkWindowAndReloadConfigs(SortParts, BuiltInCategory.OST_Parts);
            });

            //manual setup, so all tabs has the same value
            SortMarkConfigurationsPathChanged();

            //subscribe the rest to event
            _eventAggregator.GetEvent<SortMarkConfigurationsPathChangedEvent>().Unsubscribe(SortMarkConfigurationsPathChanged);
            // Following the matching Unsubscribe, this leaves the handler registered exactly once
            // on this aggregator.
            _eventAggregator.GetEvent<SortMarkConfigurationsPathChangedEvent>().Subscribe(SortMarkConfigurationsPathChanged);
                                    
        }

        /// <summary>
        /// Public so it can serve as the event handler. Because every list starts with None, a
        /// count above 1 in any section means a real configuration exists. For example, counts 1,
        /// 1, 3, 1 publish the found event, while 1, 1, 1, 1 publish the none event.
        /// </summary>
        public void SortMarkConfigurationsPathChanged()
        {
            FillComboboxSource(SortStrFamings, BuiltInCategory.OST_StructuralFraming, _doc);
            FillComboboxSource(SortStrConnections, BuiltInCategory.OST_StructConnections, _doc);
            FillComboboxSource(SortFrameHosts, GLOBAL_STATE.GetBuiltinCategoryOfTool(), _doc);
            FillComboboxSource(SortParts, BuiltInCategory.OST_Parts, _doc);

            if (SortStrFamings.ComboboxSource.Count > 1 ||
                SortStrConnections.ComboboxSource.Count > 1 ||
                SortFrameHosts.ComboboxSource.Count > 1 ||
                SortParts.ComboboxSource.Count > 1)
            {
                _eventAggregator.GetEvent<SortMarkConfigurationsSomeConfigurationsFoundEvent>().Publish();
            }
            else
            {
                _eventAggregator.GetEvent<SortMarkConfigurationsNoneConfigurationsFoundEvent>().Publish();
            }
        }

        private void FillComboboxSource(SortElementsBySortMarkConfigurationVm groupOfSortMarkConfigs, BuiltInCategory bic, Document doc)
        {
            groupOfSortMarkConfigs.ComboboxSource = null;
            groupOfSortMarkConfigs.ComboboxSource = GetSortMarkConfigurationsForCategory(doc, bic);
            if (groupOfSortMarkConfigs.Items.Any())
            {
                groupOfSortMarkConfigs.Items.ForEach(x =>
                {
                    x.Item.Id = x.Item.Id;
                });                
            }

            try
            {
                // Refreshing the default view makes bound controls re-read Items against the new
                // source; any exception is ignored so a refill cannot fail at this step.
                CollectionViewSource.GetDefaultView(groupOfSortMarkConfigs.Items).Refresh();
            }
            catch { }
        }

        /// <summary>
        /// Returns a new list whose first entry is the None item with Id "-1", followed by the
        /// category's configurations sorted by name. If creating or reading the repository throws,
        /// the list holds only None.
        /// </summary>
        private ObservableCollection<DisplayModel> GetSortMarkConfigurationsForCategory(Document doc, BuiltInCategory bic)
        {
            var config = new ObservableCollection<DisplayModel>();
            
            try
            {
                var smm = new SMConfigRepository(_model.LinkToSortMark.GetPath(), Category.GetCategory(doc, bic));
                // Entries whose GUID is "-1" are dropped so none can clash with the None entry;
                // each kept entry uses its GUID as Id and its name as display text.
                config = new ObservableCollection<DisplayModel>(smm.Configurations.Select(x => new DisplayModel(x.Item.ConfigurationGUID, x.Item.ConfigurationName)).Where(x=> x.Id != "-1").OrderBy(x=> x.Name).ToList());
            }
            catch { }

            // Inserted outside the try, so None is present even when loading failed.
            config.Insert(0, new DisplayModel("-1", Localization.GetString("cNone")));

            return config;
        }

        /// <summary>
        /// The list is rebuilt after the dialog returns, so the section shows whatever is stored at
        /// the link path at that moment.
        /// </summary>
        private void OpenSortMarkWindowAndReloadConfigs(SortElementsBySortMarkConfigurationVm vm, BuiltInCategory bic)
        {
            OpenSortMarkWindowForCategory(bic);
            FillComboboxSource(vm, bic, _doc);
        }

        /// <summary>
        /// Both locals read the same link path; the second is captured by a static location hook on
        /// QrBarcodeConfiguration, which stays assigned after this method returns.
        /// </summary>
        private void OpenSortMarkWindowForCategory(BuiltInCategory bic)
        {
            var currentPath = _model.LinkToSortMark.GetPath();
            var activeConfigurationPath = _model.LinkToSortMark.GetPath();

            QrBarcodeConfiguration.AcRevitSortMarkCoreCoreGetActiveConfigurationsLocation = () =>
            {
                return activeConfigurationPath;
            };

            var cat = CategoryUtils.GetCategory(_doc, bic);

            // Marking data is prepared for the one category, with the by-config-parameter option
            // switched off.
            var dataForMarking = MarkingController.Init(new DocumentContainer(_uiApp, false)).SetAnalysisCategory(cat).SetByConfigParameterOption(false).InitializeDataForMarking(true);

            var sortRes = string.Empty;

            // The result text and updated elements are not read here; the caller's refill is the
            // only follow-up.
            MarkingController.SortNew(_uiApp, dataForMarking, ref sortRes, out var updatedElements, currentPath, activeConfigurationPath, false, false, true);
        }
    }
}
