/*
 * Builds the per-node description (caption, tree icon URI, preview-image key and visibility flag)
 * of a framing settings tree, with one TreeNodeInfoVM per node, and varies it by frame host type
 * and configuration type. Static factories each start from a fresh instance and then overwrite
 * properties. Several of them chain: GetVerticalSidingInfo runs on top of GetSidingInfo, which
 * runs on top of GetLogInfo, and GetBattenInfo also runs on top of GetSidingInfo, so later
 * assignments win. The collection SetTo pushes the finished descriptions onto the real tree tabs.
 * GetPreviewImage and SetTabNames derive preview keys and provider captions from Ct and Ft.
 * GLOBAL_STATE and GLOBAL_SETTINGS.OPEN_ALL_TREE are read at construction and when visibility is
 * applied, so results depend on their values at call time.
 */
using FenvoVan.BimCore.Classes;
using FenvoVan.Revit.FramingExtensions4D.Classes.DataClasses;
using FenvoVan.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig;
using FenvoVan.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.Config;
using FenvoVan.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.ViewModel;
using FenvoVan.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.ViewModel.Noggings;
using FenvoVan.Revit.FramingExtensions4D.Classes.Mark;
using FenvoVan.Revit.FramingExtensions4D.Classes.Utils;
using FenvoVan.Revit.FramingExtensions4D.Forms.RP;
using FenvoVan.Wpf.Extensions.ObservableCollections;
using Autodesk.Revit.DB.Structure;
using System.Linq;

namespace FenvoVan.Revit.FramingExtensions4D.Forms
{
    /// <summary>
    /// Holds one mutable TreeNodeInfoVM per settings tab plus the frame host type (Ft) and
    /// configuration type (Ct) they were built for. Nodes are exposed through settable properties,
    /// so another instance's nodes can be swapped in wholesale by SetTo.
    /// </summary>
    public class TreeNodesInfoVM
    {
        /// <summary>
        /// Runs the parameterless constructor first, so all field initializers and the global-state
        /// captions are in place before the frame-specific nodes are swapped in. Floor and roof
        /// nodes come from a separately built instance whose node references are copied into this
        /// one. The steel and nogging image tweaks below then edit those copied nodes.
        /// </summary>
        public TreeNodesInfoVM(FrameHostType ft, StructuralMaterialType mt = StructuralMaterialType.Wood)
        : this()
        {
            // Ft is recorded before the switch, but the floor and roof branches overwrite it
            // through SetTo with the factory's own Ft.
            Ft = ft;
            // WallFrame keeps the nodes created by the field initializers. Any value other than
            // RoofFrame or WallFrame falls through to the floor layout, so an unlisted host type
            // still gets a fully populated tree.
            switch (ft)
            {
                case FrameHostType.WallFrame:
                    break;
                case FrameHostType.RoofFrame:
                    // GetRoofInfo builds a separate instance with the parameterless constructor,
                    // so this does not recurse back into this constructor. SetTo then copies that
                    // instance's nodes, Ct and Ft into this one.
                    GetRoofInfo().SetTo(this);
                    break;
                case FrameHostType.FloorFrame:
                default:
                    GetFloorInfo().SetTo(this);
                    break;
            }
            // For steel the two nogging nodes switch to the bridging icon and preview key. Both
            // nodes are given the same TAG, "Nogging".
            if (mt == StructuralMaterialType.Steel)
            {
                _nogging.ResourceImage = "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Bridging.png";
                _nogging.TAG = "Nogging";
                _nogging.PreviewResourceImage = "Bridging";

                _nogging2.ResourceImage = "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Bridging.png";
                _nogging2.TAG = "Nogging";
            }

            // Runs for every material and every host type, so it replaces any prefixed key that
            // GetFloorInfo or GetRoofInfo put on Nogging2. For a floor frame, for example,
            // "FloorBridging" becomes "Bridging" again.
            _nogging2.PreviewResourceImage = "Bridging";

            // Runs after the steel block, so on floor and roof frames the steel bridging icon is
            // replaced again. Only the TAG and preview changes survive.
            if (ft != FrameHostType.WallFrame)
            {
                var ftstr = ft.ToString();
                // The folder name comes from the enum name. RoofFrame gives
                // "...\Tree\RoofFrame\Noging.png", and an unlisted host type that fell through to
                // the floor layout still uses its own enum name here.
                _nogging.ResourceImage = "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + ftstr + "\\Noging.png";
                _nogging2.ResourceImage = "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + ftstr + "\\ContinuousNoging.png";
            }
        }

        /// <summary>
        /// Starts as FloorFrame. The factories and the ft constructor assign it explicitly.
        /// </summary>
        FrameHostType _ft = FrameHostType.FloorFrame;
        /// <summary>
        /// Left at the enum's default until a factory or SetTo assigns it. GetPreviewImage and
        /// GetTabName both branch on it, so a caller building its own instance should set Ct before
        /// using them.
        /// </summary>
        ConfigurationType ct;

        public FrameHostType Ft { get => _ft; set => _ft = value; }
        public ConfigurationType Ct { get => ct; set => ct = value; }

        #region TAB Keys
        /// <summary>
        /// Every node below is created by a field initializer, so captions are looked up through
        /// FramingLocalizationUtils once per instance at construction time. The factories then
        /// overwrite icons, captions and visibility on these instances.
        /// </summary>
        TreeNodeInfoVM _commonSettings = new TreeNodeInfoVM(FenvoVan.Revit.FramingExtensions4D.Classes.Utils.FramingLocalizationUtils.GetString("globalCaptionCommonSettings"), "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Common_Settings.png", "CommonSettings", "WallFrame");
        public TreeNodeInfoVM CommonSettings { get => _commonSettings; set => _commonSettings = value; }

        /// <summary>
        /// The literal caption here never survives construction, because the parameterless
        /// constructor always replaces it with a caption built from global state.
        /// </summary>
        TreeNodeInfoVM _wallFraming = new TreeNodeInfoVM("Wall Framing", "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Common_Settings.png", "WallFraming", "OpeningFrame");
        public TreeNodeInfoVM WallFraming { get => _wallFraming; set => _wallFraming = value; }

        TreeNodeInfoVM _windowFraming = new TreeNodeInfoVM(FenvoVan.Revit.FramingExtensions4D.Classes.Utils.FramingLocalizationUtils.GetString("globalCaptionWindowFraming"), "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Window_Framing.png", "WindowFraming", "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Window_Framing.png");
        public TreeNodeInfoVM WindowFraming { get => _windowFraming; set => _windowFraming = value; }

        TreeNodeInfoVM _doorFraming = new TreeNodeInfoVM(FenvoVan.Revit.FramingExtensions4D.Classes.Utils.FramingLocalizationUtils.GetString("globalCaptionDoorFraming"), "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Door_Framing.png", "DoorFraming", "DoorFraming");
        public TreeNodeInfoVM DoorFraming { get => _doorFraming; set => _doorFraming = value; }

        TreeNodeInfoVM _openingFraming = new TreeNodeInfoVM(FenvoVan.Revit.FramingExtensions4D.Classes.Utils.FramingLocalizationUtils.GetString("globalCaptionOpeningFraming"), "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Opening_Framing.png", "OpeningFraming", "OpeningFrame");
        public TreeNodeInfoVM OpeningFraming { get => _openingFraming; set => _openingFraming = value; }

        TreeNodeInfoVM _lConnection = new TreeNodeInfoVM(FenvoVan.Revit.FramingExtensions4D.Classes.Utils.FramingLocalizationUtils.GetString("globalCaptionLConnection"), "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\L_Connections.png", "LConnection", "OpeningFrame");
        public TreeNodeInfoVM LConnection { get => _lConnection; set => _lConnection = value; }

        TreeNodeInfoVM _tConnection = new TreeNodeInfoVM(FenvoVan.Revit.FramingExtensions4D.Classes.Utils.FramingLocalizationUtils.GetString("globalCaptionTConnection"), "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\T_Connections.png", "TConnection", "OpeningFrame");
        public TreeNodeInfoVM TConnection { get => _tConnection; set => _tConnection = value; }


        TreeNodeInfoVM _fConnection = new TreeNodeInfoVM(FenvoVan.Revit.FramingExtensions4D.Classes.Utils.FramingLocalizationUtils.GetString("globalCaptionFreeEndConnection"), "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Free_End_Connection.png", "FConnection", "OpeningFrame");
        public TreeNodeInfoVM FConnection { get => _fConnection; set => _fConnection = value; }


