/*
 * Supplies the list of family types a WPF multi-binding shows for a chosen category: Convert
 * parses the first bound value into a SelectCategory and, depending on the global tool type,
 * filters the document's cached elements by family placement type. Both filters put a "None" entry
 * first and then append matches from SmartDetailsCacheController. As a MarkupExtension it can be
 * used inline in XAML, and it converts one way only.
 */
using FenvoVan.ElementUtils;
using FenvoVan.Revit.FramingExtensions4D.Classes.WorkShop.VM;
using FenvoVan.Revit.FramingExtensions4D.Forms.SmartDetails.Controllers;
using FenvoVan.Revit.FramingExtensions4D.Forms.SmartDetails.Model;
using FenvoVan.Revit.FramingExtensions4D.Forms.SmartDetails.Model.Configurations;
using Autodesk.Revit.DB;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using System.Windows.Markup;

namespace FenvoVan.Revit.FramingExtensions4D.Forms.SmartDetails.VM.Tabs
{
    public class StaticSmartDetailsCacheConverter : MarkupExtension, IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                // Only values[0] is read; a null or empty array or a null first value throws and
                // is swallowed, so the result is null, as it is when parsing fails.
                if (Enum.TryParse(values[0].ToString(), out SelectCategory config))
                {
                    if (SmartDetailsGlobalSettings.SmartDetailsToolType.IsSmartDetails())
                    {
                        return GetValidTypes(config);
                    }
                    return GetPointBasedTypes(config);
                }
            }
            catch { }
            return null;
        }

        List<ElementAndIdAndName> GetValidTypes(SelectCategory selectedCategory)
        {
            var allFamilies = SmartDetailsCacheController.GetNonFilteredElementsByCategory(DetailSettings.doc, selectedCategory.ToBuiltinCategories(), true);
            // The leading "None" entry carries no element and InvalidElementId.
            var result = new List<ElementAndIdAndName> { new ElementAndIdAndName(null, ElementId.InvalidElementId, Ac.Mui.Localization.GetString("cNone")) };
            // Elements that are not FamilySymbols yield null through ?. and fail both comparisons,
            // so only work-plane-based and curve-based symbols remain.
            result.AddRange(allFamilies.Where(fs => ((fs.Elem as FamilySymbol)?.Family?.FamilyPlacementType == FamilyPlacementType.WorkPlaneBased || (fs.Elem as FamilySymbol)?.Family?.FamilyPlacementType == FamilyPlacementType.CurveBased)));

            return result;
        }

        List<ElementAndIdAndName> GetPointBasedTypes(SelectCategory selectedCategory)
        {
            var allFamilies = SmartDetailsCacheController.GetNonFilteredElementsByCategory(DetailSettings.doc, selectedCategory.ToBuiltinCategories(), true);
            var conditionFunc = new Func<ElementAndIdAndName, bool>(fs => ((fs.Elem as FamilySymbol)?.Family?.FamilyPlacementType == FamilyPlacementType.WorkPlaneBased));

            if (selectedCategory == SelectCategory.FabricationDuctwork)
            {
                // Fabrication ductwork keeps every cached element, including ones that are not
                // FamilySymbols.
                conditionFunc = fs => true;
            }

            // Checked last, so for a fitting category this filter replaces any earlier one.
            if (selectedCategory.IsFitting())
            {
                conditionFunc = fs => ((fs.Elem as FamilySymbol)?.Family?.FamilyPlacementType == FamilyPlacementType.OneLevelBased && SmartDetailSupportedCategories.IsValidFittingPartType(PartTypeUtils.GetPartType(fs.Elem as FamilySymbol)));
            }
            var result = new List<ElementAndIdAndName> { new ElementAndIdAndName(null, ElementId.InvalidElementId, Ac.Mui.Localization.GetString("cNone")) };
            result.AddRange(allFamilies.Where(conditionFunc));

            return result;
        }

        public static DetailPlacementType GetDetailPlacementType(ElementType elementType)
        {
            var placementType = (elementType as FamilySymbol)?.Family?.FamilyPlacementType;
            // Maps curve-based to LineBased and work-plane-based to PointBased; a null type, a
            // non-FamilySymbol or any other placement gives Undefined.
            if (placementType == FamilyPlacementType.CurveBased) { return DetailPlacementType.LineBased; }
            if (placementType == FamilyPlacementType.WorkPlaneBased) { return DetailPlacementType.PointBased; }
            return DetailPlacementType.Undefined;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return null;
        }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }
    }
}
