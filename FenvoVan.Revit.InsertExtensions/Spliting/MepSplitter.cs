/*
 * Splits a straight MEP curve at the given points, joins each pair of adjacent pieces with a union
 * fitting, and returns the fittings it created. Each split runs in its own subtransaction. The
 * ambient SmartConnectionsGlobalTransaction is committed and restarted so Revit can settle
 * connections, then fittings are changed to the configured union type. Elements attached along the
 * curve are disconnected before splitting and reconnected to the new pieces at the end. A curve
 * that is not a line, or an exception outside the per-split handling, ends the work and returns
 * whatever fittings were collected up to that point.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Mechanical;
using Autodesk.Revit.DB.Plumbing;
using FenvoVan.ElementUtils;
using FenvoVan.ElementUtils.GeometryUtils;
using FenvoVan.Geometry;
using FenvoVan.MepUtils;
using FenvoVan.Revit.Extentions.Utilities;
using FenvoVan.Utilities;

using System.Collections.Generic;
using System.Linq;

using Autodesk.Revit.DB.Structure;
using FenvoVan.Revit.FramingExtensions4D.Forms.SmartDetails.Model;
using FenvoVan.Revit.Extentions;


namespace FenvoVan.Revit.InsertExtensions.Spliting
{
    public class MepSplitter
    {
        Document _doc;
        /// <summary>
        /// Every returned fitting that is of another type is changed to this type.
        /// </summary>
        FamilySymbol _unionSymbol;
        public MepSplitter(Document doc, FamilySymbol unionSymbol)
        {
            _doc = doc;
            _unionSymbol = unionSymbol;
        }

        public List<FamilyInstance> SplitAndInsertUnionFittingsBetween(MEPCurve mepElement, List<XYZ> splitPoints)
        {
            var result = new List<FamilyInstance>();
            try
            {
                var locationCurve = mepElement.GetLocationCurveCurve();
                // Only straight curves are handled. Arcs and other curves return an empty list
                // unchanged.
                if (!(locationCurve is Line))
                {
                    return result;
                }

                var startPoint = CurveUtils.GetEndPoint(locationCurve, 0);
                var endPoint = CurveUtils.GetEndPoint(locationCurve, 1);
                var curveVector = locationCurve.GetVectorOfCurve();
                // Horizontal vector perpendicular to the curve. With offset left at 0, each split
                // point is used exactly as given.
                var offsetVector = curveVector.CrossProduct(XYZ.BasisZ).Normalize();
                // Points are processed nearest the start first. For example, points 5 and 2 units
                // from the start are split as 2, then 5.
                splitPoints = splitPoints.OrderBy(p => startPoint.DistanceTo(p)).ToList();
                var insertedElements = new List<Element>();
                // check if mep has connection to other conduit.  
                var connectedSideElements = mepElement.GetMepCurvesSideElementsWithInCurveConnectorType();
                if (!CollectionUtils.IsNullOrEmptyIList(connectedSideElements))
                {
                    // Drops any split point within 0.01 of a side element's connection point, so
                    // that no union is placed where a branch attaches.
                    splitPoints.RemoveAll(x => connectedSideElements.Any(c => PointUtils.IsTwoPointsEqualByDoubleComparison(x, c.OriginOnParentLocation, 0.01)));

                    foreach (var conSide in connectedSideElements)
                    {
                        conSide.Disconect();
                    }

                    // Collects the original curve and the pieces split from it, which later serve
                    // as the targets for reconnecting side elements.
                    insertedElements.Add(mepElement);
                }


                double offset = 0;
                Element currentMepElement = mepElement;
                var allDividedElements = new List<Element>();
                foreach (var splitPoint in splitPoints)
                {
                    var point = splitPoint + offsetVector * offset;

                    _doc.RegenerateDocument();

                    // If this split throws, only this subtransaction is rolled back, and the loop
                    // moves on to the next point with the current element unchanged.
                    SubTransaction underTrans = SubTransactionUtilities.Start(_doc);
                    try
                    {
                        var dividedelement = currentMepElement.SplitElement(point);

                        if (currentMepElement != null && dividedelement != null && !CollectionUtils.IsNullOrEmptyIList(connectedSideElements))
                        {
                            insertedElements.Add(dividedelement);
                        }

                        // A null result means no split happened at this point; the empty
                        // subtransaction is committed and the point is skipped.
                        if (dividedelement == null)
                        {
                            SubTransactionUtilities.Commit(underTrans);
                            continue;
                        }

                        allDividedElements.Add(dividedelement);
                        _doc.RegenerateDocument();

                        var connectors = _doc.GetConnectorsAtPoint(point);
                        // A union is only made when exactly two connectors, one end of each piece,
                        // meet at the point. Otherwise the split is kept but the next split still
                        // targets the same element.
                        if (connectors != null && connectors.Count == 2)
                        {
                            var fitting = FittingUtils.NewUnionFitting(_doc, connectors[0], connectors[1], curveVector);
                            _doc.RegenerateDocument();
                            List<Connector> unionsConnectors = null;
                            // The check may replace the fitting through ref. A failed check
                            // discards it, and no fitting is returned for this point.
                            if (!MepCurveUtils.CheckUnionConnectors(ref fitting, mepElement, ref unionsConnectors))
                            {
                                _doc.RegenerateDocument();
                                fitting = null;
                            }

                            if (fitting != null)
                            {
                                // unfortunately only this works to get around revit issues
                                ElementTransformUtils.MoveElement(_doc, fitting.Id, XYZ.Zero);
                                _doc.RegenerateDocument();

                                // Later splits continue on the piece produced by this split.
                                currentMepElement = dividedelement;
                                result.Add(fitting);
                            }
                            else
                            {
                                currentMepElement = dividedelement;

                            }

                        }
                        SubTransactionUtilities.Commit(underTrans);
                    }
                    catch
                    {
                        underTrans.RollBack();
                    }


                }



                // Revit very buggy above may have failed in situation where mep lines are 4 or more , even if  points are calculated corectly.
                // let revit reconnect connectors

                try
                {
                    // Committing the global transaction lets Revit resolve connections before the
                    // type changes. Failures here are ignored.
                    SmartConnectionsGlobalTransaction.Transaction.Commit();
                    SmartConnectionsGlobalTransaction.Transaction.Start();
                }
                catch
                {
                }

                for (int i = 0; i < result.Count; i++)
                {
                    var fitting = result[i];
                    if (fitting.Symbol.Id != _unionSymbol.Id)
                    {
                        // Each type change is committed at once through the same
                        // commit-and-restart step.
                        ElementInfoUtils.ChangeTypeId(ref fitting, _unionSymbol.Id);
                        try
                        {
                            SmartConnectionsGlobalTransaction.Transaction.Commit();
                            SmartConnectionsGlobalTransaction.Transaction.Start();
                        }
                        catch
                        {
                        }
                    }
                }

                // Reconnects the original end points to neighbouring elements outside the split
                // range.
                _doc.ConnectAtPoint(startPoint);
                _doc.ConnectAtPoint(endPoint);

                if (!CollectionUtils.IsNullOrEmptyIList(insertedElements) && !CollectionUtils.IsNullOrEmptyIList(connectedSideElements))
                {
                    // Side elements disconnected earlier are attached to whichever of the original
                    // curve or the new pieces they meet.
                    ConnectorConnectedToElementConnector.Reconnect(connectedSideElements, insertedElements);
                }

            }
            catch
            {
                // ingnored
            }

            return result;
        }

    }
}
