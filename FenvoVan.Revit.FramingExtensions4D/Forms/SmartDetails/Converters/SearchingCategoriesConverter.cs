/*
 * Filters the category choices offered for a connection. Convert takes the full ElementIdAndName
 * list, a ConnectionType and an optional category name. For intersection point-based types it
 * keeps only the global intersection categories; otherwise it drops whatever GetCategoriesToRemove
 * lists and sorts the rest by Name. HackRefactor reuses that removal list to build the allowed
 * categories from the global connection categories. If anything throws inside Convert, values[0]
 * is returned unfiltered.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using Autodesk.Revit.DB;
using FenvoVan.Revit.FramingExtensions4D.Classes.WorkShop.VM;
using FenvoVan.Revit.FramingExtensions4D.Forms.SmartDetails.Model;
using FenvoVan.Revit.FramingExtensions4D.Forms.SmartDetails.Model.Configurations;
using FenvoVan.Revit.FramingExtensions4D.Forms.SmartDetails.WorkShop;
using FenvoVan.Utilities.Extensions;

namespace FenvoVan.Revit.FramingExtensions4D.Forms.SmartDetails.Converters
{
    public class SearchingCategoriesConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                List<ElementIdAndName> elementIdAndNames;
                // An unset value or a value that is not a ConnectionType makes this unboxing
                // throw, so the catch returns values[0] unfiltered.
                var connectionType = (ConnectionType) values[1];
                if (values.Length >= 2)
                {
                    elementIdAndNames = values[0] as List<ElementIdAndName>;
                    if (connectionType.IsConnectedByIntersectionPointBased())
                    {
                        var pointBasedConnectionCategories = SmartDetailsGlobalSettings.GetSmartDetailsIntersectionCategories();
                        // An item survives when its id value equals one of the intersection
                        // categories' integer values; the result is a sequence sorted by Name, not
                        // a List.
                        return elementIdAndNames.Where(c => pointBasedConnectionCategories.Any(val => (int) val == c.ElementID.IntOrLong())).OrderBy(v => v.Name);
                    }
                }

                // This placeholder equals none of the specific categories compared in
                // GetCategoriesToRemove, so without a third value only the type-based removals
                // apply.
                var bic = (BuiltInCategory) (-1);
                if (values.Length > 2 && values[2] != null)
                {
                    // The third value is a category name converted back into a BuiltInCategory.
                    bic = values[2].ToString().GetBuiltInCategoryFromName();
                }

                // While any binding is still unresolved, the list is returned as an unfiltered,
                // unsorted copy.
                if (values.Any(v => v == DependencyProperty.UnsetValue))
                {
                    return (values[0] as List<ElementIdAndName>).ToList();
                }

                elementIdAndNames = (List<ElementIdAndName>) values[0];
                // From this converter the direction is always Bottom; HackRefactor callers pass
                // their own.
                var categoriesToRemove = GetCategoriesToRemove(connectionType, ConnectionDirection.Bottom, bic);
                // An item is kept only if its id matches no category in the removal list, then the
                // kept items are sorted by Name.
                return elementIdAndNames.Where(c => categoriesToRemove.All(val => (int)val != c.ElementID.IntOrLong())).OrderBy(v => v.Name);
            }
            catch
            {
                //ignore
            }
            return values[0];
        }

        /// <summary>
        /// Returns list of categories that should be removed from UI element. They are based on connection type and connection direction.
        /// </summary>
        /// <param name="connectionType"></param>
        /// <param name="connectionDirection"></param>
        private static List<BuiltInCategory> GetCategoriesToRemove(ConnectionType connectionType, ConnectionDirection connectionDirection, BuiltInCategory bic = (BuiltInCategory) (-1))
        {
            // Windows are removed for every connection type.
            var categoriesToRemove = new List<BuiltInCategory> { BuiltInCategory.OST_Windows};
            if (connectionType.IsHorizontal())
            {
                categoriesToRemove.Add(BuiltInCategory.OST_Roofs);
                categoriesToRemove.Add(BuiltInCategory.OST_Floors);
                // MEP run categories are dropped only for horizontal types whose direction counts
                // as an LT connection.
                if (connectionDirection.IsAnyLTConnection())
                {
                    categoriesToRemove.Add(BuiltInCategory.OST_PipeCurves);
                    categoriesToRemove.Add(BuiltInCategory.OST_CableTray);
                    categoriesToRemove.Add(BuiltInCategory.OST_DuctCurves);
                    categoriesToRemove.Add(BuiltInCategory.OST_Conduit);
                }
            }
            else if (connectionType.IsVertical())
            {
                // Example: for a type that is vertical but not horizontal, not an intersection
                // virtual type, not FloorPerimeter and is a connection, the final list is Windows,
                // StructuralColumns, GenericModel and Walls.
                categoriesToRemove.Add(BuiltInCategory.OST_StructuralColumns);
                categoriesToRemove.Add(BuiltInCategory.OST_GenericModel);
                categoriesToRemove.Add(BuiltInCategory.OST_Walls);
            }

            //Intersection categories to be removed from dropdown box
            if (connectionType.IsHorizontalOrVerticalIntersectionVirtualConnectionType())
            {
                // Under the IsMepHanges tool type, roofs, floors and walls are removed as well.
                if (SmartDetailsGlobalSettings.SmartDetailsToolType.IsMepHanges())
                {
                    categoriesToRemove.Add(BuiltInCategory.OST_Roofs);
                    categoriesToRemove.Add(BuiltInCategory.OST_Floors);
                    categoriesToRemove.Add(BuiltInCategory.OST_Walls);
                }
                // A wall or part configuration removes walls, parts and structural connections.
                if (bic == BuiltInCategory.OST_Walls || bic == BuiltInCategory.OST_Parts)
                {
                    categoriesToRemove.Add(BuiltInCategory.OST_Walls);
                    categoriesToRemove.Add(BuiltInCategory.OST_Parts);
                    categoriesToRemove.Add(BuiltInCategory.OST_StructConnections);
                }
                // Together with the next check, a structural column configuration removes both
                // structural connections and structural columns.
                if (bic == BuiltInCategory.OST_StructuralColumns)
                {
                    categoriesToRemove.Add(BuiltInCategory.OST_StructConnections);
                }
                if (bic == BuiltInCategory.OST_StructuralColumns)
                {
                    categoriesToRemove.Add(BuiltInCategory.OST_StructuralColumns);
                }
                // Categories can appear twice in the list, for example Roofs; consumers only test
                // membership, so duplicates do no harm.
                if (bic == BuiltInCategory.OST_StructuralFoundation)
                {
                    categoriesToRemove.Add(BuiltInCategory.OST_Roofs);
                }
            }
            if (connectionType == ConnectionType.FloorPerimeter)
            {
                // Floor perimeter removes every global connection category except structural
                // framing.
                categoriesToRemove.AddRange(SmartDetailsGlobalSettings.GetSmartDetailsConnectionCategories().Where(x => x != BuiltInCategory.OST_StructuralFraming));
            }
            //Remove point-based categories from dropdown box
            if (!connectionType.IsConnection())
            {
                // Types that are not connections lose the extra point-based categories, apart from
                // structural connections.
                categoriesToRemove.AddRange(SmartDetailsGlobalSettings.AdditionalPointBasedConnetionCategories.Where(x => x != BuiltInCategory.OST_StructConnections));
            }
            return categoriesToRemove;
        }

        /// <summary>
        /// Returns the allowed categories for a connection: a single fixed category for the five
        /// join and perimeter types, the intersection categories for point-based intersection
        /// types, and otherwise the global connection categories minus GetCategoriesToRemove.
        /// </summary>
        public static List<BuiltInCategory> HackRefactor(ConnectionType connectionType, ConnectionDirection connectionDirection, BuiltInCategory bic)
        {
            if (connectionType == ConnectionType.WallJoins)
                return new List<BuiltInCategory> { BuiltInCategory.OST_Walls };
            if (connectionType == ConnectionType.PartJoins)
                return new List<BuiltInCategory> { BuiltInCategory.OST_Parts };
            if (connectionType == ConnectionType.StrFramingJoins)
                return new List<BuiltInCategory> { BuiltInCategory.OST_StructuralFraming };
            if (connectionType == ConnectionType.StrColumnToStrFramingJoins)
                return new List<BuiltInCategory> { BuiltInCategory.OST_StructuralFraming };
            if (connectionType == ConnectionType.FloorPerimeter)
                return new List<BuiltInCategory> { BuiltInCategory.OST_Floors };

            var categories = SmartDetailsGlobalSettings.GetSmartDetailsConnectionCategories();
            if (connectionType.IsConnectedByIntersectionPointBased())
            {
                return SmartDetailsGlobalSettings.GetSmartDetailsIntersectionCategories();
            }
            
            var categoriesToRemove = GetCategoriesToRemove(connectionType, connectionDirection, bic);
            // RemoveAll edits the list returned by GetSmartDetailsConnectionCategories in place.
            categories.RemoveAll(x => categoriesToRemove.Contains(x));   
            return categories;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
