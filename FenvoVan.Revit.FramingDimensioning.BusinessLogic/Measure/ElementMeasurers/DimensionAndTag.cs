/*
 * Pairs a Revit Dimension with an IndependentTag so both can be passed around as one mutable
 * value.
 */
namespace FenvoVan.Revit.FramingDimensioning.BusinessLogic.Measure.ElementMeasurers
{
    using Autodesk.Revit.DB;

    public class DimensionAndTag
    {
        #region Properties

        public Dimension Dimension { get; set; }

        public IndependentTag Tag { get; set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Stores both arguments as given, without null checks.
        /// </summary>
        public DimensionAndTag(Dimension dimension, IndependentTag tag)
        {
            Dimension = dimension;
            Tag = tag;
        }

        #endregion
    }
}
