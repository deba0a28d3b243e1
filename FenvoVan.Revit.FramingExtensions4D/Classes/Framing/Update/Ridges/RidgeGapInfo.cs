/*
 * Holds a Ridge, two ProfileSegment fields, a beam count and a RidgeBlock as public fields, with
 * no logic or validation.
 */
using FenvoVan.Revit.FramingExtensions4D.Classes.DataClasses;
using FenvoVan.Revit.FramingExtensions4D.Classes.DataClasses.Profile;


namespace FenvoVan.Revit.FramingExtensions4D.Classes.Framing.Update.Ridges
{
    public class RidgeGapInfo
    {
        public Ridge Ridge;

        public ProfileSegment SegmentOnLeft;
        public ProfileSegment SegmentOnRight;

        /// <summary>
        /// Nothing here checks this count against the other fields.
        /// </summary>
        public int CountOfRidgeBeams;

        public RidgeBlock RidgeBlock;
    }
}
