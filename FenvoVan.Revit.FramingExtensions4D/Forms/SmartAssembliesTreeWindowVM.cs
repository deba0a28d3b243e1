/*
 * Builds the view model for a settings tree window and keeps the pictures on its tabs in step with
 * a shared SmartAssembliesSettingsVM. The constructor stores the settings object, hooks
 * SettingsChangeed to several of its change events, and then creates the tree nodes, each holding
 * one or more tab providers. On every hooked change, SettingsChangeed visits each tab of each node
 * and uses reflection to call that tab's RefreshTabImages method, if it has one, with the current
 * settings. Each provider rebuilds an image file name by appending short suffixes for the settings
 * it depicts. Exceptions during a refresh are caught and dropped, which leaves the previous image
 * in place.
 */
using System.Text;
using System.Windows;
using System.ComponentModel;

using FenvoVan.Revit.FramingExtensions4D.Forms.SmartAssemblies.DimensioningConfig;
using FenvoVan.Revit.FramingDimensioning.BusinessLogic.Model.Rule.Global.Measure;
using FenvoVan.Revit.FramingDimensioning.BusinessLogic.Model.Enumerations;
using FenvoVan.Revit.FramingExtensions4D.Forms.SmartAssemblies.Priority;
using FenvoVan.CommonControls.UI.TreeConfiguration.Classes;
using Prism.Events;
using Autodesk.Revit.DB;
using FenvoVan.CommonControls.UI.TreeConfiguration.Classes.Interfaces;
using FenvoVan.Wpf.Extensions.ObservableCollections;

namespace FenvoVan.Revit.FramingExtensions4D.Forms
{
    /// <summary>
    /// Plain holder for a node's caption, image, preview image and tag. Its properties raise no
    /// change notification, so values changed after a view has bound to them are not pushed to that
    /// view.
    /// </summary>
    public class TreeNodeInfoVM
    {
        private string _displayName = "";
        private string _resourceImage = "";
        private string _previewResourceImage = "";
        public string PreviewResourceImage
        {
            get
            {
                return _previewResourceImage;
            }
            set
            {
                _previewResourceImage = value;
            }
        }
        public bool IsVisible
        {
            get
            {
                return _isVisible;
            }
            set
            {
                _isVisible = value;
            }
        }

        /// <summary>
        /// Nodes start visible unless a caller clears this.
        /// </summary>
        private bool _isVisible = true;

        public string DisplayName
        {
            get
            {
                return _displayName;
            }
            set
            {
                _displayName = value;
            }
        }

        public string ResourceImage
        {
            get
            {
                return _resourceImage;
            }
            set
            {
                _resourceImage = value;
            }
        }

        /// <summary>
        /// Public field rather than a property. The constructor overwrites its empty default.
        /// </summary>
        public string TAG = "";
        public TreeNodeInfoVM(string name, string imageResource, string tag,
            string previewImageResource)
        {
            _displayName = name;
            _resourceImage = imageResource;
            _previewResourceImage = previewImageResource;
            TAG = tag;
        }
    }

    /// <summary>
    /// The base is constructed with the same settings object. This subclass adds the node layout
    /// and keeps the tab images in step with the settings.
    /// </summary>
    public class SmartAssembliesTreeWindowVM : FenvoVan.CommonControls.UI.TreeConfiguration.Classes.TreeWindowVM
    {
        public Document ProjectDocument { get; set; }


        public SmartAssemblies.DimensioningConfig.SmartAssembliesSettingsVM SAS
        {
            get
            {
                return _sas;
            }
            // The setter only swaps the reference. Handlers attached in the constructor stay on
            // the earlier instance, while SettingsChangeed passes whatever SAS holds when it runs.
            set
            {
                _sas = value;
            }
        }

        private SmartAssemblies.DimensioningConfig.SmartAssembliesSettingsVM _sas = new SmartAssemblies.DimensioningConfig.SmartAssembliesSettingsVM();

