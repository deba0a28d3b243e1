/*
 * Holds a ridge block's connection object together with its settings, whose two flags both default
 * to true.
 */
using FenvoVan.Revit.FramingExtensions4D.Classes.Joins.CustomFramingJoins.Model;

namespace FenvoVan.Revit.FramingExtensions4D.Classes.Framing.Update.Ridges
{
    public class RidgeBlock
    {
        public RidgeBlockSettings BlockSettings { get; set; } = new RidgeBlockSettings();

        public RidgeBlock()
        {
        }

        /// <summary>
        /// Left null by the constructor until a caller assigns it, unlike BlockSettings.
        /// </summary>
        public CustomConnectionBase Block { get; set; }
    }

    public class RidgeBlockSettings
    {
        public bool RotateFacingOfStudToOutsideOfFrame { get; set; } = true;

        public bool AllowOnlyOneHighestRidge { get; set; } = true;
    }
}
