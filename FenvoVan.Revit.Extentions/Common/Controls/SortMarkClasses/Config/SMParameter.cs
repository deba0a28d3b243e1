/*
 * Describes one Revit parameter that the sort-and-mark controls read from elements: where it comes
 * from (instance, type, host, space and so on), its kind, its storage and display types, and its
 * internal and shown names. It is stored with XmlSerializer, and the members marked XmlIgnore are
 * computed or only live while the program runs. Identity comes from the ID() key string, which
 * Equals, the == operator and GetHashCode all use. When InternalName parses as a BuiltInParameter
 * name, BiP becomes valid, and that choice decides how the indexer finds the parameter and what
 * InternalDisplayName shows.
 */
using FenvoVan.Common.ValueProviders.Interfaces;
using FenvoVan.ElementUtils;
using FenvoVan.Revit.Extentions.Common.Controls.SortMarkClasses.Controllers;
using FenvoVan.Revit.Extentions.Common.Controls.SortMarkClasses.HellperClasses;
using Autodesk.Revit.DB;
using System;
using System.Xml.Serialization;

namespace FenvoVan.Revit.Extentions.Common.Controls.SortMarkClasses.Config
{
    [Serializable]
    public class SMParameter : IEquatable<SMParameter>
    {
        public enum ParameterType
        {
            NotDefined,
            Parameter,
            BuildInParameter,
            Calculated,
        }
        public enum ParameterStorageType
        {
            Undefined,
            Integer,
            Double,
            String,
            ElementId,
        }
        public enum ParameterModificationOption
        {
            ByParameterType,
            EnableLettersAndDigits
        }
        public enum ParameterSource
        {
            NotDefined,
            Instance,
            Type,
            Family,
            Host,
            HostType,
            Space,
            InstanceShared,
            TypeShared
        }

        /// <summary>
        /// XmlIgnore keeps this out of the XML, so after deserialization the field initializer sets
        /// it back to true.
        /// </summary>
        [XmlIgnore()]
        public bool UseDefaultName = true;
        private ForgeTypeId _definitionParameterType = new ForgeTypeId();
        public ForgeTypeId ParameterUnitType = new ForgeTypeId();
        public ParameterType Type;
        public ParameterStorageType StorageType;
        public ParameterStorageType DisplayType;
        public ParameterModificationOption ModifyOption;
        public ParameterSource Source;
        string _internalName = "Internal name";
        string _displayName = "Display name";
        public string DisplayNamePostfix;
        public bool Exists;
        /// <summary>
        /// Leaves out the storage and display types, unlike ID(), so two parameters that differ
        /// only in those types share one FullGuid, for example "Mark-Instance-Parameter".
        /// </summary>
        [XmlIgnore()]
        public string FullGuid => InternalName + "-" + Source.ToString() + "-" + Type.ToString();
        [XmlIgnore()]
        public ForgeTypeId DefinitionParameterType {
            set {
                _definitionParameterType = value;
            }
            get {
                return _definitionParameterType;
            }
        }
        public string InternalName
        {
            set
            {
                _internalName = value;
            }
            get => _internalName;
        }
        [XmlIgnore()]
        public string InternalDisplayName {
            get {
                return BiP != BuiltInParameter.INVALID
                    ? LabelUtils.GetLabelFor(BiP)
                    : InternalName;
            }
        }
        [XmlIgnore()]
        public BuiltInParameter BiP {
            get {
                BuiltInParameter bip = BuiltInParameter.INVALID;
                if (!Enum.TryParse(_internalName, true, out bip))
                {
                    bip = BuiltInParameter.INVALID;
                }
                return bip;
            }
        }

        /// <summary>
        /// The setter stores the bare name but the getter adds DisplayNamePostfix on every read:
        /// with "Mark" and the postfix " (2)", reading gives "Mark (2)" while the field keeps
        /// "Mark".
        /// </summary>
        public string DisplayName {
            set => _displayName = value;
            get => _displayName + DisplayNamePostfix;
        }

