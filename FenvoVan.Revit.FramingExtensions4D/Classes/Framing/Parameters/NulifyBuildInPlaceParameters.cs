/*
 * Turns off the build-in-place setting on a frame's beams of chosen stud types: the class keeps a
 * frame and document, gathers matching beams through the frame, then passes each beam to
 * BeamCreator.SetBuildInPlace with false.
 */
using System.Collections.Generic;
using Autodesk.Revit.DB;
using FenvoVan.Revit.FramingExtensions4D.Classes.DataClasses;
using FenvoVan.Revit.FramingExtensions4D.Classes.Mark;
using FenvoVan.Revit.FramingExtensions4D.Classes.Services.GetFrameElement;
using FenvoVan.Revit.FramingExtensions4D.Classes.Utils;

namespace FenvoVan.Revit.FramingExtensions4D.Classes.Framing.Parameters
{
    public class NulifyBuildInPlaceParameters
    {
        private readonly TotalFrame _frame;
        private readonly Document _doc;

        public NulifyBuildInPlaceParameters(TotalFrame frame, Document doc)
        {
            _frame = frame;
            _doc = doc;
        }

        /// <summary>
        /// Collects every matching beam first, then sets each one to false in the order the list
        /// returns them.
        /// </summary>
        public void SetBuildInPlaceToFalse()
        {
            var beamsToNulify = GetBeamsToNulify();
            
            beamsToNulify.ForEach(beam => BeamCreator.SetBuildInPlace(beam, false));
        }

        private List<FamilyInstance> GetBeamsToNulify()
        {
            // Only these nine stud types are selected, so beams of other types keep their current
            // value; the last argument is passed as null.
            return _frame.GetBeams(_doc, new List<StudType>
            {
                StudType.VerticalStud,
                StudType.RidgeStud,
                StudType.TopCover,
                StudType.BottomPad,
                StudType.TopCrippleStud,
                StudType.TopCrippleRidgeStud,
                StudType.BottomCripleStud,
                StudType.BottomTrimmerStud,
                StudType.TopTrimmerStud}, null);
        }
    }
}
