/*
 * Extends the top cripple settings with a start offset and a flag for placing top cripples by a
 * virtual header, and can be built from an existing base settings object.
 */
using FenvoVan.Utilities;

namespace FenvoVan.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.OpeningModel.JoinedOpening
{
    public class JoinedCrippleSettings : Classes.DataClasses.Opening.OpeningModel.Configurations.TopCrippleSettings
    {
        public double StartOffset { get; set; }
        public bool TopCripplesPlacingByVirtualHeader { get; set; }

        public JoinedCrippleSettings()
        {
        }

        /// <summary>
        /// This constructor gives StartOffset and TopCripplesPlacingByVirtualHeader no values of
        /// its own; it passes only the base settings on.
        /// </summary>
        public JoinedCrippleSettings(Classes.DataClasses.Opening.OpeningModel.Configurations.TopCrippleSettings settings)
        {
            ReflectionUtils.CopyBaseClassValuesToDerivedClass
                <Classes.DataClasses.Opening.OpeningModel.Configurations.TopCrippleSettings,
                JoinedCrippleSettings>(settings, this);
        }
    }
}
