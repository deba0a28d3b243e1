/*
 * Lets a dimension name label be picked from a list and then read from Revit elements.
 * DimensionNameLabelSource builds the list from fixed CustomBuiltInParameters entries plus the
 * current document's shared parameter definitions, sorted by shown name. A
 * CustomBuiltinParameterItem refers to a custom value, a Revit BuiltInParameter or a shared
 * parameter name. GetName, EnumID and GetValueFromElements resolve these in the same order: a
 * custom value wins over a BuiltInParameter, which wins over a shared name.
 * DimensionableItemTypeUtils limits short dimensions to openings and closed loop holes.
 */
using System.Linq;
using System.Collections.Generic;
using FenvoVan.ElementUtils.StorageClasses;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Mechanical;
using FenvoVan.Revit.FramingExtensions4D.Forms.MarkupExtensions;
using FenvoVan.Revit.FramingDimensioning.BusinessLogic.Model.Rule.Global.Measure;
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using FenvoVan.ElementUtils;
using FenvoVan.Revit.FramingDimensioning.BusinessLogic.Comparers.Equality;
using FenvoVan.Revit.FramingDimensioning.BusinessLogic.Model.Rule.Global.Generated.SmartNavigation.Operator;
using FenvoVan.Revit.FramingDimensioning.BusinessLogic.Services.TextDynamization.TextProcessor;
using FenvoVan.WorkshopDrawings.TextNote.TextNoteFormula;

namespace FenvoVan.Revit.FramingExtensions4D.Forms.SmartAssemblies.Priority
{
    public static class DimensionNameLabelSource
    {
        /// <summary>
        /// Rebuilt on every read from GLOBAL_SETTINGS.DocumentStatic, so each read returns a new
        /// list with new item instances.
        /// </summary>
        public static List<CustomBuiltinParameterItem> Items
        {
            get
            {
                return GetItems(FenvoVan.Revit.FramingExtensions4D.GLOBAL_SETTINGS.DocumentStatic);
            }
        }

        private static List<CustomBuiltinParameterItem> GetItems(Document doc)
        {
            // INVALID is among the fixed entries; with nothing else set, its shown name is the
            // multilanguage text of INVALID.
            var additionalItems = new List<CustomBuiltinParameterItem>()
            {
                new CustomBuiltinParameterItem(CustomBuiltInParameters.UNIFORMAT_CODE),
                new CustomBuiltinParameterItem(CustomBuiltInParameters.UNIFORMAT_DESCRIPTION),
                new CustomBuiltinParameterItem(CustomBuiltInParameters.ALL_MODEL_DESCRIPTION),
                new CustomBuiltinParameterItem(CustomBuiltInParameters.KEYNOTE_PARAM),
                new CustomBuiltinParameterItem(CustomBuiltInParameters.ALL_MODEL_MODEL),
                new CustomBuiltinParameterItem(CustomBuiltInParameters.ALL_MODEL_TYPE_COMMENTS),
                new CustomBuiltinParameterItem(CustomBuiltInParameters.ALL_MODEL_TYPE_MARK),
                new CustomBuiltinParameterItem(CustomBuiltInParameters.DOOR_COST),
                new CustomBuiltinParameterItem(CustomBuiltInParameters.ALL_MODEL_MANUFACTURER),
                new CustomBuiltinParameterItem(CustomBuiltInParameters.ALL_MODEL_URL),
                new CustomBuiltinParameterItem(CustomBuiltInParameters.FamilyName),
                new CustomBuiltinParameterItem(CustomBuiltInParameters.FamilyNameAndType),
                new CustomBuiltinParameterItem(CustomBuiltInParameters.Type),
                new CustomBuiltinParameterItem(CustomBuiltInParameters.INVALID),
                new CustomBuiltinParameterItem(CustomBuiltInParameters.CustomWidthAndHeight)
            };

            // With no document only the fixed entries are offered; otherwise each shared parameter
            // definition adds an item keyed by its definition name.
            if (doc != null)
            {
                foreach (SharedParameterInfo item in SharedParameterInfo.GetSharedParameterInfoDefinitions(doc, false))
                {
                    additionalItems.Add(new CustomBuiltinParameterItem(item.ParameterDefinition.Name));
                }
            }

            // OrderBy is stable, so fixed and shared entries are mixed alphabetically and equal
            // names keep their insertion order.
            additionalItems = additionalItems.OrderBy(x => x.DisplayName).ToList();

            return additionalItems;
        }
    }

    /// <summary>
    /// A supporting class for Dimension Name Labels which have to be accessed through binding (can not be <see cref="CustomBuiltInParameters"/>).
    /// </summary>
    public class CustomBuiltinParameterItem : INotifyPropertyChanged
    {
        public CustomBuiltInParameters CustomBuiltinParameter
        {
            get { return _customBuiltinParameter; }
            set { _customBuiltinParameter = value; }
        }

