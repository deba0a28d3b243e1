/*
 * Chooses the setter used to mark segment ends at perpendicular profile joins, based on the
 * framing options.
 */
using Autodesk.Revit.DB;

namespace FenvoVan.Revit.FramingExtensions4D.Classes.Utils
{
    public static class LeftRightSetterFactory
    {
        public static ILeftRightSetter Create(bool bottom, bool rotateBySlope, XYZ bottomToTopDirection, bool miter, bool isertRidges, bool applyMitterOffToWallToolMitterTopBottomPlates)
        {
            // The no-op setter is returned only when ridges are not inserted and either mitering
            // is on or the mitter-offset flag is off; for example, isertRidges=false with
            // miter=true gives the no-op setter.
            if (!isertRidges && (miter || !applyMitterOffToWallToolMitterTopBottomPlates))
                return new EmptyLeftRightSetter();
            return new StandartLeftRightSetter(bottom, rotateBySlope, bottomToTopDirection);
        }
    }
}
