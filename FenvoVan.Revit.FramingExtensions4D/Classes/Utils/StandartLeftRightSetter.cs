/*
 * Marks the ends of neighbouring profile segments at perpendicular joins. The segment that is
 * perpendicular supplies its real pitch, computed from the stored slope and direction settings.
 * The other segment gets a left or right end flag when that pitch counts as 90 degrees for the
 * bottom or top side, and a T-connection flag otherwise. Flags are only set to true and never
 * cleared.
 */
using Autodesk.Revit.DB;
using FenvoVan.Revit.FramingExtensions4D.Classes.DataClasses.Profile;

namespace FenvoVan.Revit.FramingExtensions4D.Classes.Utils
{
    public class StandartLeftRightSetter : ILeftRightSetter
    {
        readonly bool _bottom;
        readonly bool _rotateBySlope;
        readonly XYZ _bottomToTopDirection;
        /// <summary>
        /// This is always true, so both methods always apply their marks.
        /// </summary>
        readonly bool setLeftRightInPerpendicularJoins = true;
        public StandartLeftRightSetter(bool bottom, bool rotateBySlope, XYZ bottomToTopDirection)
        {
            _bottom = bottom;
            _rotateBySlope = rotateBySlope;
            _bottomToTopDirection = bottomToTopDirection;
        }

        public void CurrentIsPerpendicularSetNext<T>(T current, T next) where T : ProfileSegment
        {
            if (setLeftRightInPerpendicularJoins)
            {
                // The current segment's pitch decides here; a 90-degree pitch marks the next
                // segment's left end.
                if (MitterByParameters.IsAngle90(current.GetRealPitch(_rotateBySlope, _bottomToTopDirection), _bottom))
                {
                    next.IsEndLeft = true;
                }
                else
                {
                    next.IsTConnectionStart = true;
                }
            }
        }

        public void NextIsPerpendicularSetCurrent<T>(T current, T next) where T : ProfileSegment
        {
            if (setLeftRightInPerpendicularJoins)
            {
                // The next segment's real pitch decides the mark: a 90-degree pitch marks the
                // current segment's right end, any other pitch marks a T-connection end.
                if (MitterByParameters.IsAngle90(next.GetRealPitch(_rotateBySlope, _bottomToTopDirection), _bottom))
                {
                    current.IsEndRight = true;
                }
                else
                {
                    current.IsTConnectionEnd = true;
                }
            }
        }
    }
}
