/*
 * Caches the two intersection queries of the base finder for the lifetime of the instance. The
 * first call to each method runs the base query and stores the result as a list, and every later
 * call returns that stored list. On later calls the line, planes and directions passed to
 * GetIntesectingElements have no effect on what is returned.
 */
using FenvoVan.Revit.FramingExtensions4D.Forms.SmartDetails.VM.Rules;
using FenvoVan.Revit.InsertExtensions.Model.Base;
using FenvoVan.Revit.InsertExtensions.Searching.ElementSearchers;
using Autodesk.Revit.DB;
using System;
using System.Collections.Generic;
using System.Linq;

namespace FenvoVan.Revit.InsertExtensions.Model
{
    public class CachedIntersectionFinder : IntersectionsFinder
    {
        /// <summary>
        /// Stays null until the first query. A query that finds nothing stores an empty list, so it
        /// is not run again.
        /// </summary>
        private List<Tuple<Element, Transform, Line, XYZ, Line>> _cachedAroundElements;
        private List<Tuple<Element, Transform>> _cachedAroundElementsLight;
        public CachedIntersectionFinder(ElementHost elementHost, SDRule rule, IElementSearcher elementSearcher) : base(elementHost, rule, elementSearcher)
        {
        }

        protected override IEnumerable<Tuple<Element, Transform, Line, XYZ, Line>> GetIntesectingElements(Line intersectionLine, List<Plane> elementPlanes, List<XYZ> intersectionSearchDirections)
        {
            if (_cachedAroundElements == null)
            {
                // ToList forces the base query to run now, so the stored value is a fixed snapshot
                // and not a lazy sequence that would run again on each enumeration.
                _cachedAroundElements = base.GetIntesectingElements(intersectionLine, elementPlanes, intersectionSearchDirections).ToList();
            }
            return _cachedAroundElements;
        }

        protected override IEnumerable<Tuple<Element, Transform>> GetIntersectingElementsLight()
        {
            if (_cachedAroundElementsLight == null)
            {
                _cachedAroundElementsLight = base.GetIntersectingElementsLight().ToList();
            }
            return _cachedAroundElementsLight;
        }
    }
}