        TreeNodeInfoVM _vConnection = new TreeNodeInfoVM(FenvoVan.Revit.FramingExtensions4D.Classes.Utils.FramingLocalizationUtils.GetString("globalCaptionVConnectionTree"), "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\V_Connections.png", "VConnection", "OpeningFrame");
        public TreeNodeInfoVM VConnection { get => _vConnection; set => _vConnection = value; }


        TreeNodeInfoVM _ridge = new TreeNodeInfoVM(FenvoVan.Revit.FramingExtensions4D.Classes.Utils.FramingLocalizationUtils.GetString("globalCaptionRidgeStud"), "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Ridge.png", "Ridge", "OpeningFrame");
        public TreeNodeInfoVM Ridge { get => _ridge; set => _ridge = value; }


        /// <summary>
        /// The two nogging nodes both carry the "Nogging" key as a constructor argument. The
        /// collection SetTo maps both the "Nogging" and "Bridging" tree tabs onto this node.
        /// </summary>
        TreeNodeInfoVM _nogging = new TreeNodeInfoVM(FenvoVan.Revit.FramingExtensions4D.Classes.Utils.FramingLocalizationUtils.GetString("globalCaptionNogging1"), "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Noging.png", "Nogging", "Nogging");
        public TreeNodeInfoVM Nogging { get => _nogging; set => _nogging = value; }


        /// <summary>
        /// Nogging2 is the target of both the "Nogging2" and "Bridging2" tree tabs in the
        /// collection SetTo.
        /// </summary>
        TreeNodeInfoVM _nogging2 = new TreeNodeInfoVM(FenvoVan.Revit.FramingExtensions4D.Classes.Utils.FramingLocalizationUtils.GetString("globalCaptionNogging2"), "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Noging.png", "Nogging", "Bridging");
        public TreeNodeInfoVM Nogging2 { get => _nogging2; set => _nogging2 = value; }

        /// <summary>
        /// VerticalNogging, CutOpenings and the additional-element and detail nodes below all pass
        /// "Nogging" as their third argument. Only their fourth argument differs between them.
        /// </summary>
        TreeNodeInfoVM _verticalNogging = new TreeNodeInfoVM(FenvoVan.Revit.FramingExtensions4D.Classes.Utils.FramingLocalizationUtils.GetString("globalCaptionVerticalNoggingTree"), "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\SecondaryNoging.png", "Nogging", "SecondaryNoggingNotAlternating");
        public TreeNodeInfoVM VerticalNogging { get => _verticalNogging; set => _verticalNogging = value; }



        TreeNodeInfoVM _cutOpenings = new TreeNodeInfoVM(FenvoVan.Revit.FramingExtensions4D.Classes.Utils.FramingLocalizationUtils.GetString("tabHorizontalServiceHoles"), "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\CutOpenings.png", "Nogging", "HorizontalServiceHoles");
        public TreeNodeInfoVM CutOpenings { get => _cutOpenings; set => _cutOpenings = value; }


        TreeNodeInfoVM _horAdditionalElements = new TreeNodeInfoVM(FenvoVan.Revit.FramingExtensions4D.Classes.Utils.FramingLocalizationUtils.GetString("treeHorizontalAdditionalElements"), "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\AddHor.png", "Nogging", "AddHorElement");
        public TreeNodeInfoVM HorAdditionalElements { get => _horAdditionalElements; set => _horAdditionalElements = value; }


        TreeNodeInfoVM _vertHolesElements = new TreeNodeInfoVM(FenvoVan.Revit.FramingExtensions4D.Classes.Utils.FramingLocalizationUtils.GetString("tabVerticalServiceHoles"), "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\VerticalHoles.png", "Nogging", "AddVerHoles");
        public TreeNodeInfoVM VertHolesElements { get => _vertHolesElements; set => _vertHolesElements = value; }


        TreeNodeInfoVM _detailsOnStud = new TreeNodeInfoVM(FenvoVan.Revit.FramingExtensions4D.Classes.Utils.FramingLocalizationUtils.GetString("tabDetailsOnStud"), "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\VerticalHoles.png", "Nogging", "AddDetailsonHorizontal");
        public TreeNodeInfoVM DetailsOnStud { get => _detailsOnStud; set => _detailsOnStud = value; }


        TreeNodeInfoVM _detailsOnHorElements = new TreeNodeInfoVM(FenvoVan.Revit.FramingExtensions4D.Classes.Utils.FramingLocalizationUtils.GetString("tabDetailsOnHorizontal"), "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\DetailsOnHorizontal.png", "Nogging", "AddDetailsonHorizontal");
        public TreeNodeInfoVM DetailsOnHorElements { get => _detailsOnHorElements; set => _detailsOnHorElements = value; }


        TreeNodeInfoVM _verAdditionalElements = new TreeNodeInfoVM(FenvoVan.Revit.FramingExtensions4D.Classes.Utils.FramingLocalizationUtils.GetString("globalCaptionAdditionalStud"), "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\AddVer.png", "Nogging", "AddVerElement");
        public TreeNodeInfoVM VerAdditionalElements { get => _verAdditionalElements; set => _verAdditionalElements = value; }


        TreeNodeInfoVM _brace = new TreeNodeInfoVM(FenvoVan.Revit.FramingExtensions4D.Classes.Utils.FramingLocalizationUtils.GetString("globalCaptionBracing"), "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Bracing.png", "Brace", "Bracing");
        public TreeNodeInfoVM Brace { get => _brace; set => _brace = value; }

        #endregion

        /// <summary>
        /// Base constructor that every factory calls, directly or through the ft constructor. It
        /// reads GLOBAL_STATE, so captions reflect the active host when the instance is created,
        /// not the ft later passed in.
        /// </summary>
        public TreeNodesInfoVM()
        {
            // Concatenates the host string from GLOBAL_STATE, a space and the localized framing
            // caption into the WallFraming caption.
            _wallFraming.DisplayName = GLOBAL_STATE.GetFrameHostString() + " " + FramingLocalizationUtils.GetString("globalCaptionFraming");

            // When the global state reports a roof, the concatenated caption is discarded in
            // favour of a dedicated roof caption key.
            if (GLOBAL_STATE.IsRoof())
            {
                _wallFraming.DisplayName = FramingLocalizationUtils.GetString("globalCaptionStudTopBottomPlateTreeNodeTextRoof");
            }

            // Connection captions are reassigned after the initializers.
            LConnection.DisplayName = FramingLocalizationUtils.GetString("globalCaptionLConnection");
            TConnection.DisplayName = FramingLocalizationUtils.GetString("globalCaptionTConnection");
            VConnection.DisplayName = FramingLocalizationUtils.GetString("globalCaptionVConnectionTree");
            // FConnection ends up showing the text for key globalCaptionFConnection instead of the
            // globalCaptionFreeEndConnection key used in its field initializer.
            FConnection.DisplayName = FramingLocalizationUtils.GetString("globalCaptionFConnection");
        }

