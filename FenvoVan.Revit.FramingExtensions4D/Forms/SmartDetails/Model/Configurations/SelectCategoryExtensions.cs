/*
 * Converts between SelectCategory values and Revit built-in categories through
 * DetailCategoryToNameMap, and classifies SelectCategory values as fittings or mechanical
 * equipment.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace FenvoVan.Revit.FramingExtensions4D.Forms.SmartDetails.Model.Configurations
{
    public static class SelectCategoryExtensions
    {
        /// <summary>
        /// Scans the map for an entry whose value equals enu and returns that key alone, so the
        /// first match wins if several keys share a value. Only when no entry matches does
        /// allcategories expand to every key; any other unmatched value yields a single INVALID
        /// entry.
        /// </summary>
        public static List<BuiltInCategory> ToBuiltinCategories(this SelectCategory enu)
        {
            foreach (var kvp in SmartDetailSupportedCategories.DetailCategoryToNameMap)
            {
                if (kvp.Value == enu)
                {
                    return new List<BuiltInCategory> { kvp.Key };
                }
            }

            if (enu == SelectCategory.allcategories)
            {
                return SmartDetailSupportedCategories.DetailCategoryToNameMap.Keys.ToList();
            }
            
            return new List<BuiltInCategory> { BuiltInCategory.INVALID };
        }
        
        /// <summary>
        /// True for exactly the four fitting members listed; every other value is false.
        /// </summary>
        public static bool IsFitting(this SelectCategory enu)
        {
            switch (enu)
            {
                case SelectCategory.PipeFitting:
                case SelectCategory.DuctFitting:
                case SelectCategory.ConduitFitting:
                case SelectCategory.CableTrayFitting:
                    return true;
                default:
                    return false;
            }
        }

        public static bool IsMechanicalEquipment(this SelectCategory enu)
        {
            switch (enu)
            {
                case SelectCategory.MechanicalEquipment:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Reverse of the map: any category not in it becomes allcategories, so calling
        /// ToBuiltinCategories on that result returns every mapped key rather than the original
        /// category.
        /// </summary>
        public static SelectCategory ToSelectCategory(BuiltInCategory bic)
        {
            if (SmartDetailSupportedCategories.DetailCategoryToNameMap.ContainsKey(bic))
            {
                return SmartDetailSupportedCategories.DetailCategoryToNameMap[bic];
            }
            
            return SelectCategory.allcategories;
        }
    }
}