        public BuiltInParameter BuiltinParameter
        {
            get { return _builtinParameter; }
            set { _builtinParameter = value; }
        }

        /// <summary>
        /// All three sources start empty, the state IsNone reports; each non-default constructor
        /// sets just one of them.
        /// </summary>
        private BuiltInParameter _builtinParameter = BuiltInParameter.INVALID;
        private CustomBuiltInParameters _customBuiltinParameter = CustomBuiltInParameters.INVALID;
        private string _sharedParameter = "";

        public string DisplayName
        {
            get
            {
                return GetName();
            }
        }

        /// <summary>
        /// Parameterless constructor as XmlSerializer requires; all three sources stay empty.
        /// </summary>
        public CustomBuiltinParameterItem()
        {

        }

        public CustomBuiltinParameterItem(BuiltInParameter bip)
        {
            this.BuiltinParameter = bip;
        }

        public CustomBuiltinParameterItem(CustomBuiltInParameters cBip)
        {
            CustomBuiltinParameter = cBip;
        }

        public CustomBuiltinParameterItem(string sharedParameter)
        {
            this.SharedParameter = sharedParameter;
        }

        /// <summary>
        /// Gets a name of the currently selected parameter.
        /// </summary>
        /// <returns></returns>
        public string GetName()
        {
            // E.g. no custom value plus a BuiltInParameter gives Revit's label for it; no custom
            // value, no BuiltInParameter and shared name "Width" gives "Width"; any other custom
            // value gives its multilanguage text even when the other sources are also set.
            if (CustomBuiltinParameter == CustomBuiltInParameters.INVALID && BuiltinParameter != BuiltInParameter.INVALID)
            {
                return LabelUtils.GetLabelFor(BuiltinParameter);
            }
            else if (CustomBuiltinParameter == CustomBuiltInParameters.INVALID && !String.IsNullOrWhiteSpace(SharedParameter))
            {
                return SharedParameter;
            }
            else
            {
                return MultilangEnumerationConv.GetMultilanguageString(CustomBuiltinParameter);
            }
        }

        /// <summary>
        /// Encodes the active source as one string: the custom or BuiltInParameter value as its
        /// integer text, or the shared parameter name itself; the attribute keeps it out of XML.
        /// </summary>
        [XmlIgnore]
        public string EnumID
        {
            get
            {
                var toRet = (int)CustomBuiltinParameter;
                if (CustomBuiltinParameter == CustomBuiltInParameters.INVALID && BuiltinParameter != BuiltInParameter.INVALID)
                {
                    toRet = (int)BuiltinParameter;
                }
                // The shared name is returned only when both enums are empty; otherwise the enum
                // number is returned even if a shared name is stored.
                if (!String.IsNullOrWhiteSpace(SharedParameter) && CustomBuiltinParameter == CustomBuiltInParameters.INVALID && BuiltinParameter == BuiltInParameter.INVALID)
                {
                    return SharedParameter;
                }
                return toRet.ToString();
            }
            set
            {
                // Numeric text always selects an enum; only text that does not parse as int is
                // taken as a shared parameter name.
                if (int.TryParse(value, out int setID))
                {
                    // A number defined in BuiltInParameter goes there; any other number is cast to
                    // CustomBuiltInParameters without checking that it is a member.
                    // SharedParameter is left unchanged here, but GetName and the getter skip it
                    // while either enum is set.
                    if (Enum.IsDefined(typeof(BuiltInParameter), setID))
                    {
                        this.BuiltinParameter = (BuiltInParameter)setID;
                        CustomBuiltinParameter = CustomBuiltInParameters.INVALID;
                    }
                    else
                    {
                        this.CustomBuiltinParameter = (CustomBuiltInParameters)setID;
                        BuiltinParameter = BuiltInParameter.INVALID;
                    }
                }
                else //it is shared parameter
                {
                    this.SharedParameter = value;
                    this.CustomBuiltinParameter = CustomBuiltInParameters.INVALID;
                    BuiltinParameter = BuiltInParameter.INVALID;
                }
                // Both are raised after every set, since the shown name and the ID can both
                // change.
                OnPropertyChanged("DisplayName");
                OnPropertyChanged("EnumID");
            }
        }

