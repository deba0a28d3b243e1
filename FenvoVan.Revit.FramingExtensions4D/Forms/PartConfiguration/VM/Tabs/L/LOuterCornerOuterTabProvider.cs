/*
 * Sets up a corner connection tab with a TAG, a caption from Localization.GetString (which has no
 * default), images from the L Outer-Corner-Outer-Sheating folder, and a settable IsModification
 * flag.
 */
using FenvoVan.Revit.FramingExtensions4D.Classes.Dimensioning;
using Ac.Mui;
using System.Text;
using static FenvoVan.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.ConnectionTabProvider;

namespace FenvoVan.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.L
{
    public class LOuterCornerOuterTabProvider : MouseMoveChangeImageTabBase
    {
        public LOuterCornerOuterTabProvider()
        {
            TAG = "PartConnectionSettingsWithSecondaryTab";
            DisplayName = Localization.GetString("globalCaptionOuterOutterSheating");

            
            BaseImagePath = "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\PartConfiguration\\Resources\\Images\\Tabs\\L\\Outer-Corner-Outer-Sheating\\";
            // LConnectionTree_Tab3 is also the image base of VOuterCornerOuterTab, which reads it
            // from the V folder instead.
            BaseImageName = "LConnectionTree_Tab3";
            SetDefaultImages();
        }

        public bool IsModification { get; set; }

        public void RefreshTabImages(SheathingConfigurationVM settings)
        {
        }
    }
}