        /// <summary>
        /// Subscriptions are attached before InitTreeNodes. Change events raised before the tree exists
        /// loop over an empty TreeNodes and do nothing.
        /// </summary>
        public SmartAssembliesTreeWindowVM(FenvoVan.Revit.FramingExtensions4D.Forms.SmartAssemblies.DimensioningConfig.SmartAssembliesSettingsVM sas, IEventAggregator eventAggregator = null) : base(sas)
        {
            // The aggregator is stored on the settings object before any handler is attached. It
            // stays null when the caller omits it.
            sas._eventAggregator = eventAggregator;
            _sas = sas;
            _sas.PropertyChanged += SettingsChangeed;
            // If MainElementPriorities or its Priorities is null, the member access throws. The
            // empty catch then lets construction go on without this one subscription.
            try
            {
                _sas.MainElementPriorities.Priorities.ItemPropertyChanged += SettingsChangeed;
            }
            catch
            {

            }
            // VisibilityMainElement is wired to its own SettingsChangeed, not to this view model's
            // handler, so this line by itself triggers no tab image refresh.
            _sas.VisibilityMainElement.PropertyChanged += _sas.VisibilityMainElement.SettingsChangeed;
            _sas.MainElementSplitOnEquality.PropertyChanged += SettingsChangeed;
            // Only the priority items present at this moment are hooked. Items added to Priority
            // later are not subscribed by this line.
            _sas.DimesnionPrioritys.Priority.ForEach(x => { x.PropertyChanged += SettingsChangeed; });
            _sas.DimesnionPrioritys.NotePositioningSettings.PropertyChanged += SettingsChangeed;
            // Runs last, so the first refresh inside it already sees the settings object fully
            // wired.
            InitTreeNodes();
        }

        /// <summary>
        /// Creates a separate provider instance for every tab. Each refresh therefore updates the
        /// images of that one tab object only.
        /// </summary>
        private void InitTreeNodes()
        {
            var commonDimensioningTab = new CommonDimensioningInViewTabProvider();
            var dimensioningRulesTab = new DimensioningRulesTabProvider();
            var nonStandardCutsTab = new NonStandartCutsTabProvider();
            var standardCutsTab = new StandartCutsTabProvider();
            var openingsTab = new OpeningsTabProvider();
            var slitOnEqualityTab = new MeSlitOnEqualityTabProvider();
            var smartDimensioningTab = new SmartDimensioningTabProvider();
            // The main geometry node groups six tabs under one tree entry. The third constructor
            // argument is the node's tag string.
            var mainGeometryNode = new TreeViewNodeProvider("Main Element Geometry", new ObservableCollectionEx<ITreeViewTabProvider>() { commonDimensioningTab, dimensioningRulesTab, nonStandardCutsTab, standardCutsTab, openingsTab, slitOnEqualityTab }, "MainElementGeometry") { ImageResourceName = "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\SM\\Tree\\MainGeometry.png" };
            var smartDimensionsNode = new TreeViewNodeProvider("Smart Dimensions", new ObservableCollectionEx<ITreeViewTabProvider>() { smartDimensioningTab }, "SmartDimensions") { ImageResourceName = "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\SM\\Tree\\SmartDimensions.png" };
            TreeNodes.Add(mainGeometryNode);
            TreeNodes.Add(smartDimensionsNode);
            var dimensionPriorityTab = new DimensionPriorityTabProvider();
            var dimensionPriorityNode = new TreeViewNodeProvider("Dimensioning Priority & Notes", new ObservableCollectionEx<ITreeViewTabProvider>() { dimensionPriorityTab }, "DimPriority") { ImageResourceName = "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\SM\\Tree\\DimensioningPriority.png" };
            TreeNodes.Add(dimensionPriorityNode);


            var notePositioningTab = new NotePositioningTabProvider();
            var notePositioningNode = new TreeViewNodeProvider("Note Positioning", new ObservableCollectionEx<ITreeViewTabProvider>() { notePositioningTab }, "DimPriority") { ImageResourceName = "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\SM\\Tree\\NotePositioning.png" };
            TreeNodes.Add(notePositioningNode);

            // Paints every tab once from the initial settings. Passing null is harmless because
            // SettingsChangeed reads neither sender nor e.
            SettingsChangeed(null, null);
        }

        /// <summary>
        /// Handler shared by all hooked events. It recomputes every tab's images from SAS rather
        /// than working out which setting changed, so one property change refreshes all tabs.
        /// </summary>
        public void SettingsChangeed(object sender, PropertyChangedEventArgs e)
        {
            try
            {
                foreach (var TabNode in TreeNodes)
                {
                    foreach (var Tab in TabNode.TabsProvider)
                    {
                        try
                        {
                            // The method is looked up by name on the tab's runtime type. When a
                            // tab type has no public RefreshTabImages, GetMethod returns null and
                            // the ?. skips it. Failures from the lookup or from the invoked method
                            // are caught per tab, so the remaining tabs still refresh.
                            Tab.GetType().GetMethod("RefreshTabImages")?.Invoke(Tab, new object[] { SAS });
                        }
                        catch
                        {

                        }
                    }
                }
            }
            catch
            {

            }
        }
    }

