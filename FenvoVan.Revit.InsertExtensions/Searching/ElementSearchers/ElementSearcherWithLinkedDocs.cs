/*
 * Combines bounding-box searches across documents. It builds one searcher for each linked instance
 * when the settings include linked documents, and one for the main document when they include the
 * current document. It then runs the searchers in that order and gathers their results into a
 * single list. Each element reaches the selector together with its own document's transform: the
 * link instance transform, or identity for the main document.
 */
using FenvoVan.CollectionExtensions;
using FenvoVan.ElementUtils;
using FenvoVan.Revit.FramingExtensions4D.Forms.SmartDetails.VM.Rules;
using FenvoVan.Revit.InsertExtensions.Model.Base;
using Autodesk.Revit.DB;
using System;
using System.Collections.Generic;
using System.Linq;

namespace FenvoVan.Revit.InsertExtensions.Searching.ElementSearchers
{
    public class ElementSearcherWithLinkedDocs : IElementSearcher
    {
        private Document _mainDoc;
        private readonly ConnTypeSettings _connectionSettings;
        private readonly ElementHost _host;

        public ElementSearcherWithLinkedDocs(ElementHost host, Document document, ConnTypeSettings connectionSettings)
        {
            _mainDoc = document;
            _connectionSettings = connectionSettings;
            _host = host;
        }

        public IEnumerable<T> GetIntersectingElements<T>(Func<Element, Transform, T> selector)
        {
            var searchers = new List<DocumentSearcher>();
            if (_connectionSettings.SearchConnectedElementInDocument.IncludesLinkedDocuments())
            {
                var linkedDocInstances = _mainDoc.GetLinkedDocumentsInstances().WhereNotNullCastExt<RevitLinkInstance>().ToList();
                // Each link transform is used twice. The inner searcher uses it to move the host
                // outline into link space, and the DocumentSearcher keeps it so it can be reported
                // to the selector.
                searchers.AddRange(linkedDocInstances.Select(li => new DocumentSearcher(li.GetTransform(), new ElementByBoundingBoxSearcher(_host, li.GetLinkDocument(), _connectionSettings, li.GetTransform(), _mainDoc))));
            }
            if (_connectionSettings.SearchConnectedElementInDocument.IncludesCurrentDocument())
            {
                searchers.Add(new DocumentSearcher(Transform.Identity, new ElementByBoundingBoxSearcher(_host, _mainDoc, _connectionSettings, Transform.Identity, _mainDoc)));
            }
            var result = new List<T>();

            foreach (var searcher in searchers)
            {
                // The transform from the inner searcher (always identity) is ignored and replaced
                // by this searcher's transform. AddRange enumerates each lazy result right away,
                // inside this loop.
                result.AddRange(searcher.Searcher.GetIntersectingElements((e, t) => selector(e, searcher.Transform)));
            }

            // Empty when the settings include neither linked nor current documents.
            return result;
        }

        /// <summary>
        /// Pairs a searcher with the transform that maps its document's coordinates into the main
        /// model.
        /// </summary>
        public class DocumentSearcher
        {
            public Transform Transform { get; }
            public ElementByBoundingBoxSearcher Searcher { get; }
            public DocumentSearcher(Transform transform, ElementByBoundingBoxSearcher searcher)
            {
                Transform = transform;
                Searcher = searcher;
            }
        }
    }
}