        /// <summary>
        /// With getSourceElement set, SMParameterReader picks the element that matches Source and
        /// may change isShared through ref. A valid BiP is then looked up directly, and any other
        /// name is looked up by text, through the project-or-shared search only when searchAsShared
        /// is set.
        /// </summary>
        public Parameter this[Element e, bool getSourceElement, bool shared, bool searchAsShared] {
            get {
                Parameter parameter = null;
                bool isShared = shared;
                var element = getSourceElement ? SMParameterReader.GetParameterElementSource(this, e, ref isShared) : e;
                if (BiP == BuiltInParameter.INVALID) {
                    parameter = searchAsShared
                        ? ParameterUtilsAc.GetParameterProjectOrShared(element, InternalName, isShared)
                        : ParameterUtilsAc.GetParameter(element, InternalName);
                } else {
                    parameter = ParameterUtilsAc.GetParameter(element, BiP);
                }
                return parameter;
            }
        }
        /// <summary>
        /// XmlSerializer needs this parameterless constructor to rebuild instances.
        /// </summary>
        public SMParameter()
        {
        }
        public SMParameter(ForgeTypeId unitType, 
            ParameterType type, 
            ParameterSource source, 
            ParameterStorageType storageType, 
            ParameterStorageType displayType, 
            string internalName, 
            string displayName,
            bool exists)
        {
            ParameterUnitType = unitType;
            Type = type;
            Source = source;
            StorageType = storageType;
            DisplayType = displayType;
            InternalName = internalName;
            DisplayName = displayName;
            Exists = exists;
            // Every internal name except the four room From/To number and name entries gets "*"
            // added to its display name; DisplayNamePostfix is still null here, so only the "*" is
            // stored.
            if (internalName != "BID_FromRoom:Number"
                && internalName != "BID_FromRoom:Name"
                && internalName != "BID_ToRoom:Number"
                && internalName != "BID_ToRoom:Name") {
                DisplayName += "*";
            }
        }
        /// <summary>
        /// Maps DisplayType to a CLR type. An Integer FAMILY_ROUGH_WIDTH_PARAM is shown as string,
        /// and Undefined or ElementId throw.
        /// </summary>
        public Type DisplaySystemType()
        {
            switch (DisplayType)
            {
                case ParameterStorageType.Double: return typeof(double);
                case ParameterStorageType.Integer:
                    if (BiP == BuiltInParameter.FAMILY_ROUGH_WIDTH_PARAM) {
                        return typeof(string);
                    }
                    return typeof(int);
                case ParameterStorageType.String: return typeof(string);
            }
            throw new Exception(" type not defined");
        }
        /// <summary>
        /// Same mapping for StorageType without the rough-width case, so Undefined and ElementId
        /// throw here too.
        /// </summary>
        public Type StorageSystemType()
        {
            switch (StorageType)
            {
                case ParameterStorageType.Double: return typeof(double);
                case ParameterStorageType.Integer: return typeof(int);
                case ParameterStorageType.String: return typeof(string);
            }
            throw new Exception(" type not defined");
        }

        public static bool operator ==(SMParameter a, SMParameter b)
        {
            // Two nulls are equal and one null is unequal; other cases go to the ID comparison,
            // and any exception comes back as false.
            try {
                if (a is null & b is null) {
                    return true;
                }
                if (a is null || b is null) {
                    return false;
                }
                return a.Equals(b);
            } catch { }
            return false;
        }
        public static bool operator !=(SMParameter a, SMParameter b)
        {
            return !(a == b);
        }
        public bool IsEqual(SMParameter other)
        {
            // Compares field by field and, unlike Equals, includes ParameterUnitType, so two
            // parameters can be Equals yet not IsEqual.
            if (other != null
                && Type == other.Type
                && StorageType == other.StorageType
                && DisplayType == other.DisplayType
                && Source == other.Source
                && ParameterUnitType == other.ParameterUnitType
                && InternalName == other.InternalName) {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Hooks set while the program runs and never serialized, so they are null after an XML
        /// round trip.
        /// </summary>
        [XmlIgnore()]
        public IValueGeterAndSetter<Element,Parameter,object> ValueProvider { get; set; }
        [XmlIgnore()]
        public Func<object, int> ValueToIntConverter { get; set; }
        public MyListBoxItem ToListBoxItem()
        {
            return new MyListBoxItem(this, DisplayName);
        }
        /// <summary>
        /// A BuiltInParameter name whose label matches counts as equal and becomes InternalName,
        /// which changes ID() and the hash code.
        /// </summary>
        public bool IsInternalNameEqual(string internalName)
        {
            // Tries a direct match against the stored name and its label before parsing the
            // argument as a built-in name.
            bool equal = InternalName == internalName || InternalDisplayName == internalName;
            if (!equal) {
                if (Enum.TryParse(internalName, true, out BuiltInParameter bip)) {
                    equal = LabelUtils.GetLabelFor(bip) == InternalDisplayName;
                    if (equal)
                        InternalName = internalName;
                }
            }
            return equal;
        }
        /// <summary>
        /// MemberwiseClone is shallow: the ForgeTypeId fields, ValueProvider and
        /// ValueToIntConverter stay shared with the original.
        /// </summary>
        public SMParameter Clone() => (SMParameter) MemberwiseClone();

        /// <summary>
        /// The hash follows ID(), which includes InternalName, so changing the name
        /// (IsInternalNameEqual can do so) while the object sits in a hashed collection makes it
        /// unreachable there.
        /// </summary>
        public override int GetHashCode() => ID().GetHashCode();

        public override bool Equals(object obj) => Equals(obj as SMParameter);

        public bool Equals(SMParameter other)
        {
            if (other == null) {
                return false;
            }
            return ID() == other.ID();
        }
        /// <summary>
        /// Holds Source, Type, both storage types and InternalName but neither DisplayName nor the
        /// unit type, for example "Instance-Parameter-String-String-Mark".
        /// </summary>
        public SMParameterId ID() => new SMParameterId($"{Source.ToString()}-{Type.ToString()}-{StorageType.ToString()}-{DisplayType.ToString()}-{InternalName}");
        public bool AreEqualByDisplayName(SMParameter other)
        {
            // Ignores Type and unit type; a match needs the same Source and storage types plus
            // equal display names or any cross match of internal name and label.
            return Source == other.Source
                   && StorageType == other.StorageType
                   && DisplayType == other.DisplayType
                   && (DisplayName == other.DisplayName || AreInternalNamesEqual(other));
        }
        private bool AreInternalNamesEqual(SMParameter other)
        {
            return InternalName == other.InternalName
                   || InternalDisplayName == other.InternalName
                   || InternalName == other.InternalDisplayName
                   || InternalDisplayName == other.InternalDisplayName;
        }

        public override string ToString() => DisplayName;
    }
}
