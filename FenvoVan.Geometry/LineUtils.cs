using Autodesk.Revit.DB;

namespace FenvoVan.Geometry
{
    public static class LineUtils
    {
        /// <summary>
        /// True when both lines are null, or both run from the same start to the same end point.
        /// </summary>
        public static bool AreLinesEqual(Line first, Line second)
        {
            if (first == null || second == null)
                return first == second;
            return CurveUtils.GetEndPoint(first, CurveEndEnum.START).IsAlmostEqualTo(CurveUtils.GetEndPoint(second, CurveEndEnum.START))
                && CurveUtils.GetEndPoint(first, CurveEndEnum.END).IsAlmostEqualTo(CurveUtils.GetEndPoint(second, CurveEndEnum.END));
        }
    }
}
