/*
 * Declares the frame-host numbering tab: its TAG is its own class name and its caption is read
 * through FramingLocalizationUtils, so the key lives in the framing resources.
 */
using FenvoVan.Revit.FramingExtensions4D.Classes.Utils;
using FenvoVan.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs;

namespace FenvoVan.Revit.FramingExtensions4D.Classes.Mark.NumberingSetup.View
{
    public class NumberingSetupFrameHostConfigurationTab : MouseMoveChangeImageTabBase
    {
        public NumberingSetupFrameHostConfigurationTab()
        {
            TAG = nameof(NumberingSetupFrameHostConfigurationTab);
            DisplayName = FramingLocalizationUtils.GetString("globalCaptionFrameHostNumberingSetup");
        }
    }
}
