/*
 * Sets up a layout tab whose caption comes from FramingLocalizationUtils.GetString with an empty
 * default. Its images come from the SheathingLayout folder and are applied by SetDefaultImages.
 */
using FenvoVan.Revit.FramingExtensions4D.Classes.SheatingLayout;
using FenvoVan.Revit.FramingExtensions4D.Classes.Utils;
using Autodesk.Revit.DB;
using Spire.Pdf.Fields;
using System.Text;

namespace FenvoVan.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.Layout
{
    public class SheatingLayoutInnerTabProvider : MouseMoveChangeImageTabBase
    {
        public SheatingLayoutInnerTabProvider() 
        {
            // SheatingLayoutOuterTabProvider uses this TAG too. The pair differs only in caption
            // key and in Tab1 versus Tab2 images.
            TAG = "SheathingLayoutTab";
            DisplayName = FramingLocalizationUtils.GetString("globalCaptionInnerSheating", "");

            
            BaseImagePath = "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\PartConfiguration\\Resources\\Images\\Tabs\\SheathingLayout\\";
            BaseImageName = "Sheathing_LayoutTree_Tab1";
            SetDefaultImages();
        }

        public void RefreshTabImages(SheathingConfigurationVM settings)
        {
        }
    }
}