    /// <summary>
    /// Unlike the other providers, its refresh replaces the outer (side) image and leaves the inner
    /// image as the constructor set it.
    /// </summary>
    public class DimensionPriorityTabProvider :
        FenvoVan.CommonControls.UI.TreeConfiguration.Classes.TreeViewTabProviderBase
    {
        public DimensionPriorityTabProvider()
        {
            TAG = "DimensioningPriority";
            DisplayName = "Dimensioning Priority and Notes";
            TabOutterImage = "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\SM\\TabSide\\DimensionPrioritySide.png";
            TabInnerImage = "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\SM\\Tabs\\DimensioningPriority.png";
        }
        public void RefreshTabImages(SmartAssemblies.DimensioningConfig.SmartAssembliesSettingsVM settings)
        {
            try
            {
                // Base name for the side image. One suffix is appended for the selected priority
                // item.
                string rs = "DimensionPrioritySide";
                // The inner try keeps a failed lookup from skipping the assignment below. The
                // outer image then falls back to the plain "DimensionPrioritySide" name.
                try
                {
                    // Find returns the first item whose IsSelected is true. When several are
                    // selected, the later ones are ignored.
                    var o = settings.DimesnionPrioritys.Priority.Find(x => x.IsSelected);
                    // With no item selected, rs stays at the base name and the default side image
                    // is used.
                    if (o != null)
                    {
                        switch (o.Item)
                        {
                            // None and RAFTER_BIRD_MOUTH add no suffix, and neither does any value
                            // without a case here. Example: a selected STANDART_CUT gives
                            // "DimensionPrioritySideSC.png", while RAFTER_BIRD_MOUTH gives
                            // "DimensionPrioritySide.png".
                            case DimensionableItemType.None:
                                break;
                            case DimensionableItemType.HORIZONTAL_SIDE_PROFILE:
                                rs += "HE";
                                break;
                            case DimensionableItemType.OUTSIDE_OFF:
                                rs += "OO";
                                break;
                            case DimensionableItemType.HORIZONTAL_HIP:
                                rs += "HH";
                                break;
                            case DimensionableItemType.TRIMMER_DEDUCT:
                                rs += "TD";
                                break;
                            case DimensionableItemType.RAFTER_BIRD_MOUTH:
                                break;
                            case DimensionableItemType.STANDART_CUT:
                                rs += "SC";
                                break;
                            case DimensionableItemType.NONSTANDART_CUT:
                                rs += "NC";
                                break;
                            // Maps to the same "HE" suffix as HORIZONTAL_SIDE_PROFILE, so both
                            // show one picture.
                            case DimensionableItemType.RAFTER_BIRD_MOUTH_VERTICAL_SIDE:
                                rs += "HE";
                                break;
                            case DimensionableItemType.PENETRATION_CORNER:
                                rs += "PC";
                                break;
                            case DimensionableItemType.WINDOW_SILL_BOUNDS:
                                rs += "WS";
                                break;
                            case DimensionableItemType.RAFTER_BIRD_MOUTH_HORIZONTAL_SIDE:
                                rs += "RB";
                                break;
                        }
                    }
                }
                catch
                {
                }
                TabOutterImage = "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\SM\\TabSide\\" + rs + ".png";
            }
            catch
            {

            }
        }
    }
    public class NotePositioningTabProvider :
     FenvoVan.CommonControls.UI.TreeConfiguration.Classes.TreeViewTabProviderBase
    {
        public NotePositioningTabProvider()
        {
            TAG = "NotesPositioning";
            DisplayName = "Note Positioning";
            TabOutterImage = "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\SM\\TabSide\\NotePositioningSide.png";
        }
        /// <summary>
        /// Builds the inner image name from the note settings. Suffix order is fixed as T, B, L, R,
        /// then C.
        /// </summary>
        public void RefreshTabImages(SmartAssemblies.DimensioningConfig.SmartAssembliesSettingsVM settings)
        {
            try
            {
                string rs = "NotePositioning";

                // The four underline flags count only while PutNoteUnderlines is true. Example:
                // underlines on with top and right set, plus JoinDimensionCorners, gives
                // "NotePositioningTRC.png". With underlines off and corners joined, the name is
                // "NotePositioningC.png".
                if (settings.DimesnionPrioritys.NotePositioningSettings.PutNoteUnderlines)
                {
                    if (settings.DimesnionPrioritys.NotePositioningSettings.NoteUnderlineTop)
                    {
                        rs += "T";
                    }
                    if (settings.DimesnionPrioritys.NotePositioningSettings.NoteUnderlineBottom)
                    {
                        rs += "B";
                    }
                    if (settings.DimesnionPrioritys.NotePositioningSettings.NoteUnderlineLeft)
                    {
                        rs += "L";
                    }
                    if (settings.DimesnionPrioritys.NotePositioningSettings.NoteUnderlineRight)
                    {
                        rs += "R";
                    }
                }
                if (settings.DimesnionPrioritys.NotePositioningSettings.JoinDimensionCorners)
                {
                    rs += "C";
                }
                rs += ".png";
                // The inner image is given as a path relative to the Tabs folder, not as a pack
                // URI like the side images.
                TabInnerImage = "..\\Resources\\Images\\SM\\Tabs\\" + rs;
            }
            catch
            {

            }

        }

    }

