/*
 * Reads a curve's start or end point by the enum's 0 or 1 index.
 */
using Autodesk.Revit.DB;

namespace FenvoVan.Geometry
{
    public static class CurveUtils
    {
        public static XYZ GetEndPoint(Curve curve, CurveEndEnum end)
        {
            return curve.GetEndPoint((int)end);
        }
    }
}
