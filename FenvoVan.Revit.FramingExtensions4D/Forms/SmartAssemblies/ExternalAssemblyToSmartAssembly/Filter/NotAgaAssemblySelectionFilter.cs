/*
 * Builds an element filter for Revit picking from three predicates: the element is in the
 * Assemblies category, the framing assembly filter does not allow it, and the smart assembly
 * filter does not allow it. The predicates go into a PredicatesSelectionFilter, which becomes the
 * nested Filter.
 */
using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Selection;
using FenvoVan.Revit.FramingExtensions4D.Classes.Selection.Filters.Assembly;
using FenvoVan.Revit.FramingExtensions4D.Forms.SmartAssemblies.Selection;
using FenvoVan.ElementUtils;
using FenvoVan.ElementUtils.SelectionFilter;

namespace FenvoVan.Revit.FramingExtensions4D.Forms.SmartAssemblies.ExternalAssemblyToSmartAssembly.Filter
{
    public class NotAgaAssemblySelectionFilter : NestedSelectionFilter
    {
        private readonly ISelectionFilter _frameAssemblySelectionFilter = new FramingAssemblySelectionFilter(false);
        private readonly ISelectionFilter _smartAssembliesSelectionFilter = new SmartAssemblySelectionFilter(false);

        public NotAgaAssemblySelectionFilter()
        {
            // Field initializers run before this body, so both inner filters already exist when
            // the lambdas capture them.
            var predicates = new List<System.Predicate<Element>>()
            {
                  e => e.IsElementOfCategory(BuiltInCategory.OST_Assemblies),
                  e => ! _frameAssemblySelectionFilter.AllowElement(e),
                  e => ! _smartAssembliesSelectionFilter.AllowElement(e)
            };

            this.Filter = new PredicatesSelectionFilter(predicates);
        }
    }
}