        /// <summary>
        /// Returns a new floor-frame tree with Wood configuration. Icons come from the FloorFrame
        /// image folder and preview keys are prefixed with "Floor". Because each call starts from a
        /// fresh instance, the prefix is applied exactly once. Running the prefix block twice on
        /// one instance would produce keys such as "FloorFloor...".
        /// </summary>
        public static TreeNodesInfoVM GetFloorInfo()
        {
            // The parameterless constructor is used so that no frame-specific layout is applied
            // before this method's own assignments.
            TreeNodesInfoVM res = new TreeNodesInfoVM();
            res.Ft = FrameHostType.FloorFrame;
            res.Ct = ConfigurationType.Wood;

            #region Resource Image
            // Every node gets a FloorFrame-folder icon. Nogging2 and VerticalNogging both point at
            // ContinuousNoging.png, and both detail nodes share DetailsOnHorizontal.png.
            res.CommonSettings.ResourceImage = "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\Common_Settings.png";
            res.WallFraming.ResourceImage = "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\Wall_Framing.png";
            res.WindowFraming.ResourceImage = "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\Window_Framing.png";
            res.DoorFraming.ResourceImage = "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\Door_Framing.png";
            res.OpeningFraming.ResourceImage = "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\Opening_Framing.png";
            res.LConnection.ResourceImage = "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\L_Connections.png";
            res.TConnection.ResourceImage = "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\T_Connections.png";
            res.FConnection.ResourceImage = "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\Free_End_Connection.png";
            res.VConnection.ResourceImage = "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\V_Connections.png";
            res.Ridge.ResourceImage = "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\Ridge.png";
            res.Nogging.ResourceImage = "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\Noging.png";
            res.Nogging2.ResourceImage = "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\ContinuousNoging.png";
            res.VerticalNogging.ResourceImage = "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\ContinuousNoging.png";
            res.Brace.ResourceImage = "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\Bracing.png";
            res.HorAdditionalElements.ResourceImage = "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\AddHor.png";
            res.VerAdditionalElements.ResourceImage = "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\AddVer.png";
            res.CutOpenings.ResourceImage = "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\CutOpenings.png";
            res.DetailsOnHorElements.ResourceImage = "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\DetailsOnHorizontal.png";
            res.DetailsOnStud.ResourceImage = "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\DetailsOnHorizontal.png";
            res.VertHolesElements.ResourceImage = "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\VerticalHoles.png";
            #endregion
            // CommonSettings is assigned a complete key here, which is why it is absent from the
            // prefixed list below.
            res.CommonSettings.PreviewResourceImage = "FloorWallFrame";

            #region Display Keys
            res.VerAdditionalElements.DisplayName = FenvoVan.Revit.FramingExtensions4D.Classes.Utils.FramingLocalizationUtils.GetString("globalCaptionAdditionalStud");
            res.DetailsOnStud.DisplayName = FenvoVan.Revit.FramingExtensions4D.Classes.Utils.FramingLocalizationUtils.GetString("tabDetailsOnStudFloor");
            res.DetailsOnHorElements.DisplayName = FenvoVan.Revit.FramingExtensions4D.Classes.Utils.FramingLocalizationUtils.GetString("tabDetailsOnHorizontalFloor");
            res.CutOpenings.DisplayName = FenvoVan.Revit.FramingExtensions4D.Classes.Utils.FramingLocalizationUtils.GetString("tabHorizontalServiceHolesFloor");
            res.VertHolesElements.DisplayName = FenvoVan.Revit.FramingExtensions4D.Classes.Utils.FramingLocalizationUtils.GetString("tabVerticalServiceHolesFloor");

            // In the floor layout the door and the L, T and V connection nodes are hidden, while
            // window and ridge nodes stay visible. The collection SetTo only applies these flags
            // when OPEN_ALL_TREE is off.
            res.WindowFraming.IsVisible = true;
            res.DoorFraming.IsVisible = false;
            res.Ridge.IsVisible = true;
            res.LConnection.IsVisible = false;
            res.TConnection.IsVisible = false;
            res.VConnection.IsVisible = false;

            res.Ridge.DisplayName = FenvoVan.Revit.FramingExtensions4D.Classes.Utils.FramingLocalizationUtils.GetString("globalCaptionRidgeStudFloor");
            #endregion


            #region Preview Keys
            // Each key below becomes "Floor" plus its existing value. A node whose initializer key
            // is "OpeningFrame", for example, becomes "FloorOpeningFrame". Brace is assigned its
            // own value and so stays unprefixed.
            var prefix = "Floor";
            res.WallFraming.PreviewResourceImage = prefix + res.WallFraming.PreviewResourceImage;
            res.WindowFraming.PreviewResourceImage = prefix + res.WindowFraming.PreviewResourceImage;
            res.DoorFraming.PreviewResourceImage = prefix + res.DoorFraming.PreviewResourceImage;
            res.OpeningFraming.PreviewResourceImage = prefix + res.OpeningFraming.PreviewResourceImage;
            res.LConnection.PreviewResourceImage = prefix + res.LConnection.PreviewResourceImage;
            res.TConnection.PreviewResourceImage = prefix + res.TConnection.PreviewResourceImage;
            res.FConnection.PreviewResourceImage = prefix + res.FConnection.PreviewResourceImage;
            res.VConnection.PreviewResourceImage = prefix + res.VConnection.PreviewResourceImage;
            res.Ridge.PreviewResourceImage = prefix + res.Ridge.PreviewResourceImage;
            res.Nogging.PreviewResourceImage = prefix + res.Nogging.PreviewResourceImage;
            res.Nogging2.PreviewResourceImage = prefix + res.Nogging2.PreviewResourceImage;
            res.VerticalNogging.PreviewResourceImage = prefix + res.VerticalNogging.PreviewResourceImage;
            res.Brace.PreviewResourceImage = res.Brace.PreviewResourceImage;
            #endregion
            return res;
        }

        /// <summary>
        /// Mirrors GetFloorInfo for roof frames: it uses the RoofFrame image folder, the
        /// "RoofWallFrame" common preview and the "Roof" prefix. Captions and visibility are the
        /// same as the floor layout and reuse the same floor caption keys.
        /// </summary>
        public static TreeNodesInfoVM GetRoofInfo()
        {
            // As in GetFloorInfo, a fresh parameterless instance guarantees the "Roof" prefix is
            // applied only once to each key.
            TreeNodesInfoVM res = new TreeNodesInfoVM();
            res.Ft = FrameHostType.RoofFrame;
            res.Ct = ConfigurationType.Wood;

            #region Resource Image
            res.CommonSettings.ResourceImage = "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\RoofFrame\\Common_Settings.png";
            res.WallFraming.ResourceImage = "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\RoofFrame\\Wall_Framing.png";
            res.WindowFraming.ResourceImage = "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\RoofFrame\\Window_Framing.png";
            res.DoorFraming.ResourceImage = "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\RoofFrame\\Door_Framing.png";
            res.OpeningFraming.ResourceImage = "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\RoofFrame\\Opening_Framing.png";
            res.LConnection.ResourceImage = "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\RoofFrame\\L_Connections.png";
            res.TConnection.ResourceImage = "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\RoofFrame\\T_Connections.png";
            res.FConnection.ResourceImage = "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\RoofFrame\\Free_End_Connection.png";
            res.VConnection.ResourceImage = "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\RoofFrame\\V_Connections.png";
            res.Ridge.ResourceImage = "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\RoofFrame\\Ridge.png";
            res.Nogging.ResourceImage = "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\RoofFrame\\Noging.png";
            res.Nogging2.ResourceImage = "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\RoofFrame\\ContinuousNoging.png";
            res.VerticalNogging.ResourceImage = "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\RoofFrame\\ContinuousNoging.png";
            res.Brace.ResourceImage = "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\RoofFrame\\Bracing.png";
            res.HorAdditionalElements.ResourceImage = "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\RoofFrame\\AddHor.png";
            res.VerAdditionalElements.ResourceImage = "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\RoofFrame\\AddVer.png";
            res.CutOpenings.ResourceImage = "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\RoofFrame\\CutOpenings.png";
            res.DetailsOnHorElements.ResourceImage = "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\RoofFrame\\DetailsOnHorizontal.png";
            res.DetailsOnStud.ResourceImage = "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\RoofFrame\\DetailsOnHorizontal.png";
            res.VertHolesElements.ResourceImage = "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\RoofFrame\\VerticalHoles.png";
            #endregion
            // CommonSettings receives its full key directly and is left out of the prefix pass.
            res.CommonSettings.PreviewResourceImage = "RoofWallFrame";

            #region Display Keys
            // These captions use the same ...Floor localization keys as GetFloorInfo, so roof and
            // floor trees show identical texts for these five nodes.
            res.VerAdditionalElements.DisplayName = FenvoVan.Revit.FramingExtensions4D.Classes.Utils.FramingLocalizationUtils.GetString("globalCaptionAdditionalStud");
            res.DetailsOnStud.DisplayName = FenvoVan.Revit.FramingExtensions4D.Classes.Utils.FramingLocalizationUtils.GetString("tabDetailsOnStudFloor");
            res.DetailsOnHorElements.DisplayName = FenvoVan.Revit.FramingExtensions4D.Classes.Utils.FramingLocalizationUtils.GetString("tabDetailsOnHorizontalFloor");
            res.CutOpenings.DisplayName = FenvoVan.Revit.FramingExtensions4D.Classes.Utils.FramingLocalizationUtils.GetString("tabHorizontalServiceHolesFloor");
            res.VertHolesElements.DisplayName = FenvoVan.Revit.FramingExtensions4D.Classes.Utils.FramingLocalizationUtils.GetString("tabVerticalServiceHolesFloor");

            res.WindowFraming.IsVisible = true;
            res.DoorFraming.IsVisible = false;
            res.Ridge.IsVisible = true;
            res.LConnection.IsVisible = false;
            res.TConnection.IsVisible = false;
            res.VConnection.IsVisible = false;

            res.Ridge.DisplayName = FenvoVan.Revit.FramingExtensions4D.Classes.Utils.FramingLocalizationUtils.GetString("globalCaptionRidgeStudFloor");
            #endregion


            #region Preview Keys
            // Same prefixing scheme as the floor layout. An initializer key of "OpeningFrame", for
            // example, becomes "RoofOpeningFrame".
            var prefix = "Roof";
            res.WallFraming.PreviewResourceImage = prefix + res.WallFraming.PreviewResourceImage;
            res.WindowFraming.PreviewResourceImage = prefix + res.WindowFraming.PreviewResourceImage;
            res.DoorFraming.PreviewResourceImage = prefix + res.DoorFraming.PreviewResourceImage;
            res.OpeningFraming.PreviewResourceImage = prefix + res.OpeningFraming.PreviewResourceImage;
            res.LConnection.PreviewResourceImage = prefix + res.LConnection.PreviewResourceImage;
            res.TConnection.PreviewResourceImage = prefix + res.TConnection.PreviewResourceImage;
            res.FConnection.PreviewResourceImage = prefix + res.FConnection.PreviewResourceImage;
            res.VConnection.PreviewResourceImage = prefix + res.VConnection.PreviewResourceImage;
            res.Ridge.PreviewResourceImage = prefix + res.Ridge.PreviewResourceImage;
            res.Nogging.PreviewResourceImage = prefix + res.Nogging.PreviewResourceImage;
            res.Nogging2.PreviewResourceImage = prefix + res.Nogging2.PreviewResourceImage;
            res.VerticalNogging.PreviewResourceImage = prefix + res.VerticalNogging.PreviewResourceImage;
            res.Brace.PreviewResourceImage = res.Brace.PreviewResourceImage;
            #endregion
            return res;
        }

