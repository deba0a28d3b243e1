/*
 * Finds elements in one document, either the main model or a linked one, whose bounding boxes come
 * within a set distance of the host's outline. It filters them by the categories in the connection
 * settings and by a predicate from IntersectionsFinder, and maps each match through a
 * caller-supplied selector. When a document transform is given, the host outline is first moved
 * into that document's coordinates. A null document or an exception while the query is being built
 * gives an empty sequence.
 */
using Autodesk.Revit.DB;
using FenvoVan.Revit.InsertExtensions.Model;
using FenvoVan.Revit.InsertExtensions.Model.Base;
using System;
using System.Collections.Generic;
using System.Linq;
using FenvoVan.Revit.FramingExtensions4D.Forms.SmartDetails.VM.Rules;
using FenvoVan.Geometry;
using FenvoVan.Revit.FramingExtensions4D.Forms.SmartDetails.Model;
namespace FenvoVan.Revit.InsertExtensions.Searching.ElementSearchers
{
    public class ElementByBoundingBoxSearcher : IElementSearcher
    {
        private readonly Document _currentDocument;
        private readonly ConnTypeSettings _connectionSettings;
        private readonly HashSet<long> _allowedPointbasedCategories;
        private readonly ElementHost _host;
        private readonly Transform _documentTransform;
        private readonly Document _mainDocument;

        public ElementByBoundingBoxSearcher(ElementHost host, Document currentDocument, ConnTypeSettings connectionSettings, Transform documentTransform, Document mainDocument)
        {
            _currentDocument = currentDocument;
            _mainDocument = mainDocument;
            _documentTransform = documentTransform;
            _host = host;
            _connectionSettings = connectionSettings;
            // The allowed point-based categories are read once, when the searcher is built, and
            // reused for each search.
            _allowedPointbasedCategories = SmartDetailsGlobalSettings.GetAllowedPointBasedElementsInConnectionIntersectionSearch();

        }

        public IEnumerable<T> GetIntersectingElements<T>(Func<Element, Transform, T> selector)
        {
            try
            {
                if (_currentDocument != null)
                {
                    var outLine = _host.GetOutline();
                    if (_documentTransform != null)
                    {
                        // The host outline is in main-model coordinates; the inverse link
                        // transform moves all eight corners into this document's space, and the
                        // outline around them holds the whole box at any rotation.
                        XYZ min = outLine.MinimumPoint, max = outLine.MaximumPoint;
                        Transform inverse = _documentTransform.Inverse;
                        outLine = new[] { min, max, new XYZ(max.X, min.Y, min.Z), new XYZ(min.X, max.Y, min.Z), new XYZ(min.X, min.Y, max.Z), new XYZ(max.X, max.Y, min.Z), new XYZ(max.X, min.Y, max.Z), new XYZ(min.X, max.Y, max.Z) }
                            .Select(p => inverse.OfPoint(p)).GetOutlineFromPoints();
                    }

                    // Used as the tolerance of BoundingBoxIntersectsFilter. A positive tolerance
                    // enlarges the outline by this distance on every side, so elements near the
                    // host match as well as elements that touch it.
                    var range = _connectionSettings.MaximalSearchingDistance;
                    var categoryFilter = new FilteredElementCollector(_currentDocument);
                    // Curve-driven filtering is skipped when every requested category is an
                    // allowed point-based one. It is also skipped when walls are among the
                    // categories. For example, {Walls, Pipes} is not restricted, while {Pipes}
                    // alone, if not point-based, keeps only curve-driven elements.
                    if (!_connectionSettings.Categories.All(c => _allowedPointbasedCategories.Contains((long)c)))
                    {
                        if (_connectionSettings.Categories.All(c => c != BuiltInCategory.OST_Walls))
                        {
                            categoryFilter = categoryFilter.WhereElementIsCurveDriven();
                        }
                    }

                    var elementsByOutlinePredicate = IntersectionsFinder.GetValidAroundElementPredicate(_connectionSettings, _mainDocument);
                    return categoryFilter
                        .WhereElementIsNotElementType()
                        .WherePasses(new ElementMulticategoryFilter(_connectionSettings.Categories))
                        .WherePasses(new BoundingBoxIntersectsFilter(outLine, range))
                        .Excluding(_host.GetHostId())
                        .Where(elementsByOutlinePredicate)
                        .Select(e => selector(e, Transform.Identity));
                }
            }
            catch
            {
                // rejected
            }

            // Reached when there is no current document, or when building the query throws.
            return Array.Empty<T>();
        }
    }
}
