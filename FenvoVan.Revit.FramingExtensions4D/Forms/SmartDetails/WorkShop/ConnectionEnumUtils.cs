/*
 * Decides whether a ConnectionDirection may be offered for a rule's connection settings and host
 * category. It reads global SmartDetails settings along the way. IsConnectionRuleAllowed walks an
 * ordered cascade in which the first matching branch returns. Joint directions are settled fully
 * inside one block, and the remaining directions go on to category checks and then orientation
 * checks. A static host-to-connected-category map limits which hosts may use LT joins.
 */
using System.Collections.Generic;
using System.Linq;
using FenvoVan.Revit.FramingExtensions4D.Forms.SmartDetails.Model;
using FenvoVan.Revit.FramingExtensions4D.Forms.SmartDetails.Model.Configurations;
using FenvoVan.Revit.FramingExtensions4D.Forms.SmartDetails.VM.Rules;
using Autodesk.Revit.DB;

namespace FenvoVan.Revit.FramingExtensions4D.Forms.SmartDetails.WorkShop
{
    public static class ConnectionEnumUtils
    {
        /// <summary>
        /// Maps a host category to the only category its LT joins may connect to. Columns map to
        /// framing, and every other host maps to itself.
        /// </summary>
        private static Dictionary<BuiltInCategory, BuiltInCategory> LTJoinsEnabledHostCatToConnectedCat =
            new Dictionary<BuiltInCategory, BuiltInCategory>()
            {
                {BuiltInCategory.OST_Walls, BuiltInCategory.OST_Walls},
                {BuiltInCategory.OST_StructuralFraming, BuiltInCategory.OST_StructuralFraming},
                {BuiltInCategory.OST_StructuralColumns, BuiltInCategory.OST_StructuralFraming},
                {BuiltInCategory.OST_Parts, BuiltInCategory.OST_Parts},
            };

        /// <summary>
        /// Checks only for the key. The mapped value is not looked at.
        /// </summary>
        public static bool IsConfigurationOfCategoryIsAllowedToHaveEndConnections(BuiltInCategory bic)
            => LTJoinsEnabledHostCatToConnectedCat.ContainsKey(bic);

        /// <summary>
        /// Only unwraps rule.ConnTypeSettings, so a null rule throws NullReferenceException.
        /// </summary>
        public static bool IsConnectionRuleAllowed(ConnectionDirection connDirectionEnum, SDRule rule,
            BuiltInCategory hostCategory = BuiltInCategory.INVALID)
        {
            return IsConnectionRuleAllowed(connDirectionEnum, rule.ConnTypeSettings, hostCategory);
        }

