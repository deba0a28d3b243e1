/*
 * Sets up a V corner tab with a TAG, a caption from Localization.GetString, images from the V
 * Inner-Corner-Inner-Sheating folder applied by SetDefaultImages, and a settable IsModification
 * flag.
 */
using FenvoVan.Revit.FramingExtensions4D.Classes.Dimensioning;
using Ac.Mui;
using System.Text;
using static FenvoVan.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.ConnectionTabProvider;

namespace FenvoVan.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.V
{
    public class VInnerCornerInnerTab : MouseMoveChangeImageTabBase
    {
        public VInnerCornerInnerTab()
        {
            TAG = "PartConnectionSettingsWithSecondaryTab";
            DisplayName = Localization.GetString("globalCaptionInnerInnerSheating");

            
            BaseImagePath = "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\PartConfiguration\\Resources\\Images\\Tabs\\V\\Inner-Corner-Inner-Sheating\\";
            // The TAG, caption key and base name all match LInnerCornerInnerTabProvider, so only
            // the image folder tells the two apart.
            BaseImageName = "LConnectionTree_Tab2";
            SetDefaultImages();
        }
        
        public bool IsModification { get; set; }

       
    }
}
