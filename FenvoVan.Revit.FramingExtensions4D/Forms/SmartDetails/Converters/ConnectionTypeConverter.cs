/*
 * Filters the connection-type choices shown for a detail rule, for one-way WPF multi-binding. The
 * converter takes the full array of connection-type enumeration members and a category name, and
 * may take a rule. It renames three members for walls, then copies the array to a list and prunes
 * it in a fixed order. The pruning uses the global tool type, an LT-join predicate that depends on
 * the category, and per-category allow or deny lists. Any exception, or a first value that is not
 * a member array, returns the first value unchanged.
 */
#region Namespaces

using Ac.Mui;
using FenvoVan.Revit.FramingExtensions4D.Forms.SmartDetails.VM.Rules;
using FenvoVan.Wpf.Extensions.Enums;
using Autodesk.Revit.DB;
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Data;

#endregion

namespace FenvoVan.Revit.FramingExtensions4D.Forms.SmartDetails.Converters
{
    public class ConnectionTypeConverter : IMultiValueConverter
    {
        /// <summary>
        /// values[0] must be the EnumerationMember array and values[1] the category name.
        /// values[2], when present, is the SDRule being edited.
        /// </summary>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                // When values[0] is anything else, the block is skipped and values[0] is passed
                // through untouched at the end.
                if (values[0] is EnumerationMember[] allValues)
                {
                    // By default every LT join is treated as disallowed. For some categories this
                    // is later narrowed to every LT join except one.
                    var IsDisallowed = new Predicate<WorkShop.ConnectionType>
                        (WorkShop.ConnectionTypeExtensions.IsLtJoins);

                    var category = Model.Configurations.SmartDetailSupportedCategories.GetBuiltInCategoryFromName(values[1].ToString());

                    if (category == BuiltInCategory.OST_Walls)
                    {

                        // These assignments change the Description of the member objects inside
                        // the input array itself, not copies. If any of the three members is
                        // absent, FirstOrDefault gives null, the assignment throws, and the catch
                        // returns the unfiltered array.
                        allValues
                            .Where(e => (WorkShop.ConnectionType)e.Value == WorkShop.ConnectionType.Horizontal)
                            .FirstOrDefault()
                            .Description = Localization.GetString("labelInteriorExteriortVirtualIntersection");

                        allValues
                            .Where(e => (WorkShop.ConnectionType)e.Value == WorkShop.ConnectionType.HorizontalConnections)
                            .FirstOrDefault()
                            .Description = Localization.GetString("labelIEConnections");
                        allValues
                            .Where(e => (WorkShop.ConnectionType)e.Value == WorkShop.ConnectionType.HorizontalRealIntersection)
                            .FirstOrDefault()
                            .Description = Localization.GetString("labelInteriorExteriortRealIntersection");
                    }

                    if (WorkShop.ConnectionEnumUtils.IsConfigurationOfCategoryIsAllowedToHaveEndConnections(category))
                    {
                        // The result is nullable. A null result leaves the default predicate in
                        // place, so all LT joins are removed.
                        var allowedLtConnectionType = WorkShop.ConnectionTypeExtensions.GetLtJoinFromCategory(category);
                        if (allowedLtConnectionType != null)
                        {
                            // Replaces the predicate so the category's own LT join survives the
                            // removal at the IsDisallowed step while the other LT joins are still
                            // removed.
                            IsDisallowed = x =>
                                WorkShop.ConnectionTypeExtensions.IsLtJoins(x)
                                && x != allowedLtConnectionType.Value;
                        }
                    }

                    // Filtering works on a copy, so the input array keeps every member for the
                    // next evaluation.
                    var result = allValues.ToList();
                    // StartAndEndFaces is dropped for every category here. For walls and parts
                    // under the smart-details tool type, the next branch adds it back.
                    result.RemoveAll(x => (WorkShop.ConnectionType)x.Value == WorkShop.ConnectionType.StartAndEndFaces);

                    // When IsMepHanges holds for the global tool type, five connection types are
                    // removed regardless of category.
                    if (Model.SmartDetailsToolTypeExtensions.IsMepHanges(Model.SmartDetailsGlobalSettings.SmartDetailsToolType))
                    {
                        result.RemoveAll(x => (WorkShop.ConnectionType)x.Value == WorkShop.ConnectionType.VerticalConnections);
                        result.RemoveAll(x => (WorkShop.ConnectionType)x.Value == WorkShop.ConnectionType.HorizontalConnections);
                        result.RemoveAll(x => (WorkShop.ConnectionType)x.Value == WorkShop.ConnectionType.VerticalParallelElementBelowAbove);
                        result.RemoveAll(x => (WorkShop.ConnectionType)x.Value == WorkShop.ConnectionType.HorizontalRealIntersection);
                        result.RemoveAll(x => (WorkShop.ConnectionType)x.Value == WorkShop.ConnectionType.StartEndVirtualIntersection);
                    }

                    if (Model.SmartDetailsToolTypeExtensions.IsSmartDetails(Model.SmartDetailsGlobalSettings.SmartDetailsToolType))
                    {
                        if (category == BuiltInCategory.OST_Walls
                            || category == BuiltInCategory.OST_Parts)
                        {
                            // The lookup reads allValues because result no longer holds this
                            // member. The re-added member is then still subject to every filter
                            // that follows.
                            var connType = allValues.Where(e => (WorkShop.ConnectionType)e.Value == WorkShop.ConnectionType.StartAndEndFaces).FirstOrDefault();

                            // add the hidden connection type because when we are not shoing it,
                            // but it is already set, then we lack the information about its display string
                            if (connType != null)
                                result.Add(connType);
                        }
                    }

                    // This runs after the re-add, so a re-added member matching the predicate is
                    // removed again.
                    result.RemoveAll(x => IsDisallowed((WorkShop.ConnectionType)x.Value));

                    // Face-based types are kept only for walls, parts and structural framing.
                    if (category != BuiltInCategory.OST_Walls
                        && category != BuiltInCategory.OST_Parts
                        && category != BuiltInCategory.OST_StructuralFraming)
                    {
                        result.RemoveAll(x => (WorkShop.ConnectionType)x.Value == WorkShop.ConnectionType.TopAndBottomFaces);
                        result.RemoveAll(x => (WorkShop.ConnectionType)x.Value == WorkShop.ConnectionType.StartAndEndFaces);
                    }

                    if (category != BuiltInCategory.OST_Floors)
                    {
                        result.RemoveAll(x => (WorkShop.ConnectionType)x.Value == WorkShop.ConnectionType.FloorPerimeter);
                    }

                    // Own nested connection types are removed when IsFamilyBasedCategory is false
                    // for the category.
                    if (!Model.Configurations.SmartDetailSupportedCategories.IsFamilyBasedCategory(category, true))
                    {
                        result.RemoveAll(x => WorkShop.ConnectionTypeExtensions.IsOwnNestedConnection((WorkShop.ConnectionType)x.Value));
                    }

                    // For these six categories, every type flagged by
                    // IsNonIntersectionConnectionType is dropped.
                    if (category == BuiltInCategory.OST_Floors
                        || category == BuiltInCategory.OST_Roofs
                        || category == BuiltInCategory.OST_Parts
                        || category == BuiltInCategory.OST_StructuralFraming
                        || category == BuiltInCategory.OST_Walls
                        || category == BuiltInCategory.OST_StructuralColumns)
                    {
                        result.RemoveAll(x => WorkShop.ConnectionTypeExtensions.IsNonIntersectionConnectionType((WorkShop.ConnectionType)x.Value));
                    }

                    if (category ==
                        BuiltInCategory.OST_StructuralColumns)
                    {
                        // This is an allow list for structural columns. Only the six named types
                        // and the member whose underlying value is 0 survive, along with anything
                        // re-added that matches them.
                        result.RemoveAll(x =>
                            (WorkShop.ConnectionType)x.Value != WorkShop.ConnectionType.StrColumnToStrFramingJoins
                            && (WorkShop.ConnectionType)x.Value != WorkShop.ConnectionType.HorizontalConnections
                            && (WorkShop.ConnectionType)x.Value != WorkShop.ConnectionType.StartEndConnections
                            && (WorkShop.ConnectionType)x.Value != WorkShop.ConnectionType.Horizontal
                            && (WorkShop.ConnectionType)x.Value != WorkShop.ConnectionType.HorizontalRealIntersection
                            && (int)(WorkShop.ConnectionType)x.Value != 0
                            && (WorkShop.ConnectionType)x.Value != WorkShop.ConnectionType.VerticalConnections);
                    }

                    if (category ==
                        BuiltInCategory.OST_StructuralFoundation)
                    {
                        // This is the allow list for structural foundations. It keeps vertical,
                        // horizontal and start-end connections, horizontal real intersection,
                        // every virtual intersection type, and the zero value.
                        result.RemoveAll(x =>
                            (WorkShop.ConnectionType)x.Value != WorkShop.ConnectionType.VerticalConnections
                            && !WorkShop.ConnectionTypeExtensions.IsVirtualIntersectionType((WorkShop.ConnectionType)x.Value)
                            && (WorkShop.ConnectionType)x.Value != WorkShop.ConnectionType.HorizontalConnections
                            && (WorkShop.ConnectionType)x.Value != WorkShop.ConnectionType.StartEndConnections
                            && (WorkShop.ConnectionType)x.Value != WorkShop.ConnectionType.HorizontalRealIntersection
                            && (uint)(WorkShop.ConnectionType)x.Value != 0);
                    }

                    // The third binding is optional. Without it the StartEndConnections choice is
                    // kept.
                    if (values.Length > 2)
                    {
                        if (values[2] is SDRule rule && !rule.IsEndPointRuleUI())
                        {
                            result.RemoveAll(x => (WorkShop.ConnectionType)x.Value == WorkShop.ConnectionType.StartEndConnections);
                        }
                    }

                    // An array is returned, matching the array shape of the input.
                    return result.ToArray();
                }
            }
            catch { }
            // This is reached on any exception or non-array input. The caller then sees the
            // unfiltered values.
            return values[0];
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            // The binding is one-way, so conversion back is not supported.
            throw new NotSupportedException();
        }
    }
}
