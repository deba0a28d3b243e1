/*
 * Declares the parts numbering tab: its TAG is its own class name and its caption is read through
 * FramingLocalizationUtils from the framing resources.
 */
using FenvoVan.Revit.FramingExtensions4D.Classes.Utils;
using FenvoVan.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs;

namespace FenvoVan.Revit.FramingExtensions4D.Classes.Mark.NumberingSetup.View
{
    public class NumberingSetupPartsConfigurationTab : MouseMoveChangeImageTabBase
    {
        public NumberingSetupPartsConfigurationTab()
        {
            TAG = nameof(NumberingSetupPartsConfigurationTab);
            DisplayName = FramingLocalizationUtils.GetString("globalCaptionPartsNumberingSetup");
        }
    }
}