    public class OpeningsSettings
    {
        string CurrentNode = "Main";
        string CurrentTab = "InView";
    }

    public class CommonDimensioningInViewTabProvider :
        FenvoVan.CommonControls.UI.TreeConfiguration.Classes.TreeViewTabProviderBase
    {
        public CommonDimensioningInViewTabProvider()
        {
            TAG = "CommonDimensioningInView";
            DisplayName = "Common Dimensioning in View";
            TabOutterImage = "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\SM\\TabSide\\CommonDimensioningSide.png";
        }

        /// <summary>
        /// One letter is appended for each of Front, Side and Back that returns true, always in
        /// that order. Example: Front and Back only gives "CommonDimensioningFB.png"; none of them
        /// gives "CommonDimensioning.png".
        /// </summary>
        public void RefreshTabImages(SmartAssemblies.DimensioningConfig.SmartAssembliesSettingsVM settings)
        {
            try
            {
                string rs = "CommonDimensioning";
                if (settings.MainElementPriorities.Front())
                {
                    rs += "F";
                }
                if (settings.MainElementPriorities.Side())
                {
                    rs += "S";
                }
                if (settings.MainElementPriorities.Back())
                {
                    rs += "B";
                }
                rs += ".png";

                TabInnerImage = "..\\Resources\\Images\\SM\\Tabs\\" + rs;
            }
            catch
            {

            }
        }
    }

    public class DimensioningRulesTabProvider :
        FenvoVan.CommonControls.UI.TreeConfiguration.Classes.TreeViewTabProviderBase
    {
        public DimensioningRulesTabProvider()
        {
            TAG = "DimensioningRules";
            DisplayName = "Dimensioning Rules";
            TabOutterImage = "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\SM\\TabSide\\DimensioningRulesSide.png";
        }

        public void RefreshTabImages(SmartAssemblies.DimensioningConfig.SmartAssembliesSettingsVM settings)
        {
            try
            {
                string rs = "DimensioningRules";

                // Only ToLocations and NearSide add a suffix. Any other rule leaves
                // "DimensioningRules.png".
                if (settings.PositioningRule == DimensionPositioningRules.ToLocations)
                {
                    rs += "TL";
                }
                if (settings.PositioningRule == DimensionPositioningRules.NearSide)
                {
                    rs += "NS";
                }

                rs += ".png";

                TabInnerImage = "..\\Resources\\Images\\SM\\Tabs\\" + rs;
            }
            catch
            {

            }
        }
    }

    public class NonStandartCutsTabProvider :
        FenvoVan.CommonControls.UI.TreeConfiguration.Classes.TreeViewTabProviderBase
    {
        public NonStandartCutsTabProvider()
        {
            TAG = "NonStandartCuts";
            DisplayName = "NonStandardCuts";
            TabOutterImage = "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\SM\\TabSide\\NonStandartCutsSide.png";
        }

        public void RefreshTabImages(SmartAssemblies.DimensioningConfig.SmartAssembliesSettingsVM settings)
        {
            try
            {
                // The positioning rule suffix comes first, then "J" when non-standard cuts are
                // joined. Example: NearSide with joining gives "NonStandartCutsNSJ.png".
                string rs = "NonStandartCuts";

                if (settings.PositioningRule == DimensionPositioningRules.ToLocations)
                {
                    rs += "TL";
                }
                else if (settings.PositioningRule == DimensionPositioningRules.NearSide)
                {
                    rs += "NS";
                }
                if (settings.JoinNonStandartCuts)
                {
                    rs += "J";
                }
                rs += ".png";
                TabInnerImage = "..\\Resources\\Images\\SM\\Tabs\\" + rs;
            }
            catch
            {

            }
        }
    }

