/*
 * Holds a join item's start, mid and end points, hands them out as a list, and checks whether a
 * point matches any of them using the IsTwoPointsEqual comparison from FenvoVan.Geometry.
 */
using Autodesk.Revit.DB;
using System.Collections.Generic;

using FenvoVan.Geometry;

namespace FenvoVan.Revit.FramingExtensions4D.Classes.Framing.CustomJoins {
    public class CustomJoinItemAnalyzedData : CustomJoinItemAnalyzed {
        public XYZ StartPoint { get; set; }

        public XYZ EndPoint { get; set; }
        public XYZ MidPoint { get; set; }

        /// <summary>
        /// Builds a new list on each call, in start, mid, end order.
        /// </summary>
        internal IEnumerable<XYZ> GetPoints() {
            return new List<XYZ> {
                StartPoint,
                MidPoint,
                EndPoint
            };
        }

        /// <summary>
        /// Checks start, then mid, then end, and stops at the first match.
        /// </summary>
        public bool ContainsPoint(XYZ point) {
            return
                StartPoint.IsTwoPointsEqual(point) ||
                MidPoint.IsTwoPointsEqual(point) ||
                EndPoint.IsTwoPointsEqual(point);
        }
    }
}
