/*
 * Selection filter that accepts only elements whose stud info records a UID different from the
 * element's own UniqueId.
 */
using FenvoVan.Revit.FramingExtensions4D.Classes.DataClasses;
using Autodesk.Revit.DB;

namespace FenvoVan.Revit.FramingExtensions4D.Classes.Selection.Filters {
    public class CopiedFrameElementFilter : StudSelectionFilter {
        public override bool AllowElement(Element element) {
            var studInfo = StudInfo.GetStudInfoFromElement(element);
            // The null check runs first, so elements without stud info are rejected before the
            // base filter is consulted.
            return studInfo != null && base.AllowElement(element) && studInfo.StudUid != element.UniqueId;
        }

        public CopiedFrameElementFilter() : base(true) { }
    }
}