    public class StandartCutsTabProvider :
        FenvoVan.CommonControls.UI.TreeConfiguration.Classes.TreeViewTabProviderBase
    {
        public StandartCutsTabProvider()
        {
            TAG = "StandartCuts";
            DisplayName = "StandardCuts";
            TabOutterImage = "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\SM\\TabSide\\StandartCutsSide.png";
        }

        public void RefreshTabImages(SmartAssemblies.DimensioningConfig.SmartAssembliesSettingsVM settings)
        {
            try
            {
                string rs = "StandartCuts";

                if (settings.PositioningRule == DimensionPositioningRules.ToLocations)
                {
                    rs += "TL";
                }
                else if (settings.PositioningRule == DimensionPositioningRules.NearSide)
                {
                    rs += "NS";
                }
                // JoinStandartAndNonStandartCuts takes precedence, and only when it is false can
                // JoinStandartCuts add "J". Example: ToLocations with both flags true gives
                // "StandartCutsTLJALL.png", not "...TLJ".
                if (settings.JoinStandartAndNonStandartCuts)
                {
                    rs += "JALL";
                }
                else if (settings.JoinStandartCuts)
                {
                    rs += "J";
                }
                rs += ".png";

                TabInnerImage = "..\\Resources\\Images\\SM\\Tabs\\" + rs;
            }
            catch
            {

            }
        }
    }


    public class OpeningsTabProvider :
        FenvoVan.CommonControls.UI.TreeConfiguration.Classes.TreeViewTabProviderBase
    {
        public OpeningsTabProvider()
        {
            TAG = "Openings";
            DisplayName = "Openings";
            TabOutterImage = "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\SM\\TabSide\\OpeningsSide.png";
        }

        public void RefreshTabImages(SmartAssemblies.DimensioningConfig.SmartAssembliesSettingsVM settings)
        {
            try
            {
                // The suffixes are the rule, an optional "J", then exactly one of "DO" or "DC", so
                // every name ends in one of the two.
                string rs = "Openings";

                if (settings.PositioningRule == DimensionPositioningRules.ToLocations)
                {
                    rs += "TL";
                }
                else if (settings.PositioningRule == DimensionPositioningRules.NearSide)
                {
                    rs += "NS";
                }
                if (settings.JoinOpeningsInOneLine)
                {
                    rs += "J";
                }
                // The test is strictly greater than 4. Example: a value of 5 appends "DO", while 4
                // or less appends "DC". With NearSide and no joining, 4 gives "OpeningsNSDC.png".
                if (settings.CutIsOpeningIfBiggerThen > 4)
                {
                    rs += "DO";
                }
                else
                {
                    rs += "DC";
                }
                rs += ".png";
                TabInnerImage = "..\\Resources\\Images\\SM\\Tabs\\" + rs;
            }
            catch
            {

            }
        }
    }
    public class MeSlitOnEqualityTabProvider :
      FenvoVan.CommonControls.UI.TreeConfiguration.Classes.TreeViewTabProviderBase
    {
        public MeSlitOnEqualityTabProvider()
        {
            TAG = "MESlitOnEquality";
            DisplayName = "Split Dimensions on Equality";
            TabOutterImage = "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\SM\\TabSide\\JointDimensionsSide.png";
        }

        public void RefreshTabImages(SmartAssemblies.DimensioningConfig.SmartAssembliesSettingsVM settings)
        {
            try
            {
                // The name has one suffix only: "J" when SplitDimensionsOnEquality is set, else
                // none, so exactly two images are possible.
                string rs = "JointDimensions";

                if (settings.MainElementSplitOnEquality.SplitDimensionsOnEquality)
                {
                    rs += "J";
                }

                rs += ".png";

                TabInnerImage = "..\\Resources\\Images\\SM\\Tabs\\" + rs;
            }
            catch
            {

            }
        }
    }
    public class SmartDimensioningTabProvider :
    FenvoVan.CommonControls.UI.TreeConfiguration.Classes.TreeViewTabProviderBase
    {
        public SmartDimensioningTabProvider()
        {
            TAG = "SmartDimensioningTabTemplate";
            // The caption comes from a localization lookup by key rather than from a literal.
            DisplayName = Ac.Mui.Localization.GetString("globalCaptionSmartDimensions");
            TabOutterImage = "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\SM\\TabSide\\SmartDimensionsSide.png";
            TabInnerImage = "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\SM\\Tabs\\SmartDimensionsBottom.png";
        }

        /// <summary>
        /// Empty body, so the refresh loop finds and calls it but both images keep the values set
        /// in the constructor.
        /// </summary>
        public void RefreshTabImages(SmartAssemblies.DimensioningConfig.SmartAssembliesSettingsVM settings)
        {

        }
    }
}
