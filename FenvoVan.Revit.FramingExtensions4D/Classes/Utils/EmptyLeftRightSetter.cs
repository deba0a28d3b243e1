/*
 * Supplies a left/right setter whose two methods do nothing, so perpendicular joins leave both
 * segments' end and T-connection flags unchanged.
 */
using FenvoVan.Revit.FramingExtensions4D.Classes.DataClasses.Profile;

namespace FenvoVan.Revit.FramingExtensions4D.Classes.Utils
{
    public class EmptyLeftRightSetter : ILeftRightSetter
    {
        public void CurrentIsPerpendicularSetNext<T>(T current, T next) where T : ProfileSegment
        {
        }

        public void NextIsPerpendicularSetCurrent<T>(T current, T next) where T : ProfileSegment
        {
        }
    }
}
