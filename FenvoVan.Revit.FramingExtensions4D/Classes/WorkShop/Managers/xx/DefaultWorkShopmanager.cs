/*
 * Holds a serializable workshop manager and the column layout of the smart assemblies window.
 * Built with a Revit document, the manager loads each template configuration from that document:
 * sheet, tag, take-off, two schedule files and assembly views. It then passes itself to the
 * assembly-view repository for a refresh. Doc, Settings and ViewsConfig are excluded from XML, so
 * a manager read back through the parameterless constructor has no document until Doc is assigned.
 * The second class builds its column visibilities from global mode flags, applying truss overrides
 * last.
 */
using System.ComponentModel;
using System.Windows;
using System.Xml.Serialization;
using Ac.Mui;
using Ac.Wpf.Converters;
using FenvoVan.Common.WpfControlClasses.GroupingControl.VM;
using FenvoVan.Revit.DimensioningTaggingConfig.Settings;
using FenvoVan.Revit.FramingExtensions4D.Classes.WorkShop.VM;
using FenvoVan.Revit.FramingExtensions4D.Classes.XmlConfigurations;
using FenvoVan.Revit.FramingExtensions4D.Forms;
using FenvoVan.Revit.FramingExtensions4D.Forms.SmartAssemblies.DimensioningConfig;
using FenvoVan.Wpf.Extensions.Converters;
using Autodesk.Revit.DB;

namespace FenvoVan.Revit.FramingExtensions4D.Classes.WorkShop.Managers.xx
{
    [System.Serializable()]
    public class DefaultWorkShopmanager : WorkShopmanagerBase, IWorkShopmanager
    {
        /// <summary>
        /// The new modifier hides the base Version rather than overriding it, so code holding this
        /// object through the base type reads the base value, not "1".
        /// </summary>
        public new string Version { get; set; } = "1";
        /// <summary>
        /// Leaves every configuration field null and Doc unset; XmlSerializer needs a public
        /// parameterless constructor to create the object when reading.
        /// </summary>
        public DefaultWorkShopmanager() { }
        public DefaultWorkShopmanager(Document doc)
        {
            // Doc is assigned first because the GetConfig calls below read it through the
            // property.
            Doc = doc;
            _sheetConfig = SheetTemplateConfigItem.GetConfig(Doc);
            _tagConfig = TagTemplateConfigItem.GetConfig(Doc);
            _takeOffConfig = MaterialTakeOffTemplateConfigItem.GetConfig(Doc);
            // Both schedule configurations use the same item type and differ only by the XML file
            // name they are loaded from.
            _scheduleConfig = ScheduleTemplateConfigItem.GetConfig(Doc, "PartListTemplate.xml");
            _singleScheduleConfig = ScheduleTemplateConfigItem.GetConfig(Doc, "ScheduleTemplate.xml");
            _assemblyViewsConfig = AssemblyViewConfig.GetConfig(doc);
            // Runs last so the repository receives this manager after all six configuration fields
            // have been filled.
            AssemblyViewConfigRepository.RefreshConfigValuesAfterReadFromFile(doc, this, null, null);
        }

        private ScheduleTemplateConfigItem _singleScheduleConfig;
        public ScheduleTemplateConfigItem SingleScheduleConfig
        {
            get { return _singleScheduleConfig; }
            set { _singleScheduleConfig = value; }
        }

        private AssemblyViewConfig _assemblyViewsConfig;
        public AssemblyViewConfig AssemblyViewsConfig
        {
            get { return _assemblyViewsConfig; }
            set { _assemblyViewsConfig = value; }
        }

        /// <summary>
        /// Returns the same object as AssemblyViewsConfig under the IViewConfig interface; it is
        /// ignored by XML so that object is written only once.
        /// </summary>
        [XmlIgnore]
        public IViewConfig ViewsConfig => _assemblyViewsConfig;

        private ScheduleTemplateConfigItem _scheduleConfig;
        public override ScheduleTemplateConfigItem ScheduleConfig { get => _scheduleConfig;
            set => _scheduleConfig = value; }

        private MaterialTakeOffTemplateConfigItem _takeOffConfig;
        public override MaterialTakeOffTemplateConfigItem TakeOffConfig { get => _takeOffConfig;
            set => _takeOffConfig = value; }

        private TagTemplateConfigItem _tagConfig;
        public override TagTemplateConfigItem TagConfig { get => _tagConfig;
            set => _tagConfig = value; }

        private SheetTemplateConfigItem _sheetConfig;
        public override SheetTemplateConfigItem SheetConfig { get => _sheetConfig;
            set => _sheetConfig = value; }