        /// <summary>
        /// Builds the log-wall tree: Log-folder icons, mostly "LogOpeningFrame" preview keys, and
        /// all four connections visible with brace and ridge hidden. GetSidingInfo starts from this
        /// result, and through it so do GetVerticalSidingInfo and GetBattenInfo.
        /// </summary>
        public static TreeNodesInfoVM GetLogInfo(FrameHostType ft)
        {
            // Constructed as a wall frame, so none of the floor or roof nodes are copied in and
            // the nogging icons keep their initializer values until overwritten below.
            TreeNodesInfoVM res = new TreeNodesInfoVM(FrameHostType.WallFrame);
            // Ct is set to WoodLog, which makes GetPreviewImage use the "Log" title for this tree.
            res.Ct = ConfigurationType.WoodLog;
            #region Resource Image
            res.CommonSettings.ResourceImage = "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Log\\Common_Settings.png";
            res.CommonSettings.PreviewResourceImage = "LogWallFrame";
            res.WallFraming.ResourceImage = "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Log\\Wall_Framing.png";
            res.WindowFraming.ResourceImage = "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Log\\Window_Framing.png";
            res.WindowFraming.PreviewResourceImage = "LogOpeningFrame";

            res.DoorFraming.ResourceImage = "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Log\\Door_Framing.png";
            res.DoorFraming.PreviewResourceImage = "LogOpeningFrame";

            res.OpeningFraming.ResourceImage = "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Log\\Opening_Framing.png";
            res.OpeningFraming.PreviewResourceImage = "LogOpeningFrame";

            res.LConnection.ResourceImage = "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Log\\L_Connections.png";
            res.TConnection.ResourceImage = "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Log\\T_Connections.png";

            res.FConnection.ResourceImage = "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Log\\Free_End_Connection.png";
            res.VConnection.ResourceImage = "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Log\\V_Connections.png";
            res.Ridge.ResourceImage = "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Log\\Ridge.png";
            res.Nogging.PreviewResourceImage = "LogOpeningFrame";
            res.Nogging.ResourceImage = "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Log\\Noging.png";
            res.Nogging2.PreviewResourceImage = "LogOpeningFrame";
            res.Nogging2.ResourceImage = "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Log\\Noging.png";
            res.VerticalNogging.PreviewResourceImage = "LogOpeningFrame";
            res.VerticalNogging.ResourceImage = "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Log\\SecondaryNoging.png";
            // The log nogging caption is a fixed literal rather than a localization key.
            res.Nogging.DisplayName = "Wood Log";
            #endregion
            res.Brace.ResourceImage = "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Log\\Bracing.png";
            // Visibility flags set here only reach the real tree through the collection SetTo, and
            // only when GLOBAL_SETTINGS.OPEN_ALL_TREE is false.
            res.Brace.IsVisible = false;
            res.Ridge.IsVisible = false;
            res.LConnection.IsVisible = true;
            res.TConnection.IsVisible = true;
            res.VConnection.IsVisible = true;
            res.FConnection.IsVisible = true;

            res.CutOpenings.IsVisible = false;
            res.HorAdditionalElements.IsVisible = true;
            res.DetailsOnStud.IsVisible = false;
            res.VerAdditionalElements.IsVisible = true;
            res.VertHolesElements.IsVisible = false;
            res.DetailsOnHorElements.IsVisible = false;


            // This replaces the "LogOpeningFrame" key assigned to DoorFraming earlier, so the door
            // preview ends as the bottom-plate-cut image.
            res.DoorFraming.PreviewResourceImage = "LogWallFraming_Bottom_Plate_Cut";
            res.LConnection.PreviewResourceImage = "LogOpeningFrame";
            res.TConnection.PreviewResourceImage = "LogOpeningFrame";
            res.FConnection.PreviewResourceImage = "LogOpeningFrame";
            res.VConnection.PreviewResourceImage = "LogOpeningFrame";

            // This overrides the Log-folder icon assigned to Nogging2 above, so the final Nogging2
            // icon is the shared root Noging.png.
            res.Nogging2.ResourceImage = "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Noging.png";
            return res;
        }

        /// <summary>
        /// Builds the nailer wall tree from Nail-folder icons. Ct is taken as given from cf, and
        /// Nogging visibility depends on the concrete-tool check. Detail, hole and cut-opening
        /// nodes are hidden, while both additional-element nodes are shown.
        /// </summary>
        public static TreeNodesInfoVM GetNailerInfo(FrameHostType ft, ConfigurationType cf)
        {
            // Starts from a plain wall-frame instance, so the preview keys not touched here keep
            // their initializer values.
            TreeNodesInfoVM res = new TreeNodesInfoVM(FrameHostType.WallFrame);
            // Ct is assigned before IsHorizontalNoggingVisible is called below.
            res.Ct = cf;

            #region Resource Image
            res.CommonSettings.ResourceImage = "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Nail\\Common_Settings.png";
            res.CommonSettings.PreviewResourceImage = "NailerWallFrame";
            res.WallFraming.ResourceImage = "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Nail\\Wall_Framing.png";
            res.WindowFraming.ResourceImage = "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Nail\\Window_Framing.png";
            res.DoorFraming.ResourceImage = "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Nail\\Door_Framing.png";
            res.OpeningFraming.ResourceImage = "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Nail\\Opening_Framing.png";
            res.LConnection.ResourceImage = "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Nail\\L_Connections.png";
            res.TConnection.ResourceImage = "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Nail\\T_Connections.png";
            res.FConnection.ResourceImage = "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Nail\\Free_End_Connection.png";
            res.VConnection.ResourceImage = "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Nail\\V_Connections.png";
            res.Ridge.ResourceImage = "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Nail\\Ridge.png";
            res.Nogging.ResourceImage = "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Nail\\Noging.png";
            res.Nogging2.ResourceImage = "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Nail\\Noging.png";
            res.VerticalNogging.ResourceImage = "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Nail\\SecondaryNoging.png";
            res.Brace.ResourceImage = "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Nail\\Bracing.png";
            #endregion

            res.Brace.IsVisible = false;
            // Hidden only when the concrete tool is active and OPEN_ALL_TREE is off; see
            // IsConcreteVisible.
            res.Nogging.IsVisible = IsHorizontalNoggingVisible(res.Ct);
            res.Nogging2.IsVisible = true;
            res.TConnection.IsVisible = false;
            res.DetailsOnStud.IsVisible = false;
            res.CutOpenings.IsVisible = false;
            res.HorAdditionalElements.IsVisible = true;
            res.VerAdditionalElements.IsVisible = true;
            res.VertHolesElements.IsVisible = false;
            res.DetailsOnHorElements.IsVisible = false;
            // The later of the two TConnection assignments, so TConnection ends visible in the
            // nailer tree.
            res.TConnection.IsVisible = true;
            return res;
        }

