/*
 * Lets Revit pick only elements that pass a wrapped stud filter and whose frame has a bracing
 * group segment keyed by the element's unique id.
 */
using FenvoVan.Revit.FramingExtensions4D.Classes.DataClasses;
using FenvoVan.Revit.FramingExtensions4D.Classes.Selection;
using FenvoVan.Revit.FramingExtensions4D.Classes.Services.Search;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Selection;

namespace FenvoVan.Revit.FramingExtensions4D.Classes.Framing.Bracing.BraceGroups.Modify
{
    public class BraceGroupElementSelectionFilter : ISelectionFilter
    {
        /// <summary>
        /// Checked first, so the frame lookup runs only for elements this filter accepts.
        /// </summary>
        private readonly ISelectionFilter _studFilter;
        public BraceGroupElementSelectionFilter(ISelectionFilter studFilter)
        {
            _studFilter = studFilter;
        }
        public bool AllowElement(Element elem)
        {
            if (_studFilter.AllowElement(elem))
            {
                // Any exception while resolving the frame or segment rejects the element instead
                // of reaching the picker.
                try
                {
                    TotalFrame frame = ExtractFrameRelatedDataFromElement.GetFrameFromStud(elem);
                    if (frame != null && frame.CommonWallFrameInfo != null && SegmentsInFameExtensions.FindBracingGroupSegmentByBeamUid(frame, elem.UniqueId) != null)
                    {
                        return true;
                    }
                }
                catch 
                {
                }
            }
            return false;
        }

        /// <summary>
        /// References such as faces or edges are never accepted, so only whole elements can be
        /// picked.
        /// </summary>
        public bool AllowReference(Reference reference, XYZ position)
        {
            return false;
        }
    }
}