        /// <summary>
        /// Always null for this manager.
        /// </summary>
        [XmlIgnore()] public SmartAssembliesSettingsVM Settings => null;
        private Document _doc;
        /// <summary>
        /// Not serialized; after deserialization it must be set before the change handler or any
        /// document-based call can use it.
        /// </summary>
        [XmlIgnore()]
        public Document Doc { get => _doc;
            set => _doc = value; }
        /// <summary>
        /// Reacts only to the seven listed ViewsConfigItem property names; changes to any other
        /// property are ignored.
        /// </summary>
        public void OnItemPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Any exception from the check is caught and discarded, including a
            // NullReferenceException when AssemblyViewsConfig or Doc is still null after
            // deserialization.
            try
            {
                if (e.PropertyName == nameof(ViewsConfigItem.AssemblieViewType) || 
                    e.PropertyName == nameof(ViewsConfigItem.ViewTemplateId) || 
                    e.PropertyName == nameof(ViewsConfigItem.CreateView) ||
                    e.PropertyName == nameof(ViewsConfigItem.LayerType) || 
                    e.PropertyName == nameof(ViewsConfigItem.ViewNumber) ||
                    e.PropertyName == nameof(ViewsConfigItem.SheetNumberPostfix) ||
                    e.PropertyName == nameof(ViewsConfigItem.SheetNumberPrefix))
                {
                    // Re-runs the uniqueness check across all view items against the current
                    // document and this manager's ConfigurationName; the returned value is not
                    // used here.
                    AssemblyViewsConfig.IsAllItemsUniquelyComparable(Doc, ConfigurationName);
                }
            }
            catch
            {
                
            }
            
        }