        /// <summary>
        /// Setting this directly raises no change notification for DisplayName or EnumID.
        /// </summary>
        public string SharedParameter
        {
            get
            {
                return _sharedParameter;
            }
            set
            {
                _sharedParameter = value;
            }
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

        /// <summary>
        /// Returns "" for null or empty input, when the chosen source has no value, or when
        /// anything throws, because the whole body sits in a catch that swallows errors. The
        /// element read is the one TextNoteFormulaEvaluator picks from the cut using the rule's
        /// category and group ids.
        /// </summary>
        public string GetValueFromElements(List<Element> elementsInCut, long ruleCategoryId, int ruleGroupId)
        {
            var parameterValueToRet = "";
            try
            {
                if (elementsInCut != null && elementsInCut.Any())
                {
                    var elementToEvaluate = TextNoteFormulaEvaluator.GetElementToEvaluate(elementsInCut, ruleCategoryId, ruleGroupId, ElementGroupingByMeasureConfig.GetGroupId);

                    bool evaluatedCustomBuiltinPar = false;
                    // A custom value whose name matches a BuiltInParameter name, ignoring case, is
                    // read as that Revit parameter; once matched, the fallback branches below are
                    // skipped even if the result stays empty.
                    if (this.CustomBuiltinParameter != CustomBuiltInParameters.INVALID)
                    {
                        if (Enum.TryParse<BuiltInParameter>(this.CustomBuiltinParameter.ToString(), true, out BuiltInParameter bip))
                        {
                            evaluatedCustomBuiltinPar = true;
                            // Family-and-type is read from the element itself; every other matched
                            // parameter comes from the element's type element, giving "" when
                            // there is none.
                            if (bip == BuiltInParameter.ELEM_FAMILY_AND_TYPE_PARAM)
                            {
                                parameterValueToRet = elementToEvaluate.GetParameterValueString(bip);
                            }
                            else
                            {
                                var objTypeElement = elementToEvaluate.GetObjectTypeAsElement();
                                if (objTypeElement != null)
                                {
                                    parameterValueToRet = objTypeElement.GetParameterValueString(bip);
                                }
                            }
                        }
                    }

                    if (!evaluatedCustomBuiltinPar)
                    {
                        if (CustomBuiltinParameter == CustomBuiltInParameters.INVALID && BuiltinParameter != BuiltInParameter.INVALID)
                        {
                            // A BuiltInParameter is read from the type element only, never from
                            // the instance.
                            var objTypeElement = elementToEvaluate.GetObjectTypeAsElement();

                            if (objTypeElement != null)
                            {
                                parameterValueToRet = objTypeElement.GetParameterValueString(BuiltinParameter);
                            }
                        }
                        else if (CustomBuiltinParameter != CustomBuiltInParameters.INVALID)
                        {
                            // parameter value for selected element (object id) , eg. element.Name
                            string familyName = String.Empty;
                            string typeName = String.Empty;
                            string familyAndTypeName = String.Empty;
                            Space space = null;
                            // Errors here are swallowed and leave the three names empty, so the
                            // matching case below returns "" instead of ending in the outer catch.
                            try
                            {
                                elementToEvaluate.GetFamilyAndTypeInfo(ref familyName, ref typeName,
                                    ref familyAndTypeName, ref space);
                            }
                            catch
                            {

                            }
                            // Only FamilyName, FamilyNameAndType and Type are mapped here; any
                            // other custom value that did not match a BuiltInParameter returns "".
                            if (CustomBuiltinParameter == CustomBuiltInParameters.FamilyName)
                            {
                                parameterValueToRet = familyName;
                            }
                            else if (CustomBuiltinParameter == CustomBuiltInParameters.FamilyNameAndType)
                            {
                                parameterValueToRet = familyAndTypeName;
                            }
                            else if (CustomBuiltinParameter == CustomBuiltInParameters.Type)
                            {
                                parameterValueToRet = typeName;
                            }
                        }
                        else if (!String.IsNullOrWhiteSpace(SharedParameter))
                        {
                            // A shared parameter that GetParameter_InstanceOrType does not find
                            // leaves the result as "".
                            Parameter par = elementToEvaluate.GetParameter_InstanceOrType(SharedParameter);
                            if (par != null)
                            {
                                parameterValueToRet = par.GetParameterValueString();
                            }
                        }
                    }
                }
            }
            catch
            {

            }

            return parameterValueToRet;
        }

        public CustomBuiltinParameterItem GetCopy()
        {
            // Shallow copy: the fields are enums and a string, so the copy's source can be changed
            // on its own. The PropertyChanged delegate is copied too, so the copy notifies the
            // original's subscribers.
            return (CustomBuiltinParameterItem)this.MemberwiseClone();
        }

        public bool IsNone()
        {
            // True only when all three sources are empty, blank shared names included, as in a
            // freshly built parameterless item.
            return CustomBuiltinParameter == CustomBuiltInParameters.INVALID && BuiltinParameter == BuiltInParameter.INVALID && String.IsNullOrWhiteSpace(SharedParameter);
        }
    }

    public static class DimensionableItemTypeUtils
    {
        /// <summary>
        /// Short dimensions are allowed for exactly the types IsOpeningOrClosedLoopHole accepts:
        /// Opening and Closed_Loop_Hole.
        /// </summary>
        public static bool IsShortDiemnsionEnabled(this DimensionableItemType item)
        {
            return item.IsOpeningOrClosedLoopHole();
        }

        public static bool IsOpeningOrClosedLoopHole(this DimensionableItemType item)
        {
            return item == DimensionableItemType.Opening || item == DimensionableItemType.Closed_Loop_Hole;
        }
    }
}
