/*
 * Holds the on/off switches for horizontal and vertical opening dimensions, both on by default.
 */
namespace FenvoVan.Revit.FramingExtensions4D.Forms.SmartAssemblies.DimensioningConfig
{
    public class SmartAssembliesAdditionalOpeningSettings
    {
        public bool CreateHorizontalOpeningDimensions { get; set; } = true;
        public bool CreateVerticalOpeningDimensions { get; set; } = true;

        /// <summary>
        /// Turns both switches on and returns true if either was off; e.g. horizontal off and
        /// vertical on gives true, with both now on.
        /// </summary>
        public bool PositioningRuleChangedToTopLeftBottomRight()
        {
            bool wasReset = false;
            if (CreateHorizontalOpeningDimensions == false)
            {
                wasReset = true;
                CreateHorizontalOpeningDimensions = true;
            }
            if (CreateVerticalOpeningDimensions == false)
            {
                wasReset = true;
                CreateVerticalOpeningDimensions = true;
            }
            return wasReset;
        }
    }
}
