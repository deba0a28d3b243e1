/*
 * Holds the process-wide captions and parameter names used by the walker, and a helper that writes
 * the Yes/No design-point parameter.
 */
using Ac.Mui;
using FenvoVan.ElementUtils;
using Autodesk.Revit.DB;

namespace FenvoVan.Revit.Extentions.MEP.SystemElementsWalker
{
    public class SystemGlobalParameters
    {
        /// <summary>
        /// Static initializers read the localized strings once, on first use of the class. The
        /// fields are public and writable, and ShowSelectedElementsSystem overwrites the two
        /// direction captions for a Russian Revit UI.
        /// </summary>
        public static string treeParentNodeName = Localization.GetString("globalCaptionBalancing");

        public static string supplyDirection = Localization.GetString("globalCaptionSupply");
        public static string returnDirection = Localization.GetString("globalCaptionReturn");


        public static string AGAElementHid_ParameterName = "AGAElementHid";
        public static string AGAElementHIDParameters_ParameterName = "AGAElementHIDParameters";
        public static string Mark_ParameterName = Localization.GetString("globalCaptionMark");
        public static string SelectedParametersRadiatorsDataFile = "SM_SP.xml";
        public static string Balanced_ParameterName = Localization.GetString("globalCaptionBalanced");
        public static string PressureDropB_ParameterName = Localization.GetString("parameterNamePressureDropB");
        public static string PressureDropR_ParameterName = Localization.GetString("parameterNamePressureDropR");
        public static string PressureDropV_ParameterName = Localization.GetString("parameterNamePressureDropV");
        public static string PressureDrop_ParameterName = Localization.GetString("parameterNamePressureDrop");
        public static string CenterRadius_ParameterName = Localization.GetString("parameterNameCenterRadius");
        public static string NominalDiameter_ParameterName = Localization.GetString("parameterNameNominalDiameter");
        public static string DesignPoint_ParameterName = Localization.GetString("DesignPoint_ParameterName");

        /// <summary>
        /// Finds the design-point parameter by its localized name and returns true only when it
        /// exists, is Yes/No and is writable. Revit stores Yes/No as an integer, so 1 means yes and
        /// 0 means no. Setting a parameter needs an open transaction, and any exception returns
        /// false.
        /// </summary>
        public static bool SetDesignParameterForElement(Element e, int value)
        {
            try
            {
                var designPointParameter = ParameterUtilsAc.GetParameter(e, DesignPoint_ParameterName);
                if (designPointParameter != null && designPointParameter.Definition.GetDataType() == SpecTypeId.Boolean.YesNo && !designPointParameter.IsReadOnly)
                {
                    designPointParameter.Set(value);
                    return true;
                }
                else
                    return false;
            }
            catch { return false; }
        }
    }
}
