/*
 * Carries one framing segment to be split: the base class holds its line, identifier, beam and
 * stud type, and this adds a gap and an optional join view-model item.
 */
using Autodesk.Revit.DB;
using FenvoVan.Revit.FramingExtensions4D.Classes.DataClasses;
using FenvoVan.Revit.FramingExtensions4D.Classes.Mark;
using FenvoVan.Revit.FramingExtensions4D.Classes.Joins.CustomFramingJoins.ViewModel;

namespace FenvoVan.Revit.FramingExtensions4D.Classes.Framing.Nogging
{
    public class ElementToSplitInfo : LineBeamAndSegmentUID
    {
        public ItemInJoinVm CustomItemRepresentingBeam { get; set; } = null;
        public double Gap { get; set; }

        /// <summary>
        /// Stud type defaults to INVALID and item to null when omitted; the gap is stored
        /// unchecked.
        /// </summary>
        public ElementToSplitInfo(Line segmentLine, string segmentUid, FamilyInstance segmentBeam, double gap, StudType typeOStud = StudType.INVALID, ItemInJoinVm item = null) : base(segmentLine, segmentUid, segmentBeam, typeOStud)
        {
            CustomItemRepresentingBeam = item;
            Gap = gap;
        }
    }
}
