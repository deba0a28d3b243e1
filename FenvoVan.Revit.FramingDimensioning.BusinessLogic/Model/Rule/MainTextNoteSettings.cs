/*
 * Pairs a text note formula with general text note settings, and runs the formula's
 * synchronization each time a non-null formula is assigned.
 */
using FenvoVan.WorkshopDrawings.TextNote;
using FenvoVan.WorkshopDrawings.TextNote.TextNoteFormula;

namespace FenvoVan.Revit.FramingDimensioning.BusinessLogic.Model.Rule
{
    public class MainTextNoteSettings
    {
        TextNoteFormula _formula;
        public TextNoteFormula Formula
        {
            get => _formula;
            set
            {
                _formula = value;
                // Assigning null is allowed and skips the call.
                _formula?.SynchronizeSelectedWithAvailabale();
            }
        }

        public TextNoteGeneralSettings TextNoteSettings { get; set; }
    }
}
