/*
 * Lets Revit Line objects act as keys in hashed collections, matching them with
 * LineUtils.AreLinesEqual and hashing the joined text of their endpoints.
 */
using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace FenvoVan.Geometry
{
    public class LineComparer : IEqualityComparer<Line>
    {
        public bool Equals(Line x, Line y) => LineUtils.AreLinesEqual(x, y);

        public int GetHashCode(Line obj)
        {
            try
            {
                return (CurveUtils.GetEndPoint(obj, CurveEndEnum.START).ToString() + CurveUtils.GetEndPoint(obj, CurveEndEnum.END).ToString()).GetHashCode();
            }
            catch
            {
                // If reading an endpoint throws, the Line's own hash is used instead.
                return obj.GetHashCode();
            }
        }

    }

}