        /// <summary>
        /// Layers vertical-siding preview keys and icons on top of the siding tree. The siding tree
        /// itself was built on the log tree, so anything not overwritten here keeps its siding or
        /// log value.
        /// </summary>
        public static TreeNodesInfoVM GetVerticalSidingInfo(FrameHostType ft)
        {
            // GetSidingInfo runs its visibility checks while Ct is still Siding. Those checks
            // depend only on the concrete-tool state, so changing Ct afterwards does not alter
            // them.
            TreeNodesInfoVM res = GetSidingInfo(ft);
            // Switching Ct to VerticalSiding makes GetPreviewImage use the "VerticalSiding" title
            // instead of "Log".
            res.Ct = ConfigurationType.VerticalSiding;
            res.CommonSettings.PreviewResourceImage = "VerticalSidingWallFrame";
            res.OpeningFraming.PreviewResourceImage = "VerticalSidingOpeningFrame";
            res.FConnection.PreviewResourceImage = "VerticalSidingOpeningFrame";
            res.LConnection.PreviewResourceImage = "VerticalSidingOpeningFrame";
            res.TConnection.PreviewResourceImage = "VerticalSidingOpeningFrame";
            // The door preview key is the bottom-plate-cut image with the vertical-siding prefix.
            res.DoorFraming.PreviewResourceImage = "VerticalSidingWallFraming_Bottom_Plate_Cut";
            res.Nogging2.ResourceImage = "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Noging.png";
            res.Nogging.PreviewResourceImage = "LogOpeningFrame";
            res.Nogging2.PreviewResourceImage = "LogOpeningFrame";
            res.VerticalNogging.ResourceImage = "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\VerticalSiding\\Noging.png";
            // The second of two consecutive assignments, so VerticalNogging's final icon is
            // VerticalSiding\VerticalNoging.png.
            res.VerticalNogging.ResourceImage = "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\VerticalSiding\\VerticalNoging.png";
            // CommonSettings shares the same vertical nogging icon as VerticalNogging in this
            // layout.
            res.CommonSettings.ResourceImage = "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\VerticalSiding\\VerticalNoging.png";
            return res;
        }

        /// <summary>
        /// Turns the log tree into a siding tree. Wall frames keep the wall layout with
        /// vertical-siding icons. Floor and roof frames are re-skinned as flooring, with
        /// longitudinal and transverse flooring captions, "&lt;prefix&gt;_Flooring" icons and
        /// connections mostly hidden. A common tail then sets the cut-opening, additional-element,
        /// ridge, brace and detail visibility for both cases.
        /// </summary>
        public static TreeNodesInfoVM GetSidingInfo(FrameHostType ft)
        {
            // Starting from GetLogInfo means every node already carries a Log icon and preview key
            // before the siding overrides run.
            TreeNodesInfoVM res = GetLogInfo(ft);
            // Ct is set before any visibility helper is called, so they receive Siding. They
            // currently depend only on the concrete-tool state.
            res.Ct = ConfigurationType.Siding;

            res.CommonSettings.PreviewResourceImage = "SidingWallFrame";
            // Uses the two-argument overload of GetString, passing "Horizontal Siding" as its
            // second argument.
            res.Nogging.DisplayName = FramingLocalizationUtils.GetString("enumFrameLayerTypeSiding", "Horizontal Siding");
            res.VerticalNogging.DisplayName = FramingLocalizationUtils.GetString("globalCaptionVerticalSiding");
            // Any host type other than WallFrame takes the flooring layout. Only RoofFrame
            // switches the folder prefix to "Roof"; every other non-wall value uses "Floor".
            if (ft != FrameHostType.WallFrame)
            {
                var prefix = "Floor";
                if (ft == FrameHostType.RoofFrame)
                {
                    prefix = "Roof";
                }
                // Folder names are built as prefix plus "_Flooring". A roof frame, for example,
                // reads "...\Tree\Roof_Flooring\Common_Settings.png".
                res.CommonSettings.ResourceImage = "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + prefix + "_Flooring\\Common_Settings.png";
                res.CommonSettings.PreviewResourceImage = "FlooringWallFrame";
                res.WallFraming.ResourceImage = "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + prefix + "_Flooring\\Wall_Framing.png";
                res.WindowFraming.ResourceImage = "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + prefix + "_Flooring\\Window_Framing.png";
                res.WindowFraming.PreviewResourceImage = "LogOpeningFrame";

                res.DoorFraming.ResourceImage = "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + prefix + "_Flooring\\Door_Framing.png";
                res.DoorFraming.PreviewResourceImage = "LogOpeningFrame";

                res.OpeningFraming.ResourceImage = "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + prefix + "_Flooring\\Opening_Framing.png";
                res.OpeningFraming.PreviewResourceImage = "LogOpeningFrame";

                res.LConnection.ResourceImage = "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + prefix + "_Flooring\\L_Connections.png";
                res.TConnection.ResourceImage = "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + prefix + "_Flooring\\T_Connections.png";

                res.FConnection.ResourceImage = "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + prefix + "_Flooring\\Free_End_Connection.png";
                res.VConnection.ResourceImage = "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + prefix + "_Flooring\\V_Connections.png";
                res.Ridge.ResourceImage = "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + prefix + "_Flooring\\Ridge.png";
                res.Nogging.PreviewResourceImage = "LogOpeningFrame";
                res.Nogging.ResourceImage = "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + prefix + "_Flooring\\Common_Settings.png";
                res.Nogging2.PreviewResourceImage = "LogOpeningFrame";

                res.Nogging2.ResourceImage = "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + prefix + "_Flooring\\Common_Settings.png";
                res.VerticalNogging.PreviewResourceImage = "LogOpeningFrame";
                res.VerticalNogging.ResourceImage = "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + prefix + "_Flooring\\FLFlooring.png";
                res.Nogging2.DisplayName = "Flooring";
                res.Brace.ResourceImage = "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + prefix + "_Flooring\\Bracing.png";
                res.CommonSettings.PreviewResourceImage = "FlooringWallFrame";
                res.WallFraming.IsVisible = true;
                res.WindowFraming.IsVisible = true;
                res.DoorFraming.IsVisible = false;
                res.LConnection.IsVisible = false;
                res.FConnection.IsVisible = true;
                // The ridge visibility set here is assigned again after the branch with the same
                // helper, so both values agree.
                res.Ridge.IsVisible = IsRidgeVisible(res.Ct);
                res.VConnection.IsVisible = false;
                res.TConnection.IsVisible = false;
                res.Nogging2.IsVisible = true;
                res.Brace.IsVisible = false;
                res.VerticalNogging.IsVisible = true;
                res.Nogging.IsVisible = IsHorizontalNoggingVisible(res.Ct);
                // The vertical and horizontal nogging nodes are renamed to longitudinal and
                // transverse flooring, replacing the siding captions set just above.
                res.VerticalNogging.DisplayName = FramingLocalizationUtils.GetString("glocalCaptionLongitudinalFlooring");
                res.Nogging.DisplayName = FramingLocalizationUtils.GetString("glocalCaptionTransverseFlooring");
                // The additional-element and cut-opening icons come from the "<prefix>Frame"
                // folders used by GetFloorInfo and GetRoofInfo, not from the flooring folder.
                res.VerAdditionalElements.ResourceImage = "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + prefix + "Frame\\AddVer.png";
                res.HorAdditionalElements.ResourceImage = "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + prefix + "Frame\\AddHor.png";
                res.CutOpenings.ResourceImage = "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + prefix + "Frame\\CutOpenings.png";
            }
            else
            {
                // The wall branch gives VerticalNogging two icon assignments. The later
                // VerticalNoging.png one is the one kept.
                res.VerticalNogging.PreviewResourceImage = "VerticalSidingOpeningFrame";
                res.VerticalNogging.ResourceImage = "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\VerticalSiding\\Noging.png";
                res.Nogging2.PreviewResourceImage = "NoggingNotAlternating";
                res.Nogging2.ResourceImage = "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Noging.png";
                res.VerticalNogging.ResourceImage = "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\VerticalSiding\\VerticalNoging.png";
                res.DoorFraming.PreviewResourceImage = "LogWallFraming_Bottom_Plate_Cut";
                res.LConnection.PreviewResourceImage = "LogOpeningFrame";
                res.TConnection.PreviewResourceImage = "LogOpeningFrame";
                res.FConnection.PreviewResourceImage = "LogOpeningFrame";
                res.VConnection.PreviewResourceImage = "LogOpeningFrame";
                // On walls the L, T and free-end connections are shown. VConnection keeps the
                // visible flag set by GetLogInfo.
                res.LConnection.IsVisible = true;
                res.FConnection.IsVisible = true;
                res.Ridge.IsVisible = IsRidgeVisible(res.Ct);
                res.TConnection.IsVisible = true;
            }
            // This tail runs for both branches. Cut openings and both additional-element nodes are
            // shown regardless of host type.
            res.CutOpenings.IsVisible = true;
            res.Ridge.IsVisible = IsRidgeVisible(res.Ct);
            res.HorAdditionalElements.IsVisible = true;
            res.VerAdditionalElements.IsVisible = true;
            // Brace visibility depends only on the concrete-tool check, overriding the hidden flag
            // set by GetLogInfo and, on floors, by the branch above.
            res.Brace.IsVisible = IsBraceVisible(res.Ct);

            // The detail and vertical-hole nodes are always hidden in siding-based trees, which
            // includes the vertical siding and batten trees built on top of this one.
            res.DetailsOnStud.IsVisible = false;
            res.VertHolesElements.IsVisible = false;
            res.DetailsOnHorElements.IsVisible = false;
            return res;
        }

