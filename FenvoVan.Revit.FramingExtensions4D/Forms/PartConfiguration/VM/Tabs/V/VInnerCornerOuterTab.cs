/*
 * Sets up a V corner tab with a TAG, a caption from Localization.GetString, images from the V
 * Inner-Corner-Outer-Sheating folder applied by SetDefaultImages, and a settable IsModification
 * flag.
 */
using FenvoVan.Revit.FramingExtensions4D.Classes.Dimensioning;
using Ac.Mui;
using System.Text;
using static FenvoVan.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.ConnectionTabProvider;

namespace FenvoVan.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.V
{
    public class VInnerCornerOuterTab : MouseMoveChangeImageTabBase
    {
        public VInnerCornerOuterTab()
        {
            TAG = "PartConnectionSettingsWithSecondaryTab";
            DisplayName = Localization.GetString("globalCaptionInnerOuterSheating");

            
            BaseImagePath = "pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\\Forms\\PartConfiguration\\Resources\\Images\\Tabs\\V\\Inner-Corner-Outer-Sheating\\";
            // The TAG, caption key and base name all match LInnerCornerOuterTabProvider, so only
            // the image folder tells the two apart.
            BaseImageName = "LConnectionTree_Tab4";
            SetDefaultImages();
        }
        
        public bool IsModification { get; set; }

    }
}
