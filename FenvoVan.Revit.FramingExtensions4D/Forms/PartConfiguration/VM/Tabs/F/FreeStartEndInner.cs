/*
 * Sets up an end-connection tab with a caption from Localization.GetString and images from the
 * Start-End-Connection-Inner folder, then applies them with SetDefaultImages.
 */
using FenvoVan.Revit.FramingExtensions4D.Classes.Dimensioning;
using Ac.Mui;
using System.Text;
using static FenvoVan.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.ConnectionTabProvider;

namespace FenvoVan.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.F
{
    public class FreeStartEndInner : MouseMoveChangeImageTabBase
    {
        public FreeStartEndInner()
        {
            TAG = "PartEndConnectionSettingsTab";
            DisplayName = Localization.GetString("globalCaptionStartEndConnectionInnerSheathing");

            
            BaseImagePath = "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\PartConfiguration\\Resources\\Images\\Tabs\\EndConnection\\Start-End-Connection-Inner\\";
            // This class uses EndConnectionTree_Tab1, against _Tab2 in FreeStartEndOuter and _Tab4
            // in FreeEndEndTabProvider, each under its own folder.
            BaseImageName = "EndConnectionTree_Tab1";
            SetDefaultImages();
        }

        public void RefreshTabImages(SheathingConfigurationVM settings)
        {
        }
    }
}