        /// <summary>
        /// The order of the checks matters, because earlier branches return before later ones run.
        /// The default host INVALID is not a key in the map, so joint directions are then always
        /// rejected.
        /// </summary>
        public static bool IsConnectionRuleAllowed(ConnectionDirection connDirectionEnum,
            ConnTypeSettings connTypeSettings, BuiltInCategory hostCategory = BuiltInCategory.INVALID)
        {
            // Checked before everything else, so this type allows exactly Top, Bottom and
            // TopAndBottom, whatever the categories are.
            if (connTypeSettings.ConnectionType == ConnectionType.VerticalParallelElementBelowAbove)
            {
                return connDirectionEnum.IsTopBottomFull();
            }

            if (SmartDetailsGlobalSettings.SmartDetailsToolType.IsSmartDetails() &&
                connTypeSettings.ConnectionType == ConnectionType.FloorPerimeter)
            {
                if (connDirectionEnum == ConnectionDirection.LConnectionStart ||
                    connDirectionEnum == ConnectionDirection.LConnectionEnd)
                {
                    return false;
                }
            }

            if (connTypeSettings.ConnectionType == ConnectionType.StrColumnToStrFramingJoins)
            {
                if (connDirectionEnum.IsStButtConnection() || connDirectionEnum == ConnectionDirection.STConnection)
                {
                    return false;
                }
            }

            // Every path inside this block returns, so joint directions never reach the category
            // or orientation checks further down.
            if (connDirectionEnum.IsEndConnection() || connDirectionEnum.IsConnection()
            )
            {
                if (connDirectionEnum.IsStartOrEndConnectionVariation())
                {
                    return false;
                }

                if (connTypeSettings.ConnectionType == ConnectionType.StrFramingJoins)
                {
                    if (connDirectionEnum.IsStButtConnection() || connDirectionEnum == ConnectionDirection.STConnection)
                    {
                        return false;
                    }
                }

                // IsHorizontal already includes LT join types, so the first condition holds
                // whenever the second does. The category passes only if the host is a key, there
                // is exactly one category, and that category equals the host's mapped value.
                // Example: host OST_StructuralColumns with {OST_StructuralFraming} and
                // LButtConnection gives true.
                if (connTypeSettings.ConnectionType.IsHorizontal() && connTypeSettings.ConnectionType.IsLtJoins())
                {
                    var categoryIsOkaty =
                        LTJoinsEnabledHostCatToConnectedCat.ContainsKey(hostCategory) &&
                        connTypeSettings.Categories.Count == 1 &&
                        LTJoinsEnabledHostCatToConnectedCat[hostCategory] == connTypeSettings.Categories.FirstOrDefault();

                    // Column hosts also reject free and end-180 directions. Example: FreeEndPoint
                    // with a column host gives false.
                    if (categoryIsOkaty && hostCategory == BuiltInCategory.OST_StructuralColumns)
                    {
                        categoryIsOkaty = !connDirectionEnum.IsFreeOrEnd180Connection();
                    }

                    return categoryIsOkaty;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                // LT join types accept only joint directions, so a plain Left or Top is refused
                // here.
                if (connTypeSettings.ConnectionType.IsLtJoins())
                {
                    return false;
                }
            }


            // Point-based types need at least one category from the global intersection list.
            // Own-nested types also need every category to be family-based or searchable.
            if (connTypeSettings.ConnectionType.IsConnectedByIntersectionPointBased())
            {
                if (!connTypeSettings.Categories.Any(c =>
                    SmartDetailsGlobalSettings.GetSmartDetailsIntersectionCategories().Contains(c)))
                {
                    return false;
                }

                if (connTypeSettings.ConnectionType.IsOwnNestedConnection())
                {
                    if (!connTypeSettings.Categories.All(c => (SmartDetailSupportedCategories.IsFamilyBasedCategory(c, false) ||
                                                               SmartDetailSupportedCategories.IsAvailableSearchingCategory(
                                                                   c))))
                    {
                        return false;
                    }
                }
            }

            // An empty category list skips this check. Otherwise a list made only of roofs and
            // floors refuses the two combined directions.
            if (SmartDetailsGlobalSettings.SmartDetailsToolType.IsSmartDetails() &&
                connTypeSettings.Categories.Any())
            {
                if (connTypeSettings.Categories.All(c =>
                    c == BuiltInCategory.OST_Roofs || c == BuiltInCategory.OST_Floors))
                {
                    if (connDirectionEnum == ConnectionDirection.TopAndBottom ||
                        connDirectionEnum == ConnectionDirection.LeftAndRight)
                    {
                        return false;
                    }
                }
            }


            // This unbraced if governs the whole if/else-if chain below, so face types skip it and
            // are handled afterwards.
            if (connTypeSettings.ConnectionType != ConnectionType.TopAndBottomFaces &&
                connTypeSettings.ConnectionType != ConnectionType.StartAndEndFaces)
                if (connTypeSettings.ConnectionType.IsHorizontal())
                {
                    // A floor host with FloorPerimeter accepts any direction that got this far.
                    // FloorPerimeter with another host falls through to the left/right test.
                    if (hostCategory == BuiltInCategory.OST_Floors &&
                        connTypeSettings.ConnectionType == ConnectionType.FloorPerimeter)
                    {
                        return true;
                    }

                    if (SmartDetailsGlobalSettings.SmartDetailsToolType.IsMepHanges())
                    {
                        return VM.Rules.SearchingRuleClassComboBoxVm.IsConnectionDirectionAllowed(connDirectionEnum);
                    }

                    return connDirectionEnum.IsLeftRightFull();
                }
                else if (connTypeSettings.ConnectionType.IsVertical())
                {
                    if (SmartDetailsGlobalSettings.SmartDetailsToolType.IsMepHanges())
                    {
                        return VM.Rules.SearchingRuleClassComboBoxVm.IsConnectionDirectionAllowed(connDirectionEnum);
                    }

                    return connDirectionEnum.IsTopBottomFull();
                }
                else if (connTypeSettings.ConnectionType.IsStartEnd() ||
                         connTypeSettings.ConnectionType == ConnectionType.StartEndVirtualIntersection)
                {
                    return connDirectionEnum.IsStartEndFull();
                }


            // Each face type accepts only its own combined value, e.g. StartAndEndFaces accepts
            // StartAndEnd.
            if (connTypeSettings.ConnectionType == ConnectionType.TopAndBottomFaces ||
                connTypeSettings.ConnectionType == ConnectionType.StartAndEndFaces)
            {
                if (connTypeSettings.ConnectionType == ConnectionType.StartAndEndFaces)
                {
                    return connDirectionEnum == ConnectionDirection.StartAndEnd;
                }

                return connDirectionEnum == ConnectionDirection.TopAndBottom;
            }


            // Reached by types that are not horizontal, vertical, start/end or face types, for
            // example a joint direction's non-joint counterpart left unmatched above.
            return false;
        }

        /// <summary>
        /// The comparison is exact and case-sensitive against these lowercase names, so "Floors"
        /// does not match.
        /// </summary>
        public static bool IsNotConnectableCategory(string category)
        {
            return category == "cable trays" || category == "ducts" || category == "pipes" ||
                   category == "curtain panels" || category == "floors" ||
                   category == "structural foundations";
        }
    }
}
