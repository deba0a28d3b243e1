/*
 * Declares the general numbering-setup tab: its TAG is its own class name and its caption comes
 * from the shared Localization table, not the framing one.
 */
using Ac.Mui;
using FenvoVan.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs;

namespace FenvoVan.Revit.FramingExtensions4D.Classes.Mark.NumberingSetup.View
{
    public class NumberingSetupConfigurationTab : MouseMoveChangeImageTabBase
    {
        public NumberingSetupConfigurationTab()
        {
            TAG = nameof(NumberingSetupConfigurationTab);
            DisplayName = Localization.GetString("globalCaptionNumberingSetup");
        } 
    }
}
