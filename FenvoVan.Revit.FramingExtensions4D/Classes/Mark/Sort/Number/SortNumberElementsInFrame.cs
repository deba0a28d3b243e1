/*
 * Numbers the beams of one frame. The left-most bottom plate, left side beam and left top plate
 * get the first numbers in that fixed order. Every other frame beam with non-zero volume goes to
 * the injected strategy, which continues from the next number.
 */
using Autodesk.Revit.DB;
using FenvoVan.ElementUtils;
using System.Collections.Generic;
using System.Linq;

namespace FenvoVan.Revit.FramingExtensions4D.Classes.Mark.Sort.Number
{
    public class SortNumberElementsInFrame
    {        
        private readonly DataClasses.TotalFrame _frame;
        private readonly Document _doc;
        private readonly INumberingStrategy _numberingStartegy;

        public SortNumberElementsInFrame(DataClasses.TotalFrame frame, Document doc, INumberingStrategy numberingStartegy)
        {
            _numberingStartegy = numberingStartegy;
            _doc = doc;
            _frame = frame;
        }

        public IEnumerable<ElementAndNumber> SortNumber()
        {
            var bottomBeamRows = _frame.GetBottomProfileBeamsInRows(_doc);
            var topBeamRows = _frame.GetTopProfileBeamsInRows(_doc);
            var beamsSide = _frame.GetLeftEndFrameSegment().GetAllBeams(_doc);

            FamilyInstance leftMostBottomPlate = null;
            FamilyInstance leftTopPlate = null;
            FamilyInstance leftSideBeam = null;

            if (bottomBeamRows.Any())
            {
                // Only the first row is used; its groups are flattened and the first beam becomes
                // the bottom plate, so a row of empty groups leaves it null.
                if (bottomBeamRows[0].Item2.Any(x => x.Any()))
                {
                    leftMostBottomPlate = bottomBeamRows[0].Item2.SelectMany(x => x).FirstOrDefault();
                }
            }

            if (topBeamRows.Any())
            {
                if (topBeamRows[0].Item2.Any(x => x.Any()))
                {
                    leftTopPlate = topBeamRows[0].Item2.SelectMany(x => x).FirstOrDefault();
                }
            }

            // Null when the left end segment has no beams.
            leftSideBeam = beamsSide.FirstOrDefault();

            var result = new List<ElementAndNumber>();
            var allFrameBeams = _frame.GetAllFrameBeams(_doc);
            int counter = 1;

            // A missing piece uses up no number: if only the side beam and top plate exist they
            // get 1 and 2, and the strategy starts at 3. Each found piece is removed from the list
            // so the strategy cannot number it again.
            if (leftMostBottomPlate != null)
            {
                allFrameBeams.RemoveAll(x => x.Id == leftMostBottomPlate.Id);
                result.Add(new ElementAndNumber(leftMostBottomPlate, counter++));
            }
            if (leftSideBeam != null)
            {
                allFrameBeams.RemoveAll(x => x.Id == leftSideBeam.Id);
                result.Add(new ElementAndNumber(leftSideBeam, counter++));
            }
            if (leftTopPlate != null)
            {
                allFrameBeams.RemoveAll(x => x.Id == leftTopPlate.Id);
                result.Add(new ElementAndNumber(leftTopPlate, counter++));
            }


            // The volume filter applies only to the remaining beams; the three fixed pieces are
            // numbered even with zero volume.
            return result.Concat(_numberingStartegy.NumberElements(allFrameBeams.Where(x=> VolumeUtils.IsNonZeroVolume(x)).ToList(), counter));
        }
    }
}
