/*
 * Wraps a prioritized item with the per-item switches of a dimensioning list. OnOff, CreateNote,
 * Quantity, DimensionName, Suffix and the single-host-side flag are serialized. The XmlIgnore
 * properties are UI state or are worked out from Item's enum name on each read. Setters raise
 * PropertyChanged for the properties that depend on them, and GetCopy gives the copy its own
 * Suffix.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using FenvoVan.Revit.FramingDimensioning.BusinessLogic.Model.Rule.Global.Measure;
using FenvoVan.Revit.FramingDimensioning.BusinessLogic.Model.Rule.Global.Measure.CutParser.Model;
using FenvoVan.Revit.FramingExtensions4D.Forms.MarkupExtensions;

namespace FenvoVan.Revit.FramingExtensions4D.Forms.SmartAssemblies.Priority
{
    public class PriorityItemOnOff<T> : PriorityItem<T>, INotifyPropertyChanged
    {
        /// <summary>
        /// Written as xml:space="preserve" in the XML namespace, which marks whitespace inside this
        /// element, DimensionName included, as significant for XML readers.
        /// </summary>
        [XmlAttribute(AttributeName = "xml:space", Namespace = "http://www.w3.org/XML/1998/namespace")]
        public string Space = "preserve";


        private bool _onOff;
        private bool _createDimensionWithSingleHostSideReference;
        private bool _isEnabled = true;
        private bool _isSelected;
        private string _dimensionName;

        public bool OnOff
        {
            get
            {
                return _onOff;
            }
            set
            {
                // IsShortDimensionEnabled depends on OnOff, so its change is announced too;
                // CreateDimensionWithSingleHostSideReference is raised along with it.
                _onOff = value;
                OnPropertyChanged("OnOff");
                OnPropertyChanged("CreateDimensionWithSingleHostSideReference");
                OnPropertyChanged("IsShortDimensionEnabled");
            }
        }

        [XmlIgnore]
        public bool IsSelected
        {
            get
            {
                return _isSelected;
            }
            set
            {
                _isSelected = value;
                OnPropertyChanged("IsSelected");
            }
        }

        [XmlIgnore]
        public bool IsEnabled
        {
            get
            {
                return _isEnabled;
            }
            set
            {
                // Unlike the other setters, this raises no PropertyChanged.
                _isEnabled = value;
            }
        }

        [XmlIgnore]
        public bool IsValidForParameters
        {
            get
            {
                try
                {
                    // The item's name is parsed back as a DimensionableItemType; if parsing fails,
                    // Enum.Parse throws and the catch makes the result true. Hole, Miter_Joint,
                    // Outer_Contour and Notch give true, openings and closed loop holes follow
                    // CreateDimensionWithSingleHostSideReference, and every other type gives
                    // false.
                    DimensionableItemType type = (DimensionableItemType)Enum.Parse(typeof(DimensionableItemType), Item.ToString());
                    switch (type)
                    {
                        case DimensionableItemType.Hole:
                        case DimensionableItemType.Miter_Joint:
                        case DimensionableItemType.Outer_Contour:
                        case DimensionableItemType.Notch:
                            return true;
                    }
                    switch (type)
                    {
                        case DimensionableItemType.Opening:
                        case DimensionableItemType.Closed_Loop_Hole:
                            return CreateDimensionWithSingleHostSideReference;
                    }
                    return false;
                }
                catch
                {
                }

                return true;
            }
        }

        [XmlIgnore]
        public bool IsTextNoteQuantityEnabled
        {
            get
            {
                try
                {
                    // Only MinFineSpace turns the quantity off; items that do not parse as
                    // DimensionableItemType stay enabled.
                    return (DimensionableItemType)Enum.Parse(typeof(DimensionableItemType), Item.ToString()) != DimensionableItemType.MinFineSpace;
                }
                catch
                {
                }

                return true;
            }
        }

        /// <summary>
        /// Defaults to an item with no source, so IsNone is true until another suffix is assigned.
        /// </summary>
        CustomBuiltinParameterItem suffix = new CustomBuiltinParameterItem(CustomBuiltInParameters.INVALID);
        public CustomBuiltinParameterItem Suffix
        {
            get
            {
                return this.suffix;
            }
            set
            {
                this.suffix = value;
            }
        }

        bool _createNote = true;
        public bool CreateNote
        {
            get
            {
                return _createNote;
            }
            set
            {
                _createNote = value;
                OnPropertyChanged("CreateNote");
            }
        }

        bool _quantity = true;
        public bool Quantity
        {
            get
            {
                return _quantity;
            }
            set
            {
                _quantity = value;
                OnPropertyChanged("Quantity");
            }
        }

        public string DimensionName
        {
            get
            {
                // Filled lazily from Item's multilanguage text on first read; setting null makes
                // the next read rebuild it, so a custom name persists only while it is non-null.
                if (_dimensionName == null)
                {
                    _dimensionName = MultilangEnumerationConv.GetMultilanguageString(Item);
                }
                
                return _dimensionName;
            }
            set
            {
                _dimensionName = value;
            }
        }

        public bool CreateDimensionWithSingleHostSideReference
        {
            get
            {
                return false;
            }
            set
            {
                _createDimensionWithSingleHostSideReference = value;
                OnPropertyChanged("CreateDimensionWithSingleHostSideReference");
                OnPropertyChanged("IsValidForParameters");
            }
        }

        [XmlIgnore]
        public bool IsShortDimensionEnabled
        {
            get
            {
                bool enabled = true;
                // Items that are not DimensionableItemType, null included, stay enabled; those
                // that are need OnOff and an Opening or Closed_Loop_Hole type, e.g. an Opening
                // with OnOff false gives false.
                if (Item is DimensionableItemType)
                {
                    Enum.TryParse(Item.ToString(), true, out DimensionableItemType result);
                    enabled = this.OnOff && result.IsShortDiemnsionEnabled();
                }

                return enabled;
            }
        }

        public PriorityItemOnOff()
        {
        }

        public PriorityItemOnOff(int priority, T item, bool onOff) : base(priority, item)
        {
            // Sets the field directly, so construction raises no PropertyChanged.
            this._onOff = onOff;
        }

        #region INotifyPropertyChanged implementation

        public event PropertyChangedEventHandler PropertyChanged;

        public void OnPropertyChanged(string name)
        {
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }

        #endregion
        public PriorityItemOnOff<T> GetCopy()
        {
            var copy = (PriorityItemOnOff<T>)this.MemberwiseClone();
            // Suffix gets its own copy so editing it on one item does not change the other; the
            // PropertyChanged delegate is still shared through MemberwiseClone.
            copy.Suffix = this.Suffix.GetCopy();
            
            return copy;
        }
    }
}
