/*
 * Sorts ConnectionType values into overlapping families through boolean extension predicates.
 * These families are horizontal, vertical, start/end, intersection-point-based, LT joins and
 * faces. Some predicates are built from others: IsHorizontal includes FloorPerimeter and every LT
 * join type, and IsConnectedByIntersectionPointBased joins the own-nested and connection groups.
 * GetLtJoinFromCategory goes the other way, from a host category to its LT join type, through the
 * category map in ConnectionEnumUtils.
 */
using FenvoVan.Revit.FramingExtensions4D.Forms.SmartDetails.Model.Configurations;
using Autodesk.Revit.DB;

namespace FenvoVan.Revit.FramingExtensions4D.Forms.SmartDetails.WorkShop
{
    public static class ConnectionTypeExtensions
    {
        /// <summary>
        /// Matches Horizontal and Vertical only. IsVirtualIntersectionType below adds
        /// StartEndVirtualIntersection.
        /// </summary>
        public static bool IsHorizontalOrVerticalIntersectionVirtualConnectionType(this ConnectionType enu)
        {
            var connectionType = enu;
            return connectionType == ConnectionType.Horizontal || connectionType == ConnectionType.Vertical;
        }

        public static bool IsVirtualIntersectionType(this ConnectionType enu)
        {
            var connectionType = enu;
            return connectionType == ConnectionType.Horizontal || connectionType == ConnectionType.Vertical ||
                   connectionType == ConnectionType.StartEndVirtualIntersection;
        }


        public static bool IsNonIntersectionConnectionType(this ConnectionType enu)
        {
            var connectionType = enu;
            return connectionType == ConnectionType.HorizontalNoIntersection ||
                   connectionType == ConnectionType.VerticalNoIntersection;
        }

        /// <summary>
        /// Four values. IsTopBottom simply forwards here.
        /// </summary>
        public static bool IsVertical(this ConnectionType enu)
        {
            switch (enu)
            {
                case ConnectionType.Vertical:
                case ConnectionType.VerticalNoIntersection:
                case ConnectionType.VerticalOwnNestedConnections:
                case ConnectionType.VerticalConnections:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Wall, part and framing joins count as horizontal, so every horizontal check in
        /// ConnectionEnumUtils also sees LT join types.
        /// </summary>
        public static bool IsHorizontal(this ConnectionType enu)
        {
            return enu.IsLeftRigt() || enu == ConnectionType.FloorPerimeter || enu.IsLtJoins();
        }

        /// <summary>
        /// FloorPerimeter plus the four LT join types.
        /// </summary>
        public static bool IsSingleCategoryJoins(this ConnectionType enu)
        {
            return enu == ConnectionType.FloorPerimeter || enu.IsLtJoins();
        }

        /// <summary>
        /// Matches StartEndConnections only. StartEndVirtualIntersection is not included.
        /// </summary>
        public static bool IsStartEnd(this ConnectionType enu)
        {
            var connectionType = enu;
            return connectionType == ConnectionType.StartEndConnections;
        }

        /// <summary>
        /// Treats the enum's zero value, its default, as not a valid connection.
        /// </summary>
        public static bool IsValidConnection(this ConnectionType enu)
        {
            return enu != 0;
        }

        public static bool IsOwnNestedConnection(this ConnectionType enu)
        {
            return enu == ConnectionType.VerticalOwnNestedConnections ||
                   enu == ConnectionType.HorizontalOwnNestedConnections;
        }

        public static bool IsConnection(this ConnectionType enu)
        {
            return enu == ConnectionType.VerticalConnections || enu == ConnectionType.HorizontalConnections ||
                   enu == ConnectionType.StartEndConnections;
        }

        /// <summary>
        /// Six values: the two own-nested types and the three connection types.
        /// </summary>
        public static bool IsConnectedByIntersectionPointBased(this ConnectionType enu)
        {
            return enu.IsOwnNestedConnection() || enu.IsConnection();
        }

        /// <summary>
        /// Four join types. ConnTypeSettingsValidator pins each of them to one category.
        /// </summary>
        public static bool IsLtJoins(this ConnectionType enu)
        {
            return enu == ConnectionType.WallJoins || enu == ConnectionType.PartJoins ||
                   enu == ConnectionType.StrFramingJoins || enu == ConnectionType.StrColumnToStrFramingJoins;
        }

        public static bool IsFacesConnection(this ConnectionType enu)
        {
            return enu == ConnectionType.TopAndBottomFaces || enu == ConnectionType.StartAndEndFaces;
        }

        /// <summary>
        /// Returns null for any category that is not a key in the map. Example:
        /// OST_StructuralColumns gives StrColumnToStrFramingJoins, and OST_Floors gives null.
        /// </summary>
        public static ConnectionType? GetLtJoinFromCategory(BuiltInCategory bic)
        {
            var configs = ConnectionEnumUtils.IsConfigurationOfCategoryIsAllowedToHaveEndConnections(bic);

            if (configs)
            {
                if (bic == BuiltInCategory.OST_Walls)
                {
                    return ConnectionType.WallJoins;
                }

                if (bic == BuiltInCategory.OST_StructuralFraming)
                {
                    return ConnectionType.StrFramingJoins;
                }
                
                if (bic == BuiltInCategory.OST_StructuralColumns)
                {
                    return ConnectionType.StrColumnToStrFramingJoins;
                }

                if (bic == BuiltInCategory.OST_Parts)

                {
                    return ConnectionType.PartJoins;
                }
            }

            return null;
        }

        /// <summary>
        /// Five horizontal values. FloorPerimeter and the LT joins are added only in IsHorizontal.
        /// </summary>
        public static bool IsLeftRigt(this ConnectionType enu)
        {
            switch (enu)
            {
                case ConnectionType.Horizontal:
                case ConnectionType.HorizontalNoIntersection:
                case ConnectionType.HorizontalOwnNestedConnections:
                case ConnectionType.HorizontalConnections:
                case ConnectionType.HorizontalRealIntersection:
                    return true;
                default:
                    return false;
            }
        }

        public static bool IsTopBottom(this ConnectionType enu)
        {
            return enu.IsVertical();
        }
    }
}