        /// <summary>
        /// Pairs the inherited GUID and ConfigurationName into one GuidAndName value.
        /// </summary>
        public GuidAndName GetConfigurationData()
        {
            return new GuidAndName(GUID, ConfigurationName);
        }
    }

    /// <summary>
    /// Properties without an initializer start as Visibility.Visible, the enum's zero value, while
    /// those with an initializer start Collapsed. In the non-smart branch, DimensionsVisibility is
    /// never assigned, so it stays Visible.
    /// </summary>
    public class SmartAssembliesWindowColumnVisibility
    {

        public Visibility DimensionsVisibility { get; set; }
        public Visibility ViewTypeVisibility { get; set; }
        public Visibility TagElementsVisibility { get; set; }
        public Visibility GravityPointisVisibleVisibility { get; set; }
        public Visibility UpdateViewsVisibility { get; set; }
        public Visibility ViewsAreVisibleVisibility { get; set; }
        public Visibility InsertGravityPointVisibility { get; set; }
        public Visibility LengthenSectionViewVisibility { get; set; }
        public Visibility AllignAssemblyFrontViewVisibility { get; set; }
        public Visibility LeaveAssemblyOriginAsItIsVisibility { get; set; }
        public Visibility RotateViews90Visibility { get; set; }
        public Visibility CreateDetailViewVisibility { get; set; }
        public Visibility CreateDetailViewLaterVisibility { get; set; }
        public Visibility FramingLayerVisibility { get; set; } = Visibility.Collapsed;
        public Visibility TagFirstVisibility { get; set; } = Visibility.Collapsed;
        public Visibility SmartTagsVisibility { get; set; } = Visibility.Collapsed;
        public Visibility SmartDimensionsVisibility { get; set; } = Visibility.Collapsed;
        public Visibility TagSecondVisibility { get; set; } = Visibility.Collapsed;
        public Visibility TagOtherCategoriesVisibility { get; set; } = Visibility.Collapsed;
        public Visibility LayerNumberVisibility { get; set; } = Visibility.Collapsed;
        public Visibility TagWithLeadersVisibility { get; set; } = Visibility.Collapsed;
        public Visibility TagThirdVisibility { get; set; } = Visibility.Collapsed;
        public Visibility ReverseFrontBackWallViewsVisibility { get; set; } = Visibility.Collapsed;
        public Visibility RotateViews90ColumnVisibility { get; set; } = Visibility.Collapsed;
        /// <summary>
        /// Set from the localized resource when the object is created; GetColumnVisibility replaces
        /// it only for floor or roof work.
        /// </summary>
        public string Rotate90Caption { get; set; }  = Localization.GetString("globalCaptionRotateViews");
        public Visibility NumberOfVisibleViewsVisibility { get; set; } = Visibility.Collapsed;
        public Visibility InsertGridsVisibility { get; set; } = Visibility.Collapsed;
        public Visibility TransferAnnotationsFromTemplateSheetVisibility { get; set; } = Visibility.Collapsed;


        /// <summary>
        /// Starts from the defaults, always shows the smart tags column, then branches on
        /// IsSmartAssemblies. The truss block runs after either branch, so its Collapsed values
        /// win. For example, smart mode sets TagElementsVisibility to Visible, but it ends
        /// Collapsed when IsTruss is true.
        /// </summary>
        public static SmartAssembliesWindowColumnVisibility GetColumnVisibility()
        {
            var colVis = new SmartAssembliesWindowColumnVisibility();
            colVis.SmartTagsVisibility = Visibility.Visible;

            // Non-smart mode: shows the framing layer, layer number, rotate column, visible-view
            // count and template-annotation columns, and hides most tagging and view-adjustment
            // columns.
            if (!GLOBAL_SETTINGS.IsSmartAssemblies)
            {
                colVis.RotateViews90ColumnVisibility = Visibility.Visible;
                colVis.FramingLayerVisibility = Visibility.Visible;
                colVis.TagFirstVisibility = Visibility.Collapsed;
                colVis.TagSecondVisibility = Visibility.Visible;
                // TagSecond is first made visible, then hidden again when the concrete tree node
                // is not shown, so it appears only with concrete.
                if (!TreeNodesInfoVM.IsConcreteVisible()) { colVis.TagSecondVisibility = Visibility.Collapsed; }
                colVis.TagThirdVisibility = Visibility.Collapsed;
                colVis.ViewTypeVisibility = Visibility.Collapsed;
                colVis.TagElementsVisibility = Visibility.Collapsed;
                colVis.TagOtherCategoriesVisibility = Visibility.Collapsed;
                colVis.LayerNumberVisibility = Visibility.Visible;
                colVis.UpdateViewsVisibility = Visibility.Collapsed;
                colVis.TagWithLeadersVisibility = Visibility.Collapsed;
                colVis.LengthenSectionViewVisibility = Visibility.Collapsed;
                colVis.AllignAssemblyFrontViewVisibility = Visibility.Collapsed;
                colVis.LeaveAssemblyOriginAsItIsVisibility = Visibility.Collapsed;
                // Floor or roof work only swaps the rotate caption. Other work, such as walls,
                // instead shows the reverse front/back and insert grids columns.
                if (GLOBAL_STATE.IsFloorRoof())
                {
                    colVis.Rotate90Caption = Localization.GetString("globalCaptionRotateViewsRoof");
                }
                else
                {
                    colVis.ReverseFrontBackWallViewsVisibility = Visibility.Visible;
                    colVis.InsertGridsVisibility = Visibility.Visible;
                }
                colVis.CreateDetailViewLaterVisibility = Visibility.Collapsed;
                colVis.NumberOfVisibleViewsVisibility = Visibility.Visible;
                colVis.TransferAnnotationsFromTemplateSheetVisibility = Visibility.Visible;
            }
            else
            {
                // Smart mode replaces the plain dimensions column with smart dimensions and shows
                // rotation, grids, leader tagging and element tagging.
                colVis.SmartDimensionsVisibility = Visibility.Visible;
                colVis.DimensionsVisibility = Visibility.Collapsed;
                colVis.RotateViews90Visibility = Visibility.Visible;
                colVis.RotateViews90ColumnVisibility = Visibility.Visible;
                colVis.ReverseFrontBackWallViewsVisibility = Visibility.Visible;
                colVis.InsertGridsVisibility = Visibility.Visible;
                colVis.TagWithLeadersVisibility = Visibility.Visible;
                colVis.TagOtherCategoriesVisibility = Visibility.Collapsed;
                colVis.TagFirstVisibility = Visibility.Collapsed;
                colVis.TagThirdVisibility = Visibility.Collapsed;
                colVis.TagElementsVisibility = Visibility.Visible;
                colVis.TransferAnnotationsFromTemplateSheetVisibility = Visibility.Visible;
            }

            // Trusses hide all tagging columns and the view adjustments that do not apply to them,
            // whatever the branch above set.
            if (GLOBAL_PARAMETERS.IsTruss)
            {
                colVis.TagElementsVisibility = Visibility.Collapsed;
                colVis.ViewsAreVisibleVisibility = Visibility.Collapsed;
                colVis.LengthenSectionViewVisibility = Visibility.Collapsed;
                colVis.ReverseFrontBackWallViewsVisibility = Visibility.Collapsed;
                colVis.CreateDetailViewVisibility = Visibility.Collapsed;
                colVis.TagFirstVisibility = Visibility.Collapsed;
                colVis.TagSecondVisibility = Visibility.Collapsed;
                colVis.TagWithLeadersVisibility = Visibility.Collapsed;
                colVis.TagThirdVisibility = Visibility.Collapsed;
            }

            return colVis;
        }
    }
}
