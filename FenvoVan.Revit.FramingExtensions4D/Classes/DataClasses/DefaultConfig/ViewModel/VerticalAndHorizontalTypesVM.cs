/*
 * Holds type settings for vertical and horizontal elements as two TypeSettingsVM objects, each
 * with five settable RuleParameterExtended properties and no logic.
 */
using FenvoVan.Revit.FramingExtensions4D.Forms.RP;

namespace FenvoVan.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.ViewModel
{
    public class VerticalAndHorizontalTypesVM
    {
        public TypeSettingsVM VerticalElementsSettings { get; set; }
        public TypeSettingsVM HorizontalElementsSettings { get; set; }
    }

    /// <summary>
    /// Both properties of VerticalAndHorizontalTypesVM use this one class, so a change here applies
    /// to vertical and horizontal settings alike.
    /// </summary>
    public class TypeSettingsVM
    {
        public RuleParameterExtended SelectedType { get; set; }
        public RuleParameterExtended Width { get; set; }
        public RuleParameterExtended Depth { get; set; }
        public RuleParameterExtended DepthByLayer { get; set; }
        public RuleParameterExtended UseForAll { get; set; }
    }
}
