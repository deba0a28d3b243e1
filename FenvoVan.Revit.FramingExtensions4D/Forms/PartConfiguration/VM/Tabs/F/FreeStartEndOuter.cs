/*
 * Sets up an end-connection tab the same way as FreeStartEndInner, but with the outer caption key
 * and the Start-End-Connection-Outer image folder. SetDefaultImages runs last, after both image
 * fields are assigned.
 */
using FenvoVan.Revit.FramingExtensions4D.Classes.Dimensioning;
using Ac.Mui;
using System.Text;
using static FenvoVan.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.ConnectionTabProvider;

namespace FenvoVan.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.F
{
    public class FreeStartEndOuter : MouseMoveChangeImageTabBase
    {
        public FreeStartEndOuter()
        {
            // The other free-end tabs use this same TAG, so callers cannot tell these classes
            // apart by TAG.
            TAG = "PartEndConnectionSettingsTab";
            DisplayName = Localization.GetString("globalCaptionStartEndConnectionOuterSheathing");

           
            BaseImagePath = "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\PartConfiguration\\Resources\\Images\\Tabs\\EndConnection\\Start-End-Connection-Outer\\";
            BaseImageName = "EndConnectionTree_Tab2";
            SetDefaultImages();
        }

        public void RefreshTabImages(SheathingConfigurationVM settings)
        {
        }
    }
}
