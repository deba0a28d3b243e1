/*
 * Keeps a horizontal and a vertical dimension switch for standard cuts and another pair for
 * non-standard cuts, all on by default, and can turn all four back on in one call while reporting
 * whether anything changed.
 */
namespace FenvoVan.Revit.FramingExtensions4D.Forms.SmartAssemblies.DimensioningConfig
{
    public class StandardAndNonStandardCutsAdditionalSettings
    {
        /// <summary>
        /// Both groups are created up front, so the combined reset can call into them without null
        /// checks.
        /// </summary>
        public CutsAdditionalSettings Standard { get; set; } = new CutsAdditionalSettings();
        public CutsAdditionalSettings NonStandard { get; set; } = new CutsAdditionalSettings();

        /// <summary>
        /// The single | evaluates both sides, so Standard and NonStandard are both reset. The
        /// result is true when either reports a change.
        /// </summary>
        public bool PositioningRuleChangedToTopLeftBottomRight()
        {
            return this.Standard.PositioningRuleChangedToTopLeftBottomRight() |
            this.NonStandard.PositioningRuleChangedToTopLeftBottomRight();
        }
    }

    public class CutsAdditionalSettings
    {
        public bool CreateHorizontalDimensions { get; set; } = true;
        public bool CreateVerticalDimensions { get; set; } = true;

        /// <summary>
        /// Returns false only when both switches were already on; either way both end up on.
        /// </summary>
        public bool PositioningRuleChangedToTopLeftBottomRight()
        {
            bool wasReset = false;
            if (CreateHorizontalDimensions == false)
            {
                wasReset = true;
                CreateHorizontalDimensions = true;
            }
            if (CreateVerticalDimensions == false)
            {
                wasReset = true;
                CreateVerticalDimensions = true;
            }
            return wasReset;
        }
    }
}