        /// <summary>
        /// Ridge visibility follows the concrete-tool rule in IsConcreteVisible.
        /// </summary>
        static bool IsRidgeVisible(FenvoVan.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.Config.ConfigurationType ct)
        {
            return IsConcreteVisible();
        }

        /// <summary>
        /// Brace visibility follows the same concrete-tool rule.
        /// </summary>
        static bool IsBraceVisible(FenvoVan.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.Config.ConfigurationType ct)
        {
            return IsConcreteVisible();
        }

        /// <summary>
        /// Horizontal nogging visibility follows the same concrete-tool rule.
        /// </summary>
        static bool IsHorizontalNoggingVisible(FenvoVan.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.Config.ConfigurationType ct)
        {
            return IsConcreteVisible();
        }

        /// <summary>
        /// Returns false only when the concrete tool is active and OPEN_ALL_TREE is off. Concrete
        /// tool with OPEN_ALL_TREE on gives true, and any non-concrete tool gives true.
        /// </summary>
        public static bool IsConcreteVisible()
        {
            return !(GLOBAL_STATE.IsConcreteTool() && !GLOBAL_SETTINGS.OPEN_ALL_TREE);
        }

        /// <summary>
        /// Builds the batten tree on top of the siding tree. It first applies batten preview keys
        /// everywhere. Non-wall frames then get "&lt;prefix&gt;_Batten" icons with Nogging2 hidden,
        /// while walls get horizontal-nailer icons and captions.
        /// </summary>
        public static TreeNodesInfoVM GetBattenInfo(FrameHostType ft)
        {
            // The siding result already carries Ct Siding and the visibility tail. Ct is changed
            // below, so GetPreviewImage uses the "Batten" title.
            TreeNodesInfoVM res = GetSidingInfo(ft);
            res.Ct = ConfigurationType.Batting;
            res.CommonSettings.PreviewResourceImage = "SidingWallFrame";


            res.Nogging.DisplayName = "Horizontal Siding";

            // Every opening, nogging and connection preview starts as "BattenOpeningFrame". The
            // floor and roof branch later changes three connection keys to "BattenFreeEnd".
            res.WindowFraming.PreviewResourceImage = "BattenOpeningFrame";
            res.DoorFraming.PreviewResourceImage = "BattenOpeningFrame";
            res.OpeningFraming.PreviewResourceImage = "BattenOpeningFrame";
            res.Nogging.PreviewResourceImage = "BattenOpeningFrame";
            res.Nogging2.PreviewResourceImage = "BattenOpeningFrame";
            res.VerticalNogging.PreviewResourceImage = "BattenOpeningFrame";

            res.LConnection.PreviewResourceImage = "BattenOpeningFrame";
            res.TConnection.PreviewResourceImage = "BattenOpeningFrame";
            res.FConnection.PreviewResourceImage = "BattenOpeningFrame";
            res.VConnection.PreviewResourceImage = "BattenOpeningFrame";

            // As in GetSidingInfo, any non-wall value uses the "Floor" prefix unless it is
            // RoofFrame.
            if (ft != FrameHostType.WallFrame)
            {
                var prefix = "Floor";
                if (ft == FrameHostType.RoofFrame)
                {
                    prefix = "Roof";
                }
                // A floor frame, for example, reads "...\Tree\Floor_Batten\Common_Settings.png".
                res.CommonSettings.ResourceImage = "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + prefix + "_Batten\\Common_Settings.png";
                res.WallFraming.ResourceImage = "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + prefix + "_Batten\\Wall_Framing.png";
                res.WindowFraming.ResourceImage = "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + prefix + "_Batten\\Window_Framing.png";

                res.DoorFraming.ResourceImage = "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + prefix + "_Batten\\Door_Framing.png";

                res.OpeningFraming.ResourceImage = "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + prefix + "_Batten\\Opening_Framing.png";

                res.LConnection.ResourceImage = "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + prefix + "_Batten\\L_Connections.png";
                res.TConnection.ResourceImage = "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + prefix + "_Batten\\T_Connections.png";

                res.FConnection.ResourceImage = "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + prefix + "_Batten\\Free_End_Connection.png";
                res.VConnection.ResourceImage = "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + prefix + "_Batten\\V_Connections.png";
                res.Ridge.ResourceImage = "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + prefix + "_Batten\\Ridge.png";
                res.Nogging.ResourceImage = "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + prefix + "_Batten\\Noging.png";
                res.Nogging2.ResourceImage = "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + prefix + "_Batten\\Noging.png";
                // VerticalNogging is the one node here taken from the "<prefix>Frame" folder
                // rather than the batten folder.
                res.VerticalNogging.ResourceImage = "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + prefix + "Frame\\ContinuousNoging.png";
                res.Brace.ResourceImage = "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + prefix + "_Batten\\Bracing.png";
                res.CommonSettings.PreviewResourceImage = "BattenWallFrame";
                // The localized "Horizontal Siding" text set by GetSidingInfo and the literal set
                // above are both replaced by "Batten" on floors and roofs.
                res.Nogging.DisplayName = "Batten";

                res.LConnection.PreviewResourceImage = "BattenFreeEnd";
                res.TConnection.PreviewResourceImage = "BattenFreeEnd";
                res.FConnection.PreviewResourceImage = "BattenFreeEnd";
                res.WallFraming.IsVisible = true;
                res.LConnection.IsVisible = false;
                res.FConnection.IsVisible = true;
                res.Ridge.IsVisible = IsRidgeVisible(res.Ct);
                res.TConnection.IsVisible = false;
                // Nogging2 is hidden for floor and roof battens, replacing the visible flag set by
                // GetSidingInfo.
                res.Nogging2.IsVisible = false;
                res.VerticalNogging.IsVisible = true;
            }
            else
            {
                // Wall battens reuse the log secondary-nogging icon for VerticalNogging.
                res.VerticalNogging.ResourceImage = "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Log\\SecondaryNoging.png";
                res.Nogging.DisplayName = FramingLocalizationUtils.GetString("globalCaptionHorizontalNailer");
                res.Nogging2.DisplayName = FramingLocalizationUtils.GetString("globalCaptionHorizontalNailer2");
                res.Nogging.ResourceImage = "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + "Noging.png";
                // This replaces the previous line's icon, so Nogging ends with
                // HorizontalNailer\Noging.png.
                res.Nogging.ResourceImage = "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + "HorizontalNailer\\Noging.png";
                res.CommonSettings.ResourceImage = "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\HorizontalNailer\\Noging.png";
                res.Nogging2.ResourceImage = "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + "Noging.png";
                // CommonSettings also switches to the horizontal-nailer icon and preview key on
                // walls.
                res.CommonSettings.PreviewResourceImage = "HorizontalNailerWallFrame";
                res.LConnection.IsVisible = true;
                res.FConnection.IsVisible = true;
                res.Ridge.IsVisible = IsRidgeVisible(res.Ct);
            }
            // Runs after both branches, so the siding or flooring caption on VerticalNogging is
            // always replaced by the vertical nogging caption.
            res.VerticalNogging.DisplayName = FramingLocalizationUtils.GetString("globalCaptionVerticalNoggingTree");
            return res;
        }

