/*
 * Forces a connection setting's category list to fit its connection type, changing the settings
 * object in place. First, each single-category join type gets its one category if the list lacks
 * it. Then the list is checked against the categories that
 * SearchingCategoriesConverter.HackRefactor allows for the type and direction. Any exception in
 * that second step is swallowed, so the categories from the first step remain.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FenvoVan.Revit.FramingExtensions4D.Forms.SmartDetails.Converters;
using FenvoVan.Revit.FramingExtensions4D.Forms.SmartDetails.Model.Configurations;
using FenvoVan.Revit.FramingExtensions4D.Forms.SmartDetails.VM.Rules;
using Autodesk.Revit.DB;

namespace FenvoVan.Revit.FramingExtensions4D.Forms.SmartDetails.WorkShop
{
    /// <summary>
    /// Holds no state; Validate can be called again on the same settings, and a second call on its
    /// own output makes no further change to the first step.
    /// </summary>
    public class ConnTypeSettingsValidator
    {
        public void Validate(ConnTypeSettings connTypeSettings)
        {
            // All returns true on an empty list, so an empty Categories list is replaced too.
            // Example: WallJoins with {OST_Floors} becomes {OST_Walls}, while {OST_Walls,
            // OST_Floors} is kept because it already contains walls.
            if (connTypeSettings.ConnectionType == ConnectionType.WallJoins)
            {
                if (connTypeSettings.Categories.All(c => c != BuiltInCategory.OST_Walls))
                {
                    connTypeSettings.Categories = new List<BuiltInCategory>()
                        {BuiltInCategory.OST_Walls};
                }
            }

            if (connTypeSettings.ConnectionType == ConnectionType.PartJoins)
            {
                if (connTypeSettings.Categories.All(c => c != BuiltInCategory.OST_Parts))
                {
                    connTypeSettings.Categories = new List<BuiltInCategory>()
                        {BuiltInCategory.OST_Parts};
                }
            }

            if (connTypeSettings.ConnectionType == ConnectionType.StrFramingJoins)
            {
                if (connTypeSettings.Categories.All(c => c != BuiltInCategory.OST_StructuralFraming))
                {
                    connTypeSettings.Categories = new List<BuiltInCategory>()
                        {BuiltInCategory.OST_StructuralFraming};
                }
            }

            // Column-to-framing joins are keyed to OST_StructuralFraming, the connected category,
            // not to columns.
            if (connTypeSettings.ConnectionType == ConnectionType.StrColumnToStrFramingJoins)
            {
                if (connTypeSettings.Categories.All(c => c != BuiltInCategory.OST_StructuralFraming))
                {
                    connTypeSettings.Categories = new List<BuiltInCategory>()
                        {BuiltInCategory.OST_StructuralFraming};
                }
            }

            if (connTypeSettings.ConnectionType == ConnectionType.FloorPerimeter)
            {
                if (connTypeSettings.Categories.All(c => c != BuiltInCategory.OST_Floors))
                {
                    connTypeSettings.Categories = new List<BuiltInCategory>()
                        {BuiltInCategory.OST_Floors};
                }
            }

            try
            {
                // BuiltInCategory.INVALID is passed as the host category.
                var validCategories =
                    SearchingCategoriesConverter.HackRefactor(connTypeSettings.ConnectionType,
                        connTypeSettings.ConnectionDirection, BuiltInCategory.INVALID);

                // INVALID is appended last, so it is picked by FirstOrDefault below only when the
                // converter returns no categories.
                if (SearchForCategoriesViewModel.IsNoneAllowedInSearchingCategories(connTypeSettings.ConnectionType))
                {
                    validCategories.Add(BuiltInCategory.INVALID);
                }

                // An empty valid set changes nothing. If even one category is outside the set, the
                // whole list collapses to the first valid entry. Example: valid {INVALID} and
                // Categories {OST_Walls} gives {INVALID}.
                if (validCategories.Any() &&
                    connTypeSettings.Categories.Any(c => !validCategories.Contains(c)))
                {
                    connTypeSettings.Categories = new List<BuiltInCategory>()
                        {validCategories.FirstOrDefault()};
                }
            }
            catch
            {
            }
        }
    }
}
