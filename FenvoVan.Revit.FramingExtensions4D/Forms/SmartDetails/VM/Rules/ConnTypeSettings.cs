/*
 * Holds one connection search rule for smart details and serves it both as XML-serialized settings
 * and as a WPF view model. Properties without [XmlIgnore] carry the persisted values: connection
 * type and direction, searched categories, distances, chosen element type, host filter, offsets
 * and cut mode. The [XmlIgnore] properties derive labels, tooltip keys and enabled or visible
 * flags from those values. Setters raise change notifications, and the PropertyChangedMY override
 * reacts to a handful of property names by recomputing flags, running ConnTypeSettingsValidator,
 * clearing the chosen type or rebuilding its preview image. Helper view models for categories,
 * directions and the searching-rule combo box are created lazily and are given this instance, so
 * they work on its state.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Controls;
using System.Windows.Media;
using System.Xml.Serialization;
using FenvoVan.Common.Filtering.Interfaces;
using FenvoVan.CommonControls.Filtering.Implementations.Persistance;
using FenvoVan.CommonControls.Filtering.Implementations.RecursiveFilter;
using FenvoVan.CommonControls.Filtering.Implementations.RecursiveFilter.Model;
using FenvoVan.CompoundStructureExtensions.Configurations;
using FenvoVan.ElementExtentions;
using FenvoVan.ElementUtils;
using FenvoVan.Geometry.Extensions;
using FenvoVan.Revit.FramingExtensions4D.Forms.SmartDetails.Model;
using FenvoVan.Revit.FramingExtensions4D.Forms.SmartDetails.Model.Configurations;
using FenvoVan.Revit.FramingExtensions4D.Forms.SmartDetails.VM.Tabs;
using FenvoVan.Revit.FramingExtensions4D.Forms.SmartDetails.WorkShop;
using FenvoVan.Revit.FramingExtensions4D.Forms.SmartDetails.WorkShop.DirectionConverting;
using FenvoVan.Revit.FramingExtensions4D.Forms.SmartDetails.WorkShop.Extensions;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using FenvoVan.Utilities.Extensions;
using FenvoVan.Wpf.Extensions.EventsHandlers;
using System.Windows;
using Ac.Mui;
using FenvoVan.Revit.FramingExtensions4D.Forms.SmartDetails.WorkShop.ConnTypesViewModel;
using FenvoVan.Wpf.StringExtensions;
using System.Windows.Interop;
using FenvoVan.BimCore.Filtering;
using FenvoVan.BimCore.Services.ElementFilterProviders;
using FenvoVan.Common.Filtering.Implementations;
using FenvoVan.Common.ValueProviders.Interfaces;
using FenvoVan.ElementExtentions.Color;
using FenvoVan.Revit.FramingExtensions4D.Forms.SmartDetails.WorkShop.VMs;
using FenvoVan.Revit.FramingExtensions4D.SmartDetails.VM.Tabs;

namespace FenvoVan.Revit.FramingExtensions4D.Forms.SmartDetails.VM.Rules
{
    /// <summary>
    /// Inherits OnPropertyChanged and the virtual PropertyChangedMY from TypeElementData. The
    /// override below calls the base handler first and then adds its own reactions, so it extends
    /// the base handling rather than replacing it.
    /// </summary>
    public class ConnTypeSettings : TypeElementData
    {
        #region Declarations

        /// <summary>
        /// The default target category is structural framing. Its setter also refreshes the
        /// maximal-distance label.
        /// </summary>
        private ConnectToCategory _connectToCategory = ConnectToCategory.StructuralFraming;
        /// <summary>
        /// The default maximum search distance is 1. Nothing in this class converts or range-checks
        /// the value.
        /// </summary>
        private double _maximalSearchingDistance = 1;
        private string displayName = "Layout Correction";
        private bool isEnabledMaximalGap = true;
        private ConnectionType _connectionType;
        private ConnectionDirection _connectionDirection;
        private bool _isEnabledIntersectionFamily = true;
        private bool _enabledGroupBox;
        private bool _isEnabled;
        private bool _enabledIntersectionFamilyAndType;
        private string _familyTypeName = "";
        private string _familyName = "";
        private string _familySymboUID = "";
        /// <summary>
        /// -1 means no element type is chosen. FamilySymbolId wraps this number in an ElementId,
        /// and assigning a null ElementId writes -1 back here.
        /// </summary>
        private long _familySymbolID = -1;
        private bool _useOnlyIntersectionFamilyNotType;
        private DocumentsType _searchConnectedElementInDocument = DocumentsType.CurrentDocument;
        /// <summary>
        /// (BuiltInCategory)(-1) is BuiltInCategory.INVALID and stands for "no single category". A
        /// non-invalid value here is a legacy single category that the Categories getter moves into
        /// the list.
        /// </summary>
        private BuiltInCategory _category = (BuiltInCategory) (-1);
        private string _name = "";
        /// <summary>
        /// Numeric mirror of _category. It is rewritten only when the CategoryId getter runs, so it
        /// can lag behind _category until something reads CategoryId.
        /// </summary>
        public long CategoryID = -1;
        /// <summary>
        /// By default the connected element is not cut by the detail.
        /// </summary>
        private CutConnectedElementWithDetailType _cutConnectedElementWithDetailType = CutConnectedElementWithDetailType.No;
        private RecursiveFilterSetModel _hostFilter;
        private List<BuiltInCategory> _categories;
        /// <summary>
        /// The orientation used for virtual-intersection details defaults to Vertical.
        /// </summary>
        private LineBasedElementPlacementType _intersectingDetailsOrientation = LineBasedElementPlacementType.Vertical;
        public SearchingRuleClass SearchingRuleClass;
        private SearchingRuleClassComboBoxVm _searchingRuleClassComboBoxVm;
        private ConnectionDirections _connectionDirections;
        private ConnectionDirectionViewModel _connectionDirectionsVm;
        private double _endOffsetLimit;
        private double _startOffsetLimit;
        private SearchForCategoriesViewModel _categoriesVm;
        private ImageSource _typePreviewImage;

        #endregion

        public bool PlaceDetailsByConnectedElementDirection { get; set; }
        public bool PlaceDetailOnOppositeSideWhenLButt { get; set; }

        public LineBasedElementPlacementType VirtualIntersectingDetailsOrientation
        {
            get
            {
                return _intersectingDetailsOrientation;
            }
            set
            {
                _intersectingDetailsOrientation = value;
                OnPropertyChanged(nameof(VirtualIntersectingDetailsOrientation));
            }
        }


        /// <summary>
        /// Win32 call that frees a GDI object. PropertyChangedMY uses it to release the HBITMAP
        /// created for the type preview, which .NET does not free on its own.
        /// </summary>
        [DllImport("gdi32.dll")]
        public static extern bool DeleteObject(IntPtr hObject);

        #region Properties

        /// <summary>
        /// Legacy filter settings. HostFilter converts them into a recursive filter model the first
        /// time it is read.
        /// </summary>
        public ConnectionFamilyTypeFilter Filter { get; set; } = new ConnectionFamilyTypeFilter();

        public List<BuiltInCategory> Categories
        {
            get
            {
                // Lazy creation also migrates data. A rule stored with the old single Category
                // gets that category as the only entry of the new list.
                if (_categories == null)
                {
                    _categories = new List<BuiltInCategory>();

                    if (Category != (BuiltInCategory)(-1))
                    {
                        _categories.Add(Category);

                        // Assigning INVALID clears the legacy value. Because the Category setter
                        // only rebuilds the list for valid categories, the list built just above
                        // is kept. Example: a rule stored with OST_Walls yields Categories =
                        // [OST_Walls] and Category = INVALID.
                        Category = (BuiltInCategory)(-1);
                    }
                }

                return _categories;
            }
            // Both single-category flags depend on Categories.Count, so they are re-announced
            // whenever a new list is assigned.
            set
            {
                _categories = value;
                _categoriesVm?.Refresh();
                OnPropertyChanged(nameof(Categories));
                OnPropertyChanged(nameof(IsSingleCategoryWithPickableFamilySymbolTypes));
                OnPropertyChanged(nameof(IsSingleCategoryWithPickableAnyTypes));
            }
        }

        private bool _doNotCheckIntersectionToConnectionElementFromFoundPointInSearchDirection;


        public bool DoNotCheckIntersectionToConnectionElementFromFoundPointInSearchDirection
        {
            get => _doNotCheckIntersectionToConnectionElementFromFoundPointInSearchDirection;
            set
            {
                _doNotCheckIntersectionToConnectionElementFromFoundPointInSearchDirection = value;
                OnPropertyChanged("CheckIntersectionToConnectionElementFromFoundPointInSearchDirection");
            }
        }


        public ConnectionDirection ConnectionDirection
        {
            get
            {
                // Start- or end-specific direction variants are folded into their simple form. The
                // result is written back to the field, so a stored variant is permanently replaced
                // the first time the getter runs.
                if (_connectionDirection.IsStartOrEndConnectionVariation())
                {
                    _connectionDirection = _connectionDirection.ConvertToSimpleConnectionFromStartOrEndConnection();
                }

                return _connectionDirection;
            }
            set
            {
                _connectionDirection = value;
            }
        }




        /// <summary>
        /// UI-facing alias of ConnectionDirection, not serialized. Setting it also tells the
        /// searching-rule combo box view model that the direction changed. It raises no
        /// PropertyChanged itself; OnConnectionDirectionsChanged and the ConnectionType handler
        /// announce it.
        /// </summary>
        [XmlIgnore]
        public ConnectionDirection ConnectionDirectionUI
        {
            get
            {
                return ConnectionDirection;
            }
            set
            {
                ConnectionDirection = value;
                SearchingRuleClassComboBoxVm.OnConnectionDirectionChanged();
            }
        }

        /// <summary>
        /// Runs when the shared ConnectionDirections object reports "Directions". It re-announces
        /// every direction-dependent flag and refreshes the category view model, since the
        /// available categories may follow the direction.
        /// </summary>
        private void OnConnectionDirectionsChanged()
        {
            OnPropertyChanged(nameof(ConnectionDirection));
            OnPropertyChanged(nameof(ConnectionDirectionUI));
            OnPropertyChanged(nameof(EnabledConnectionFamilyBrowser));
            OnPropertyChanged(nameof(EnabledWallJoinsSubType));
            OnPropertyChanged(nameof(EnabledAdditionalChecks));
            OnPropertyChanged("EnabledPlaceDetailOnOppositeSideWhenLButt");
            CategoriesVm.Refresh();
        }


        /// <summary>
        /// Changes the direction without going through the UI path. It asks the direction view
        /// model to recompute the directions it offers, but raises no PropertyChanged for
        /// ConnectionDirection.
        /// </summary>
        public void OverrideConnectionDirection(ConnectionDirection newValue)
        {
            ConnectionDirection = newValue;
            ConnectionDirectionsVm.AvailableDirectionsChanged();
        }

        /// <summary>
        /// Plain storage used by serialization; the setter raises no notification and refreshes
        /// nothing. UI edits go through ConnectionTypeUi, which writes the same field.
        /// </summary>
        public ConnectionType ConnectionType
        {
            get
            {
                return _connectionType;
            }
            set
            {
                _connectionType = value;
            }
        }


        /// <summary>
        /// This group of private helpers each returns a tooltip-key suffix when the configuration
        /// category of the category view model matches, and "" otherwise. They read the
        /// _categoriesVm field directly, so it must already exist when SearchingRuleClassTooltipKey
        /// is read.
        /// </summary>
        [XmlIgnore]
        private string GetCategoryTooltip_W
        {
            get
            {
                if (_categoriesVm.BicOfConfiguration == BuiltInCategory.OST_Walls)
                {
                    return "_W";
                }
                return "";
            }
        }
        
        [XmlIgnore]
        private string GetCategoryTooltip_P
        {
            get
            {
                if (_categoriesVm.BicOfConfiguration == BuiltInCategory.OST_Parts)
                {
                    return "_P";
                }
                return "";
            }
        } 
        
        [XmlIgnore]
        private string GetCategoryTooltip_W_P
        {
            get
            {
                // Both walls and parts yield "_W_P". For a wall configuration, "_W" and "_W_P" are
                // therefore both non-empty, and each tooltip case below picks only the suffixes it
                // needs.
                if (_categoriesVm.BicOfConfiguration == BuiltInCategory.OST_Walls || _categoriesVm.BicOfConfiguration == BuiltInCategory.OST_Parts)
                {
                    return "_W_P";
                }
                return "";
            }
        } 
        [XmlIgnore]
        private string GetCategoryTooltip_F_R_StrFound
        {
            get
            {
                if (_categoriesVm.BicOfConfiguration == BuiltInCategory.OST_Floors || _categoriesVm.BicOfConfiguration == BuiltInCategory.OST_Roofs || _categoriesVm.BicOfConfiguration == BuiltInCategory.OST_StructuralFoundation)
                {
                    return "_F_R_StrFound";
                }
                return "";
            }
        }
        [XmlIgnore]
        private string GetCategoryTooltip_StrFr
        {
            get
            {
                if (_categoriesVm.BicOfConfiguration == BuiltInCategory.OST_StructuralFraming)
                {
                    return "_StrFr";
                }
                return "";
            }
        }
        
        [XmlIgnore]
        private string GetCategoryTooltip_Col
        {
            get
            {
                if (_categoriesVm.BicOfConfiguration == BuiltInCategory.OST_Columns || _categoriesVm.BicOfConfiguration == BuiltInCategory.OST_StructuralColumns)
                {
                    return "_Col";
                }
                return "";
            }
        }


        /// <summary>
        /// Created on first access with this instance as its owner. ConnectionDirectionUI and
        /// ConnectionTypeUi call into it, so it comes into existence on the first direction or type
        /// change if nothing read it earlier.
        /// </summary>
        [XmlIgnore]
        public SearchingRuleClassComboBoxVm SearchingRuleClassComboBoxVm
        {
            get
            {
                if (_searchingRuleClassComboBoxVm == null)
                {
                    _searchingRuleClassComboBoxVm = new SearchingRuleClassComboBoxVm(this);
                }
                return _searchingRuleClassComboBoxVm;
            }
        }
        
        /// <summary>
        /// вывод подсказки в комбобоксе с условиями поиска в зависимости от заданных настроек
        /// </summary>
        [XmlIgnore]
        public string SearchingRuleClassTooltipKey
        {
            get
            {                           
                // The key is a base name per connection type followed by the category suffixes
                // that apply. Example: Vertical with a wall configuration gives
                // "TopAndBottomVirtualIntersection_W_P", because the floor, roof and framing
                // suffixes are empty.
                switch (_connectionType)
                {
                    case ConnectionType.Vertical:
                        return $"TopAndBottomVirtualIntersection{GetCategoryTooltip_W_P}{GetCategoryTooltip_F_R_StrFound}{GetCategoryTooltip_StrFr}";
                    
                    case ConnectionType.Horizontal:
                        // Floor, roof, foundation or part configurations switch to the combined
                        // start/end-or-left/right key. Example: Horizontal with OST_Floors gives
                        // "StartEndVirtualIntersection_OR_LeftAndRightVirtualIntersection_F_R_StrFound".
                        // With OST_Columns it falls through to
                        // "LeftAndRightVirtualIntersection_Col".
                        if (!string.IsNullOrEmpty(GetCategoryTooltip_F_R_StrFound + GetCategoryTooltip_P))
                        {
                            return $"StartEndVirtualIntersection_OR_LeftAndRightVirtualIntersection{GetCategoryTooltip_F_R_StrFound}{GetCategoryTooltip_P}";
                        }
                        
                        return $"LeftAndRightVirtualIntersection{GetCategoryTooltip_Col}{GetCategoryTooltip_StrFr}";
                    
                    case ConnectionType.VerticalConnections:
                        return $"TAndBConnections{GetCategoryTooltip_W_P}{GetCategoryTooltip_F_R_StrFound}{GetCategoryTooltip_StrFr}{GetCategoryTooltip_Col}";
                    
                    case ConnectionType.HorizontalConnections:
                        return $"LAndRConnections{GetCategoryTooltip_F_R_StrFound}{GetCategoryTooltip_StrFr}{GetCategoryTooltip_Col}{GetCategoryTooltip_W}";
                    
                    case ConnectionType.StrFramingJoins:
                        return $"StructuralFramingJoins{GetCategoryTooltip_StrFr}";
                       
                    case ConnectionType.TopAndBottomFaces:
                        return $"TAndBElementFaces{GetCategoryTooltip_StrFr}{GetCategoryTooltip_W_P}";
                    
                    case ConnectionType.StartAndEndFaces:
                        return $"StartAndEndElementFaces{GetCategoryTooltip_StrFr}{GetCategoryTooltip_W_P}";
                    
                    case ConnectionType.HorizontalRealIntersection:
                        return $"LeftAndRightRealIntersection{GetCategoryTooltip_F_R_StrFound}{GetCategoryTooltip_StrFr}{GetCategoryTooltip_Col}{GetCategoryTooltip_P}{GetCategoryTooltip_W}";
                    
                    case ConnectionType.PartJoins:
                        return $"PartJoins{GetCategoryTooltip_P}";
                    
                    case ConnectionType.StrColumnToStrFramingJoins:
                        return $"ColumnAndFramingJoins{GetCategoryTooltip_Col}";
                    
                    case ConnectionType.StartEndVirtualIntersection:
                        
                        // The same category test as the Horizontal case, so both types share the
                        // combined key for floors, roofs, foundations and parts.
                        if (!string.IsNullOrEmpty(GetCategoryTooltip_F_R_StrFound + GetCategoryTooltip_P))
                        {
                            return $"StartEndVirtualIntersection_OR_LeftAndRightVirtualIntersection{GetCategoryTooltip_F_R_StrFound}{GetCategoryTooltip_P}";
                        }
                        return $"StartEndVirtualIntersection{GetCategoryTooltip_W}";
                    
                    case ConnectionType.WallJoins:
                        return $"WallJoins{GetCategoryTooltip_W}";
                    
                    case ConnectionType.StartEndConnections:
                        return $"StartEndConnections{GetCategoryTooltip_W}";
                    // Both no-intersection types, and any type not listed, get the generic key.
                    case ConnectionType.VerticalNoIntersection:
                    case ConnectionType.HorizontalNoIntersection:
                        return $"cbSearchingRuleClass1";
                    default:
                        return $"cbSearchingRuleClass1";
                }
            }
        }

        /// <summary>
        /// Setter used by the UI. It writes the field, then re-announces the tooltip key, the type
        /// and the single-category flags. It refreshes the category and direction view models only
        /// after the new type is stored, and finally notifies the combo box view model.
        /// </summary>
        [XmlIgnore]
        public ConnectionType ConnectionTypeUi
        {
            get
            {
                return _connectionType;
            }
            set
            {
                _connectionType = value;
                OnPropertyChanged(nameof(SearchingRuleClassTooltipKey));
                OnPropertyChanged(nameof(ConnectionType));
                CategoriesVm.Refresh();
                ConnectionDirectionsVm?.AvailableDirectionsChanged();
                OnPropertyChanged(nameof(IsSingleCategory));

                OnPropertyChanged(nameof(EnabledIntersectionFamilyAndType));
                OnPropertyChanged(nameof(IsSingleCategoryWithPickableFamilySymbolTypes));
                OnPropertyChanged(nameof(IsSingleCategoryWithPickableAnyTypes));
                SearchingRuleClassComboBoxVm.OnConnectionDirectionChanged();
            }
        }
        
        /// <summary>
        /// Indicate that the Connection are between to elements of the same time only. Example : Wall joing IsSingleCategory=true, but all connection rule between wall and column IsSingleCategory = false.
        /// Usually occurs when CategoriesVm return single category at GetSearchCategories
        /// </summary>
        [XmlIgnore]
        public bool IsSingleCategory
        {
            get
            {
                // A disabled rule counts as single-category, as does any type for which
                // IsSingleCategoryJoins holds.
                return !IsEnabled || ConnectionType.IsSingleCategoryJoins();
            }
        }

        public ConnTypeSettings()
        {
        }

        public ConnectionDirections ConnectionDirections
        {
            get
            {
                // Lazy creation goes through the setter, so the first read also subscribes to the
                // object and builds the direction view model. The object starts from the current
                // ConnectionDirection.
                if (_connectionDirections == null)
                {
                    ConnectionDirections = new ConnectionDirections(ConnectionDirection);
                }
                return _connectionDirections;
            }
            set
            {
                _connectionDirections = value;
                if (_connectionDirections != null)
                {
                    // Subscribes PropertyChangedMY through a weak handler. The lambda tells the
                    // helper how to detach it from this same object. Direction changes then reach
                    // PropertyChangedMY as "Directions".
                    _connectionDirections.PropertyChanged += EventHandlerUtils.MakeWeakSpecial<PropertyChangedEventHandler>(PropertyChangedMY, h=>_connectionDirections.PropertyChanged-=h);
                    // A new direction view model is built for each new ConnectionDirections. It
                    // keeps the category of the previous view model, or INVALID when none existed
                    // yet.
                    _connectionDirectionsVm = new ConnectionDirectionViewModel(this, _connectionDirectionsVm?.GetBuiltInCategory() ?? BuiltInCategory.INVALID);
                    OnPropertyChanged(nameof(ConnectionDirectionsVm));
                }
            }
        }

        public ConnectionDirectionViewModel ConnectionDirectionsVm
        {
            get
            {
                // Created with INVALID when nothing assigned ConnectionDirections first. Assigning
                // ConnectionDirections later replaces this instance.
                if (_connectionDirectionsVm==null)
                {
                    _connectionDirectionsVm = new ConnectionDirectionViewModel(this, BuiltInCategory.INVALID);
                }


                return _connectionDirectionsVm;
            }
        }


    
        #endregion

        public ConnectToCategory ConnectToCategory
        {
            get
            {
                return _connectToCategory;
            }
            set
            {
                _connectToCategory = value;
                // The string name matches the branch in PropertyChangedMY that recomputes the gap
                // and family flags.
                OnPropertyChanged("ConnectToCategory");
                OnPropertyChanged(nameof(LabelMaximalSearchingDistance));
            }
        }

    
        /// <summary>
        /// Мин растояние
        /// </summary>
        public double MinimalSearchingDistance
        {
            get
            {
                return _minimalSearchingDistance;
            }
            set
            {
                // The meaning of this value depends on the connection type. For the two face
                // types, its label becomes the maximum gap; see GetLabelMinSearchingDistance.
                _minimalSearchingDistance = value;
                OnPropertyChanged("MinimalSearchingDistance");
            }
        }


        /// <summary>
        /// Макс растояние 
        /// </summary>
        public double MaximalSearchingDistance
        {
            get
            {
                return _maximalSearchingDistance;
            }
            set
            {
                _maximalSearchingDistance = value;
                OnPropertyChanged(nameof(MaximalSearchingDistance));
            }
        }
        
        /// <summary>
        /// Declared after its property; it defaults to 0.
        /// </summary>
        private double _minimalSearchingDistance ;

        /// <summary>
        /// Display text only: not serialized, and its setter raises no notification.
        /// </summary>
        [XmlIgnore]
        public string DisplayName
        {
            get
            {
                return displayName;
            }
            set
            {
                displayName = value;
            }
        }
        /// <summary>
        /// Caption for the minimum/maximum pair. It switches between a gap caption and a
        /// search-distance caption according to IsFacesConnection.
        /// </summary>
        [XmlIgnore]
        public string LabelMinimalSearchingDistance
        {
            get
            {
                return GetLabelMinimalSearchingDistance();
            }

        }
        [XmlIgnore]
        public string LabelMinSearchingDistance
        {
            get
            {
                return GetLabelMinSearchingDistance();
            }

        }
        /// <summary>
        /// For the two face types, the minimum field is shown as the maximum gap; for every other
        /// type, as a plain minimum.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetLabelMinSearchingDistance()
        {
            if (ConnectionType == ConnectionType.TopAndBottomFaces || ConnectionType == ConnectionType.StartAndEndFaces)
                return Localization.GetString("labelMaxGap");
            return Localization.GetString("labelMin");
        }
        [XmlIgnore]
        public string LabelMaxSearchingDistance
        {
            get
            {
                return GetLabelMaxSearchingDistance();
            }

        }

        /// <summary>
        /// For the two face types, the maximum field is shown as the minimum solid depth; otherwise
        /// as a plain maximum.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetLabelMaxSearchingDistance()
        {
            if (ConnectionType == ConnectionType.TopAndBottomFaces || ConnectionType == ConnectionType.StartAndEndFaces)
                return Localization.GetString("labelMinSolidDepth");
            return Localization.GetString("labelMax");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetLabelMinimalSearchingDistance()
        {
            if (ConnectionType.IsFacesConnection())
            {
                return Localization.GetString("globalCaptionMinMaxGap");
            }
            else
            {
                return Localization.GetString("globalCaptionSearchingDistanceMinMax");
            }
        }

        [XmlIgnore]
        public string LabelMaximalSearchingDistance
        {
            get
            {
                // Unlike the other labels, this one returns fixed English text instead of a
                // localized string. It is re-announced from the ConnectToCategory setter and from
                // the ConnectionType handler.
                if (ConnectionType.IsFacesConnection())
                {
                    return "Min Solid Depth";
                }

                return "Max Distance";
            }

        }

        public bool IsEnabledMaximalGap
        {
            get
            {
                return isEnabledMaximalGap;
            }
            set
            {
                isEnabledMaximalGap = value;
                OnPropertyChanged("IsEnabledMaximalGap");
            }
        }

        [XmlIgnore]
        public bool EnabledGroupBox
        {
            get
            {
                return _enabledGroupBox;
            }
            set
            {
                _enabledGroupBox = value;
                OnPropertyChanged("EnabledGroupBox");
            }
        }


        [XmlIgnore]
        public bool IsEnabled
        {
            get
            {
                return _isEnabled;
            }
            // Also re-announces EnabledConnectionDirection, because that flag is derived from
            // IsEnabled.
            set
            {
                _isEnabled = value;
                OnPropertyChanged("IsEnabled");
                OnPropertyChanged(nameof(EnabledConnectionDirection));
            }
        }
        
        [XmlIgnore]
        public bool EnabledConnectionDirection
        {
            get
            {
                // Directions are editable only on an enabled rule that is not a faces connection.
                return IsEnabled && !ConnectionType.IsFacesConnection();
            }
            set
            {
                // Setting this writes the same _isEnabled flag as IsEnabled and announces
                // IsEnabled, so it acts as a second entry point to that flag.
                _isEnabled = value;
                OnPropertyChanged("IsEnabled");
            }
        }
        
        [XmlIgnore]
        public bool EnabledWallJoinsSubType
        {
            get
            {
                // The wall-join subtype applies only to enabled WallJoins rules.
                return IsEnabled && ConnectionType == ConnectionType.WallJoins;
            }
        }

        [XmlIgnore]
        public bool IsSingleCategoryWithPickableFamilySymbolTypes
        {
            get
            {
                // Type picking needs exactly one category, and that category must be family based.
                // Reading Categories here can trigger the legacy Category migration.
                return IsEnabled && Categories.Count == 1 && SmartDetailSupportedCategories.IsFamilyBasedCategory(Categories.FirstOrDefault(), false);
            }
        }

        [XmlIgnore] public bool IsSingleCategoryWithPickableAnyTypes
        {
            get
            {
                return IsEnabled && Categories.Count == 1;
            }
        }

        public bool EnabledIntersectionFamilyAndType
        {
            // The getter derives the value from ConnectionType alone and does not read
            // _enabledIntersectionFamilyAndType. Assigning it therefore mainly serves to raise
            // notifications for the dependent flags listed in the setter.
            get
            {
                return ConnectionType.IsValidConnection() && ConnectionType != ConnectionType.TopAndBottomFaces && ConnectionType != ConnectionType.StartAndEndFaces;
            }
            set
            {
                _enabledIntersectionFamilyAndType = value;
                OnPropertyChanged(nameof(EnabledIntersectionFamilyAndType));
                OnPropertyChanged(nameof(EnabledIntersectionCategory));
                OnPropertyChanged(nameof(VisibleConnectionDirection));
                OnPropertyChanged("EnabledPlaceDetailOnOppositeSideWhenLButt");
                OnPropertyChanged(nameof(EnabledSearchInProject));
                OnPropertyChanged(nameof(EnabledAdditionalChecks));
            }
        }

        [XmlIgnore]
        public bool EnabledSearchInProject => EnabledIntersectionFamilyAndType;

        [XmlIgnore]
        public bool VisibleConnectionDirection
        {
            // Face connections keep the direction visible even though
            // EnabledIntersectionFamilyAndType is false for the two face types.
            get { return EnabledIntersectionFamilyAndType || ConnectionType.IsFacesConnection(); }
        }
        [XmlIgnore]
        public bool EnabledIntersectionCategory
        {
            get
            {
                // LT joins do not offer an intersection category, even when family and type
                // picking is enabled.
                return EnabledIntersectionFamilyAndType && !ConnectionType.IsLtJoins();
            }

        }



        [XmlIgnore]
        public bool EnabledConnectionFamilyBrowser
        {
            get
            {
                // Tested against CategoryId, which is built from the single legacy _category, not
                // against the Categories list.
                return SmartDetailsGlobalSettings.IsFamilyInstanceCategorie(CategoryId);
            }
        }

        [XmlIgnore]
        public bool EnabledAdditionalChecks
        {
            get
            {
                return EnabledIntersectionFamilyAndType && !ConnectionType.IsLtJoins();
            }
        }

        /// <summary>
        /// This field, FamilyName and FamilySymboUID are normally filled by UpdateTypeInfo. These
        /// two name setters raise no notification.
        /// </summary>
        public string FamilyTypeName
        {
            get
            {
                return _familyTypeName;
            }
            set
            {
                _familyTypeName = value;
            }
        }


        public string FamilyName
        {
            get
            {
                return _familyName;
            }
            set
            {
                _familyName = value;
            }
        }


        public string FamilySymboUID
        {
            get
            {
                return _familySymboUID;
            }
            set
            {
                _familySymboUID = value;
                OnPropertyChanged(nameof(FamilySymboUID));
            }
        }


        /// <summary>
        /// The persisted numeric id of the chosen type, with -1 meaning none. The string name of
        /// its notification is the one PropertyChangedMY watches to rebuild the preview.
        /// </summary>
        public long FamilySymbolID
        {
            get
            {
                return _familySymbolID;
            }
            set
            {
                _familySymbolID = value;
                OnPropertyChanged(nameof(FamilySymbolID));
            }
        }


        public bool RefreshSource { get; set; }

        /// <summary>
        /// ElementId view of FamilySymbolID, not serialized. The setter writes the field directly
        /// and then reloads names from DetailSettings.doc. The FamilySymbolID notification
        /// therefore comes from UpdateTypeInfo, not from this setter.
        /// </summary>
        [XmlIgnore]
        public ElementId FamilySymbolId
        {
            get
            {
                return ElementIdWrapper.Create(FamilySymbolID);
            }
            set
            {
                _familySymbolID = value != null ? value.IntOrLong() : -1;
                UpdateTypeInfo(DetailSettings.doc);
            }
        }

        /// <summary>
        /// Looks up the chosen type in the document or its linked documents and copies its unique
        /// id and names. If no element is found, the previous names stay. Any exception is
        /// swallowed, and then the closing notification is skipped as well.
        /// </summary>
        public void UpdateTypeInfo(Document doc)
        {
            try
            {
                var el = doc.GetElementFromDocumentOrLinkedDocuments(FamilySymbolId);
                if (el is FamilySymbol)
                {
                    var symbol = el as FamilySymbol;
                    if (symbol != null)
                    {
                        FamilySymboUID = symbol.UniqueId;
                        FamilyName = symbol.Family.Name;
                        FamilyTypeName = symbol.Name;
                    }
                }
                // FamilySymbol derives from ElementType, so symbols also enter this branch. For
                // them, the family name is overwritten with ElementType.FamilyName.
                if (el is ElementType elementType)
                {
                    FamilySymboUID = elementType.UniqueId;
                    FamilyName = elementType.FamilyName;
                    FamilyTypeName = elementType.Name;
                }
                OnPropertyChanged(nameof(FamilySymbolID));
            }
            catch
            {
            }
        }
        [XmlIgnore]
        public ElementId CategoryId
        {
            get
            {
                // The category's integer value becomes the id, so INVALID (-1) maps to id -1. The
                // public CategoryID field is refreshed as a side effect of every read.
                var elementId = ElementIdWrapper.Create((long)(int)_category);
                CategoryID = elementId.IntOrLong();
                return elementId;
            }
            set
            {
                // A null id is ignored and leaves the category unchanged.
                if (value is null)
                {
                    return;
                }

                // Acts only on a real change, so assigning the same id raises no notification. The
                // notification also reaches the "CategoryId" branch of PropertyChangedMY, which
                // clears the chosen type.
                if ((int)_category != value.IntOrLong())
                {
                    _category = (BuiltInCategory) value.IntOrLong();
                    try
                    {
                        if (_category != BuiltInCategory.INVALID)
                        {
                            // A failed name lookup, for example with no open document, is
                            // swallowed, and the category is still updated. Unlike the Category
                            // setter, this setter leaves the Categories list untouched.
                            _name = DetailSettings.doc.Settings.Categories[_category].Name;
                        }
                        else
                        {
                            _name = "";
                        }
                    }
                    catch { }

                  

                    OnPropertyChanged(nameof(CategoryId));
                }
            }
        }
        /// <summary>
        /// XmlSerializer convention: because this returns false, Category is never written. Saved
        /// settings carry only Categories, while older data that contains Category is still read
        /// and migrated.
        /// </summary>
        public bool ShouldSerializeCategory()
        {
            return false;
        }

        public BuiltInCategory Category
        {
            get
            {
                return _category;
            }
            set
            {
                _category = value;
                // A valid category replaces the whole list with a single entry. INVALID leaves the
                // list alone, which the migration in the Categories getter relies on.
                if (_category != BuiltInCategory.INVALID)
                {
                    _categories = new List<BuiltInCategory> {_category};
                }

                // The name lookup runs only when a document is open. Failures are swallowed, and
                // this setter raises no notification.
                try
                {
                    if (DetailSettings.doc != null)
                    {
                        if (_category != BuiltInCategory.INVALID)
                        {

                            _name = DetailSettings.doc.Settings.Categories[_category].Name;
                        }
                        else
                        {
                            _name = "";
                        }
                    }
                }
                catch
                {
                }
            }
        }

        public bool UseOnlyIntersectionFamilyNotType
        {
            get
            {
                return _useOnlyIntersectionFamilyNotType;
            }
            set
            {
                _useOnlyIntersectionFamilyNotType = value;
                OnPropertyChanged(nameof(UseOnlyIntersectionFamilyNotType));
            }
        }

        public RecursiveFilterSetModel HostFilter
        {
            get
            {
                // Built on first read from the legacy Filter, so rules saved with only the old
                // filter format get an equivalent recursive model.
                if (_hostFilter == null)
                {
                    _hostFilter = Legacy3FilterConverter.ConstructRecursiveModelFromLegacy3Filter(Filter);
                }
                return _hostFilter;
            }
            set
            {
                _hostFilter = value; 
            }
        }

        
        public bool DoNotPlaceDetailInPointIfAnotherDetailExists { get; set; }

        public double StartOffsetLimit
        {
            get
            {
                return _startOffsetLimit;
            }
            set
            {
                _startOffsetLimit = value;
                OnPropertyChanged(nameof(StartOffsetLimit));
            }
        }
        public double EndOffsetLimit
        {
            get
            {
                return _endOffsetLimit;
            }
            set
            {
                _endOffsetLimit = value;
                OnPropertyChanged(nameof(EndOffsetLimit));
            }
        }



        /// <summary>
        /// Обрезать или не обрезать подключаемую деталь
        /// </summary>
        public CutConnectedElementWithDetailType CutConnectedElementWithDetailType
        {
            get
            {
                return _cutConnectedElementWithDetailType;
            }
            set
            {
                _cutConnectedElementWithDetailType = value;
                OnPropertyChanged(nameof(CutConnectedElementWithDetailType));
            }
        }



        public DocumentsType SearchConnectedElementInDocument
        {
            get
            {
                // LT joins always search the current document. The stored choice is kept and
                // applies again once the type changes.
                if (ConnectionType.IsLtJoins())
                {
                    return DocumentsType.CurrentDocument;
                }
                return _searchConnectedElementInDocument;
            }
            set
            {
                _searchConnectedElementInDocument = value;
                OnPropertyChanged(nameof(SearchConnectedElementInDocument));
            }
        }

        [XmlIgnore]
        public SearchForCategoriesViewModel CategoriesVm
        {
            get
            {
                // Created on first access with this instance as owner and INVALID as its category.
                // The tooltip helpers read the field behind this property, so this getter must
                // have run before they are used.
                if (_categoriesVm == null)
                {
                    _categoriesVm = new SearchForCategoriesViewModel(this, BuiltInCategory.INVALID);
                }
                return _categoriesVm;
            }
            set
            {
                _categoriesVm = value;
            }
        }

        /// <summary>
        /// Central reaction to property-change notifications, including those arriving from the
        /// subscribed ConnectionDirections object. It dispatches on the property name; several
        /// branches assign properties that raise further notifications.
        /// </summary>
        public override void PropertyChangedMY(object sender, PropertyChangedEventArgs e)
        {
            base.PropertyChangedMY(sender, e);
            string propertyName = e.PropertyName;
            // Every exception in the branches below is swallowed, so one failing step silently
            // skips the remaining steps for this notification.
            try
            {
                if (propertyName == "Directions")
                {
                    OnConnectionDirectionsChanged();
                }
                if (propertyName == "ConnectionType")
                {

                    // An invalid type disables the rule and both dependent groups of controls.
                    if (!ConnectionType.IsValidConnection())
                    {
                        IsEnabled = false;
                        IsEnabledMaximalGap = false;
                        EnabledIntersectionFamilyAndType = false;
                    }
                    else
                    {
                        // Own nested connections keep a valid type but leave the rule disabled.
                        if (ConnectionType == ConnectionType.HorizontalOwnNestedConnections || ConnectionType == ConnectionType.VerticalOwnNestedConnections)
                        {
                            IsEnabled = false;
                        }
                        else
                        {
                            IsEnabled = true;
                        }
                        // Face types use the gap fields instead of family and type picking; every
                        // other valid type does the opposite. Example: StartAndEndFaces gives
                        // IsEnabledMaximalGap = true and EnabledIntersectionFamilyAndType = false.
                        if (ConnectionType == ConnectionType.TopAndBottomFaces || ConnectionType == ConnectionType.StartAndEndFaces)
                        {
                            EnabledIntersectionFamilyAndType = false;
                            IsEnabledMaximalGap = true;
                        }
                        else
                        {
                            EnabledIntersectionFamilyAndType = true;
                            IsEnabledMaximalGap = false;
                        }
                    }

                    // Validation runs after the flags are set, so it sees the state that matches
                    // the new type.
                    new ConnTypeSettingsValidator().Validate(this);

                    OnPropertyChanged(nameof(ConnectionDirection));
                    OnPropertyChanged(nameof(ConnectionDirectionUI));
                    OnPropertyChanged(nameof(LabelMaximalSearchingDistance));
                    OnPropertyChanged(nameof(LabelMinSearchingDistance));
                    OnPropertyChanged(nameof(LabelMaxSearchingDistance));
                }
                if (propertyName == "CategoryId")
                {
                    // A new category drops the chosen type. Assigning FamilySymbolId also reloads
                    // the names and leads to the preview being cleared.
                    FamilySymbolId = ElementId.InvalidElementId;
                    EnabledIntersectionFamilyAndType = true;

                    if (ConnectionType == ConnectionType.TopAndBottomFaces || ConnectionType == ConnectionType.StartAndEndFaces)
                    {
                        EnabledIntersectionFamilyAndType = false;
                        IsEnabledMaximalGap = true;
                    }
                }
                if (propertyName == nameof(Categories))
                {
                    // Type picking requires exactly one category, so any other count clears the
                    // chosen type.
                    if (Categories.Count != 1)
                    {
                        FamilySymbolId = ElementId.InvalidElementId;
                    }
                }
                if (propertyName == "ConnectToCategory")
                {
                    if (ConnectionType == ConnectionType.TopAndBottomFaces || ConnectionType == ConnectionType.StartAndEndFaces)
                    {
                        // Announces "Location" only for the two face types, before the gap and
                        // family flags are recomputed.
                        OnPropertyChanged("Location");

                        IsEnabledMaximalGap = true;
                        EnabledIntersectionFamilyAndType = false;
                    }
                    else
                    {
                        IsEnabledMaximalGap = false;
                        if (ConnectionType.IsValidConnection())
                        {
                            EnabledIntersectionFamilyAndType = true;
                        }
                        else
                        {
                            EnabledIntersectionFamilyAndType = false;
                        }
                    }
                    OnPropertyChanged(nameof(ConnectionDirection));
                    OnPropertyChanged(nameof(ConnectionDirectionUI));
                }
            
                if (propertyName == "FamilySymbolID")
                {
                    // An invalid id clears the preview. With no open document, the preview is
                    // cleared as well.
                    if (FamilySymbolId != ElementId.InvalidElementId)
                    {
                        if (DetailSettings.doc != null)
                        {
                            var type = CollectorUtils.GetElement(DetailSettings.doc, FamilySymbolId) as ElementType;
                            // If the id does not resolve to an ElementType in the current
                            // document, the previous preview is kept unchanged.
                            if (type != null)
                            {
                                // The preview is requested at 128×128. The using block disposes
                                // the managed bitmap after it has been converted.
                                using (System.Drawing.Bitmap image = type.GetPreviewImage(new System.Drawing.Size(128, 128)))
                                {
                                    if (image != null)
                                    {
                                        // GetHbitmap creates a separate GDI bitmap owned by the
                                        // caller. The finally block frees it with DeleteObject,
                                        // even if the WPF conversion throws.
                                        IntPtr hBitmap = image.GetHbitmap();
                                        try
                                        {
                                            TypePreviewImage = System.Windows.Interop.Imaging.CreateBitmapSourceFromHBitmap(
                                                hBitmap,
                                                IntPtr.Zero,
                                                System.Windows.Int32Rect.Empty,
                                                System.Windows.Media.Imaging.BitmapSizeOptions.FromWidthAndHeight(128, 128));
                                        }
                                        finally
                                        {
                                            try
                                            {
                                                DeleteObject(hBitmap);
                                            }
                                            catch
                                            {
                                            }
                                        }
                                    }
                                    else
                                    {
                                        TypePreviewImage = null;
                                    }
                                }
                            }
                        }
                        else
                        {
                            TypePreviewImage = null;
                        }
                    }
                    else
                    {
                        TypePreviewImage = null;
                    }
                }
            }
            catch { }
        }

        [XmlIgnore]
        public ImageSource TypePreviewImage
        {
            get
            {
                return _typePreviewImage;
            }
            set
            {
                _typePreviewImage = value;
                OnPropertyChanged(nameof(TypePreviewImage));
            }
        }
        
        /// <summary>
        /// Persisted LT-join subtype filter; its setter announces the change.
        /// </summary>
        public LTJoinsConnectionSubtype LtJoinsConnectionSubtypeFilter
        {
            get
            {
                return _ltJoinsConnectionSubtypeFilter;
            }
            set
            {
                _ltJoinsConnectionSubtypeFilter = value;
                OnPropertyChanged(nameof(LtJoinsConnectionSubtypeFilter));
            }
        }

        private LTJoinsConnectionSubtype _ltJoinsConnectionSubtypeFilter;

        /// <summary>
        /// Gathers parameter-based filters for this rule's categories, using a DocumentContainer
        /// built from the running application. GetCategories supplies the categories, so an empty
        /// selection covers every supported connection category.
        /// </summary>
        public List<IFilterBy<Element, Parameter, object>> CollectFrameElementAvailableFilters(UIApplication UiApplication)
        {
            return CollectFrameElementAvailableFilters(new DocumentContainer(UiApplication, false, true), GetCategories().ToList()) ;
        }
        
        public static List<IFilterBy<Element, Parameter, object>> CollectFrameElementAvailableFilters(DocumentContainer docH, List<BuiltInCategory> parametersOfElementCategories)
        {
            // Offers parameter filters for elements of the given categories. It uses a provider
            // that collects non-type elements and applies no extra element filter.
            return new AvailableFiltersByParamInfoFromCategoriesProvider(docH, new CategoryNotTypeElementsFilterProvider(false, null), new EmptyFilter<Element>()).Provide(parametersOfElementCategories);
        }
        public HashSet<BuiltInCategory> GetCategories()
        {
            
            // Starts from every category the global settings list for connections. A non-empty
            // Categories list replaces that set entirely. Example: Categories = [OST_Walls]
            // returns {OST_Walls}; an empty list returns the full global set.
            HashSet<BuiltInCategory> categories = new HashSet<BuiltInCategory>(SmartDetailsGlobalSettings.GetSmartDetailsConnectionCategories());
            if (Categories.Any())
            {
                categories = new HashSet<BuiltInCategory>(Categories);
            }
            return categories;
        }
        
    }
}