        /// <summary>
        /// Copies Ct, Ft and every node reference into TreeInfo. The nodes are shared, not cloned,
        /// so later edits made through either instance, such as the steel tweaks in the ft
        /// constructor, affect both. A null target is ignored.
        /// </summary>
        public void SetTo(TreeNodesInfoVM TreeInfo)
        {
            if (TreeInfo != null)
            {
                TreeInfo.Ct = Ct;
                TreeInfo.Ft = Ft;
                TreeInfo.CommonSettings = CommonSettings;
                TreeInfo.WallFraming = WallFraming;
                TreeInfo.WindowFraming = WindowFraming;
                TreeInfo.DoorFraming = DoorFraming;
                TreeInfo.OpeningFraming = OpeningFraming;
                TreeInfo.LConnection = LConnection;
                TreeInfo.TConnection = TConnection;
                TreeInfo.FConnection = FConnection;
                TreeInfo.VConnection = VConnection;
                TreeInfo.Ridge = Ridge;
                TreeInfo.Nogging = Nogging;
                TreeInfo.Nogging2 = Nogging2;
                TreeInfo.VerticalNogging = VerticalNogging;
                TreeInfo.Brace = Brace;
                TreeInfo.CutOpenings = CutOpenings;
                TreeInfo.HorAdditionalElements = HorAdditionalElements;
                TreeInfo.VerAdditionalElements = VerAdditionalElements;
                TreeInfo.VertHolesElements = VertHolesElements;
                TreeInfo.DetailsOnHorElements = DetailsOnHorElements;
                TreeInfo.DetailsOnStud = DetailsOnStud;
            }
        }

        /// <summary>
        /// Pushes each node's caption, icon and visibility onto the matching real tab, found by
        /// TAG. Each lookup sits in its own try, so a failing tab or a null collection
        /// (FirstOrDefault throws on null) skips just that step. Only the first tab with a given
        /// TAG is updated, and a missing TAG yields null, which the private SetTo ignores.
        /// </summary>
        internal void SetTo(FenvoVan.Wpf.Extensions.ObservableCollections.ObservableCollectionEx<NameIRuleParameterProviderExtended> TreeTabs)
        {
            try
            {
                SetTo(TreeTabs.FirstOrDefault(x => x.TAG == "CommonSettings"), CommonSettings);
            }
            catch { }
            try
            {
                SetTo(TreeTabs.FirstOrDefault(x => x.TAG == "WallFraming"), WallFraming);
            }
            catch { }
            try
            {
                SetTo(TreeTabs.FirstOrDefault(x => x.TAG == "WindowFraming"), WindowFraming);
            }
            catch { }
            try
            {
                SetTo(TreeTabs.FirstOrDefault(x => x.TAG == "DoorFraming"), DoorFraming);
            }
            catch { }
            try
            {
                SetTo(TreeTabs.FirstOrDefault(x => x.TAG == "OpeningFraming"), OpeningFraming);
            }
            catch { }
            try
            {
                SetTo(TreeTabs.FirstOrDefault(x => x.TAG == "LConnection"), LConnection);
            }
            catch { }
            try
            {
                SetTo(TreeTabs.FirstOrDefault(x => x.TAG == "TConnection"), TConnection);
            }
            catch { }
            try
            {
                SetTo(TreeTabs.FirstOrDefault(x => x.TAG == "FConnection"), FConnection);
            }
            catch { }
            try
            {
                SetTo(TreeTabs.FirstOrDefault(x => x.TAG == "VConnection"), VConnection);
            }
            catch { }
            try
            {
                SetTo(TreeTabs.FirstOrDefault(x => x.TAG == "Ridge"), Ridge);
            }
            catch { }
            try
            {
                SetTo(TreeTabs.FirstOrDefault(x => x.TAG == "Nogging"), Nogging);
            }
            catch { }
            try
            {
                SetTo(TreeTabs.FirstOrDefault(x => x.TAG == "Nogging2"), Nogging2);
            }
            catch { }
            try
            {
                SetTo(TreeTabs.FirstOrDefault(x => x.TAG == "VerticalNogging"), VerticalNogging);
            }
            catch { }
            try
            {
                // The "Bridging" and "Bridging2" tabs receive the same Nogging and Nogging2
                // descriptions as the "Nogging" and "Nogging2" tabs.
                SetTo(TreeTabs.FirstOrDefault(x => x.TAG == "Bridging"), Nogging);
            }
            catch { }
            try
            {
                SetTo(TreeTabs.FirstOrDefault(x => x.TAG == "Bridging2"), Nogging2);
            }
            catch { }
            try
            {
                SetTo(TreeTabs.FirstOrDefault(x => x.TAG == "CutOpenings"), CutOpenings);
            }
            catch { }
            try
            {
                SetTo(TreeTabs.FirstOrDefault(x => x.TAG == "Brace"), Brace);
            }
            catch { }
            try
            {
                SetTo(TreeTabs.FirstOrDefault(x => x.TAG == "HorAdditionalElements"), HorAdditionalElements);
            }
            catch { }
            try
            {
                SetTo(TreeTabs.FirstOrDefault(x => x.TAG == "VerAdditionalElements"), VerAdditionalElements);
            }
            catch { }
            try
            {
                // The real tab is tagged "VerHoleElements" while the node property is named
                // VertHolesElements.
                SetTo(TreeTabs.FirstOrDefault(x => x.TAG == "VerHoleElements"), VertHolesElements);
            }
            catch { }
            try
            {
                SetTo(TreeTabs.FirstOrDefault(x => x.TAG == "DetailsOnHorElements"), DetailsOnHorElements);
            }
            catch { }
            try
            {
                SetTo(TreeTabs.FirstOrDefault(x => x.TAG == "DetailsOnStud"), DetailsOnStud);
            }
            catch { }
        }

        /// <summary>
        /// Copies one node's caption and icon onto a real tab. Visibility is copied only when
        /// GLOBAL_SETTINGS.OPEN_ALL_TREE is off; otherwise the tab keeps whatever visibility it
        /// already has.
        /// </summary>
        private void SetTo(NameIRuleParameterProviderExtended realNode, TreeNodeInfoVM nodeInfo)
        {
            try
            {
                // A null realNode means no tab carried that TAG, and it is ignored.
                if (realNode != null)
                {
                    realNode.Name = nodeInfo.DisplayName;
                    realNode.ImageResourceName = nodeInfo.ResourceImage;
                    if (!GLOBAL_SETTINGS.OPEN_ALL_TREE)
                    {
                        realNode.IsVisible = nodeInfo.IsVisible;
                    }
                }
            }
            catch
            {

            }
        }
        /// <summary>
        /// Maps a tab tag and stud type to a preview-image key, formed as a Ct-based title plus a
        /// fixed suffix. With Ct Batting, tag "DoorFraming" and KingStud, for example, the result
        /// is "BattenDoorFraming_King_Studs". Wood walls and unlisted configurations use an empty
        /// title, giving plain keys such as "WindowFraming_Sill".
        /// </summary>
        public string GetPreviewImage(string tag, StudType studType)
        {
            string title = "";
            // Siding shares the "Log" title with WoodLog. Wood only gets "Floor" when Ft is not
            // WallFrame, and roof Wood trees also map to "Floor".
            switch (Ct)
            {
                case ConfigurationType.WoodLog:
                    title = "Log";
                    break;
                case ConfigurationType.VerticalSiding:
                    title = "VerticalSiding";
                    break;
                case ConfigurationType.Siding:
                    title = "Log";
                    break;
                case ConfigurationType.Batting:
                    title = "Batten";
                    break;
                case ConfigurationType.Wood:
                    if (Ft != FrameHostType.WallFrame)
                    {
                        title = "Floor";
                    }
                    break;
                default:
                    break;
            }

            try
            {
                switch (tag)
                {
                    // OpeningFraming and WindowFraming share the window stud mapping. Stud types
                    // not listed fall back to the node's own stored preview key.
                    case "OpeningFraming":
                        switch (studType)
                        {
                            case StudType.TopSupportHeaderStud:
                            case StudType.HeaderStud:
                                return title + "WindowFraming_Header";
                            case StudType.KingStud:
                                return title + "WindowFraming_King_Studs";
                            case StudType.SillStud:
                                return title + "WindowFraming_Sill";
                            case StudType.TrimmerStud:
                                return title + "WindowFraming_Trimmer_Studs";
                            case StudType.TopTrimmerStud:
                                return title + "WindowFraming_Top_Trimmer_Studs";
                            case StudType.BottomCripleStud:
                                return title + "WindowFraming_Bottom_Cripple_Studs";
                            case StudType.TopCrippleStud:
                                return title + "WindowFraming_Top_Cripple_Studs";
                            case StudType.BottomTrimmerStud:
                                return title + "WindowFraming_Bottom_Trimmer_Studs";
                            default:
                                break;
                        }
                        return WindowFraming.PreviewResourceImage;
                    case "WindowFraming":
                        switch (studType)
                        {
                            case StudType.TopSupportHeaderStud:
                            case StudType.HeaderStud:
                                return title + "WindowFraming_Header";
                            case StudType.KingStud:
                                return title + "WindowFraming_King_Studs";
                            case StudType.SillStud:
                                return title + "WindowFraming_Sill";
                            case StudType.TrimmerStud:
                                return title + "WindowFraming_Trimmer_Studs";
                            case StudType.TopTrimmerStud:
                                return title + "WindowFraming_Top_Trimmer_Studs";
                            case StudType.BottomCripleStud:
                                return title + "WindowFraming_Bottom_Cripple_Studs";
                            case StudType.TopCrippleStud:
                                return title + "WindowFraming_Top_Cripple_Studs";
                            case StudType.BottomTrimmerStud:
                                return title + "WindowFraming_Bottom_Trimmer_Studs";
                            default:
                                break;
                        }
                        return WindowFraming.PreviewResourceImage;
                    // Door openings have their own keys for most stud types. A sill uses the
                    // window sill key, and bottom cripple and bottom trimmer studs fall back to
                    // DoorFraming's stored preview.
                    case "DoorFraming":
                        switch (studType)
                        {
                            case StudType.TopSupportHeaderStud:
                            case StudType.HeaderStud:
                                return title + "DoorFraming_Header";
                            case StudType.KingStud:
                                return title + "DoorFraming_King_Studs";
                            case StudType.SillStud:
                                return title + "WindowFraming_Sill";
                            case StudType.TrimmerStud:
                                return title + "DoorFraming_Trimmer_Studs";
                            case StudType.TopTrimmerStud:
                                return title + "DoorFraming_Top_Trimmer_Studs";
                            case StudType.TopCrippleStud:
                                return title + "DoorFraming_Top_Cripple_Studs";
                            case StudType.BottomCripleStud:
                            case StudType.BottomTrimmerStud:
                            default:
                                break;
                        }
                        return DoorFraming.PreviewResourceImage;
                    // Any other tag is treated as plain wall framing. For BottomStud the tag
                    // itself selects between the cut, not-cut and plain bottom-plate images.
                    default:
                        switch (studType)
                        {
                            case StudType.TopStud:
                                return title + "WallFraming_Top_Plate";
                            case StudType.BottomStud:
                                switch (tag)
                                {
                                    case "Bottom_Plate_Cut":
                                        return title + "WallFraming_Bottom_Plate_Cut";
                                    case "Bottom_Plate__Not_Cut":
                                        return title + "WallFraming_Bottom_Plate__Not_Cut";
                                    default:
                                        return title + "WallFraming_Bottom_Plate";
                                }
                            // Nogging studs append the tag directly. A Wood floor tree with tag
                            // "Nogging", for example, gives "FloorNogging".
                            case StudType.NoggingStud:
                                return title + tag;
                            case StudType.VerticalStud:
                                return title + "WallFraming_Vertical_Stud";
                            // Free-end studs and any unlisted stud type use the generic
                            // opening-frame preview with the title prefix.
                            case StudType.WallEndFEnd:
                            default:
                                return title + "OpeningFrame";
                        }
                }
            }
            catch
            {
            }
            // Every path through the switch returns, so this line is reached only when the try
            // block throws.
            return OpeningFraming.PreviewResourceImage;
        }

        /// <summary>
        /// Renames the rule-parameter providers under each tree tab from their stud type via
        /// GetTabName, adding an index suffix for nogging entries. Providers of double-tab openings
        /// also have their nested providers renamed.
        /// </summary>
        public void SetTabNames(ObservableCollectionEx<NameIRuleParameterProviderExtended> treeTabs, StructuralMaterialType mt)
        {
            try
            {
                // A null collection leaves every caption unchanged.
                if (treeTabs != null)
                {
                    foreach (NameIRuleParameterProviderExtended item in treeTabs)
                    {
                        // Each tab has its own try. An exception while renaming one tab abandons
                        // that tab's remaining providers but moves on to the next tab.
                        try
                        {
                            if (item?.RuleParamProvider != null)
                            {
                                // Tabs with these five TAGs keep their provider captions
                                // untouched.
                                if (item.TAG != "DetailsOnHorElements" && item.TAG != "VerHoleElements" && item.TAG != "DetailsOnStud" && item.TAG != "AdditionalDetails" && item.TAG != "HorAdditionalElements")
                                {
                                    foreach (IRuleParameterExtendedProvider elmProv in item.RuleParamProvider)
                                    {
                                        // Providers tagged CustomDisplayName keep their caption
                                        // and are also excluded from the nested opening walk
                                        // below.
                                        if (elmProv.TAG != "CustomDisplayName")
                                        {
                                            // These three tags keep their own caption. The opening
                                            // walk below still runs for them, because it sits
                                            // outside this check.
                                            if (elmProv.TAG != "CustomHeaderSill" && elmProv.TAG != "JoinedOpeningBottomTrimmer" && elmProv.TAG != "JoinedTrimmerCustomType")
                                            {
                                                // GetTabName prefers the stud-type name and falls
                                                // back to the provider's GroupName when the stud
                                                // type is INVALID or yields a blank name.
                                                var TabName = GetTabName(Ct, elmProv.TAG, elmProv.GroupName, elmProv.StudsType, mt);
                                                switch (elmProv)
                                                {
                                                    case NoggingInfoVM elm:
                                                        // Nogging entries get a suffix from
                                                        // GetRomanNumberFromIndexSkipFirst of their Index,
                                                        // and blocks get a suffix from GetIndexString.
                                                        elmProv.DisplayName = TabName + NoggingInfoVM.GetRomanNumberFromIndexSkipFirst(elm.Index);
                                                        break;
                                                    case NoggingBlockVm block:
                                                        elmProv.DisplayName = TabName + block.GetIndexString();
                                                        break;
                                                    default:
                                                        elmProv.DisplayName = TabName;
                                                        break;
                                                }
                                            }
                                            // Double-tab openings hold further providers inside
                                            // their rule parameters. Any parameter whose value is
                                            // a provider collection is walked one level deep.
                                            if (elmProv is FenvoVan.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.ViewModel.Openings.DoubleTabOpeningRuleParameterProviderBase openingRuleParameterProviderBase)
                                            {
                                                try
                                                {
                                                    foreach (var rp in openingRuleParameterProviderBase.RuleParameters)
                                                    {
                                                        // Only values that are an ObservableCollectionEx of
                                                        // providers are renamed. Other parameter values are
                                                        // skipped.
                                                        if (rp.ValueObject is ObservableCollectionEx<IRuleParameterExtendedProvider> groupModel)
                                                        {
                                                            foreach (var elm in groupModel)
                                                            {
                                                                // The nested skip list is shorter than the outer
                                                                // one: only null entries, CustomHeaderSill and
                                                                // CustomDisplayName are left alone.
                                                                if (elm != null && elm.TAG != "CustomHeaderSill" && elm.TAG != "CustomDisplayName")
                                                                {
                                                                    var TabName = GetTabName(Ct, elm.TAG, elm.GroupName, elm.StudsType, mt);
                                                                    switch (elm)
                                                                    {
                                                                        case NoggingInfoVM nElm:
                                                                            elm.DisplayName = TabName + NoggingInfoVM.GetRomanNumberFromIndexSkipFirst(nElm.Index);
                                                                            break;
                                                                        case NoggingBlockVm block:
                                                                            elm.DisplayName = TabName + block.GetIndexString();
                                                                            break;
                                                                        default:
                                                                            elm.DisplayName = TabName;
                                                                            break;
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                                catch
                                                {
                                                }
                                            }
                                        }
                                    }
                                }
                            }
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

        /// <summary>
        /// Returns the stud-type name from StudTypeUtilities for the given configuration, material
        /// and tab tag when one exists, and defaultValue otherwise. StudType.INVALID, a blank or
        /// whitespace name, or an exception thrown by the lookup all yield defaultValue.
        /// </summary>
        string GetTabName(ConfigurationType ct, string tabTag, string defaultValue, StudType st, StructuralMaterialType mt)
        {
            try
            {
                if (st != StudType.INVALID)
                {
                    // The name depends on the tree's Ct and the material passed to SetTabNames, so
                    // the same stud type can be named differently in log, siding or floor trees.
                    var studTypeName = StudTypeUtilities.GetEnumName(st, ct, mt, tabTag);
                    if (!string.IsNullOrWhiteSpace(studTypeName))
                    {
                        return studTypeName;
                    }
                }
            }
            catch { }
            // This fallback is the GroupName supplied by SetTabNames.
            return defaultValue;
        }
    }
}
