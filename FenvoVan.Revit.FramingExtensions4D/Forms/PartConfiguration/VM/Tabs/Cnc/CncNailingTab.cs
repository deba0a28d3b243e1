/*
 * Declares the configuration tab classes in this folder. Every class except
 * SheathingNestingConfigTab derives from MouseMoveChangeImageTabBase. Each of those constructors
 * sets a TAG, a localized caption, the shared CNC image folder and a base image name, then calls
 * SetDefaultImages after both image fields are assigned. Captions come from
 * FramingLocalizationUtils.GetString with a key and a default string. Most classes hard-code the
 * key and the default, while the interior, exterior and nesting tabs take them from the caller.
 * Several classes reuse one image base name.
 */
using FenvoVan.Revit.FramingExtensions4D.Classes.CNC.ExportConfig;
using FenvoVan.Revit.FramingExtensions4D.Classes.Utils;

namespace FenvoVan.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.Cnc
{
    /// <summary>
    /// Uses one localization key for both the tab caption and the group box caption, each with an
    /// empty default string.
    /// </summary>
    public class CncNailingTab : MouseMoveChangeImageTabBase
    {
        public CncNailingTab()
        {
            TAG = "CncNailingTab";
            DisplayName = FramingLocalizationUtils.GetString("globalCaptionSheathingCncNailing", "");
            GroupBoxDisplayName = FramingLocalizationUtils.GetString("globalCaptionSheathingCncNailing", "");

            BaseImagePath = @"pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\Forms\PartConfiguration\Resources\Images\Tabs\CNC\";
            BaseImageName = "CNC_Nailing_Tab1";
            SetDefaultImages();

        }
    }

    /// <summary>
    /// The caption keys and defaults come from the caller, so one class can label different tabs.
    /// Its TAG is fixed, and its image base is the same as CncNailingTab's.
    /// </summary>
    public class InteriorSheatingNailingTab : MouseMoveChangeImageTabBase
    {
        public InteriorSheatingNailingTab(string displayNameMlCode, string displayNameDefault,
            string groupBoxNameMlCode, string groupBoxNameDefault)
        {
            TAG = "InteriorSheatingNailingTab";
            DisplayName = FramingLocalizationUtils.GetString(displayNameMlCode, displayNameDefault);
            GroupBoxDisplayName = FramingLocalizationUtils.GetString(groupBoxNameMlCode, groupBoxNameDefault);

            BaseImagePath = @"pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\Forms\PartConfiguration\Resources\Images\Tabs\CNC\";
            BaseImageName = "CNC_Nailing_Tab1";
            SetDefaultImages();

        }

        public void RefreshTabImages(AdvancedConfigVM settings)
        {
        }
    }


    /// <summary>
    /// Takes the same steps as InteriorSheatingNailingTab under a different TAG. Both use the
    /// CNC_Nailing_Tab1 image base.
    /// </summary>
    public class ExteriorSheatingNailingTab : MouseMoveChangeImageTabBase
    {
        public ExteriorSheatingNailingTab(string displayNameMlCode, string displayNameDefault, string groupBoxNameMlCode, string groupBoxNameDefault)
        {
            TAG = "ExteriorSheatingNailingTab";
            DisplayName = FramingLocalizationUtils.GetString(displayNameMlCode, displayNameDefault);
            GroupBoxDisplayName = FramingLocalizationUtils.GetString(groupBoxNameMlCode, groupBoxNameDefault);

            BaseImagePath = @"pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\Forms\PartConfiguration\Resources\Images\Tabs\CNC\";
            BaseImageName = "CNC_Nailing_Tab1";
            SetDefaultImages();

        }

        public void RefreshTabImages(AdvancedConfigVM settings)
        {
        }
    }

    /// <summary>
    /// Sets no GroupBoxDisplayName, so it keeps whatever value the base class gives it. Its
    /// RefreshTabImages takes a SheathingConfigurationVM, unlike most tabs in this file.
    /// </summary>
    public class ElementIdNameConfigTab : MouseMoveChangeImageTabBase
    {
        public ElementIdNameConfigTab()
        {
            TAG = "ElementIdNameConfigTab";
            DisplayName = FramingLocalizationUtils.GetString("globalCaptionElementIdentification", "Element Identification");
            BaseImagePath = @"pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\Forms\PartConfiguration\Resources\Images\Tabs\CNC\";
            BaseImageName = "CNC_Mark_Tab";
            SetDefaultImages();

        }

        public void RefreshTabImages(SheathingConfigurationVM settings)
        {
        }
    }

    /// <summary>
    /// Sets the same TAG, caption key, default and image base as ElementIdNameConfigTab. The two
    /// classes differ only in the view model type their RefreshTabImages accepts.
    /// </summary>
    public class ElementNamingConfigTab : MouseMoveChangeImageTabBase
    {
        public ElementNamingConfigTab()
        {
            TAG = "ElementIdNameConfigTab";
            DisplayName = FramingLocalizationUtils.GetString("globalCaptionElementIdentification", "Element Identification");
            BaseImagePath = @"pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\Forms\PartConfiguration\Resources\Images\Tabs\CNC\";
            BaseImageName = "CNC_Mark_Tab";
            SetDefaultImages();
        }

        public void RefreshTabImages(AdvancedConfigVM settings)
        {
        }
    }

    /// <summary>
    /// Uses its own MembraneNailing_Tab image base with the shared CNC folder, and sets no group
    /// box caption.
    /// </summary>
    public class MembraneNailingConfigTab : MouseMoveChangeImageTabBase
    {
        public MembraneNailingConfigTab()
        {
            TAG = "MembraneNailingConfigTab";
            DisplayName = FramingLocalizationUtils.GetString("globalCaptionMembraneNailing", "Membrane Nailing");
            BaseImagePath = @"pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\Forms\PartConfiguration\Resources\Images\Tabs\CNC\";
            BaseImageName = "MembraneNailing_Tab";
            SetDefaultImages();

        }

        public void RefreshTabImages(AdvancedConfigVM settings)
        {

        }
    }

    /// <summary>
    /// The class name ends in Provider, but its TAG is NailersMarkingConfigTab, so any lookup by
    /// TAG must use that string.
    /// </summary>
    public class NailersMarkingConfigTabProvider : MouseMoveChangeImageTabBase
    {
        public NailersMarkingConfigTabProvider()
        {
            TAG = "NailersMarkingConfigTab";
            DisplayName = FramingLocalizationUtils.GetString("globalCaptionNailersMarking", "Position Marking");
            BaseImagePath = @"pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\Forms\PartConfiguration\Resources\Images\Tabs\CNC\";
            BaseImageName = "NailersMarking_Tab";
            SetDefaultImages();

        }

        public void RefreshTabImages(AdvancedConfigVM settings)
        {

        }
    }

    /// <summary>
    /// Assigns BaseImagePath before the caption, unlike the tabs above, but still sets both image
    /// fields before SetDefaultImages runs.
    /// </summary>
    public class PadsNailingConfigTab : MouseMoveChangeImageTabBase
    {
        public PadsNailingConfigTab()
        {
            TAG = "PadsNailingConfigTab";
            BaseImagePath = @"pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\Forms\PartConfiguration\Resources\Images\Tabs\CNC\";
            DisplayName = FramingLocalizationUtils.GetString("globalCaptionPadsConfigTab", "Pads");
            BaseImageName = "PadsNailing_Tab";
            SetDefaultImages();
        }

        public void RefreshTabImages(AdvancedConfigVM settings)
        {

        }
    }

    /// <summary>
    /// Follows the same order as PadsNailingConfigTab, with its own caption key and the
    /// RotatedPlatesNailing_Tab image base.
    /// </summary>
    public class RotatedPlatesNailingConfigTab : MouseMoveChangeImageTabBase
    {
        public RotatedPlatesNailingConfigTab()
        {
            TAG = "RotatedPlatesNailingConfigTab";
            BaseImagePath = @"pack://application:,,,/FenvoVan.Revit.FramingExtensions4D;component\Forms\PartConfiguration\Resources\Images\Tabs\CNC\";
            DisplayName = FramingLocalizationUtils.GetString("globalCaptionRotatedPlatesConfigTab", "Rotated Plates");
            BaseImageName = "RotatedPlatesNailing_Tab";
            SetDefaultImages();
        }

        public void RefreshTabImages(AdvancedConfigVM settings)
        {

        }
    }

    /// <summary>
    /// Derives from TreeViewTabProviderBase instead of MouseMoveChangeImageTabBase. It sets no
    /// image fields and calls no SetDefaultImages, so its constructor sets only the TAG and the two
    /// captions.
    /// </summary>
    public class SheathingNestingConfigTab : FenvoVan.CommonControls.UI.TreeConfiguration.Classes.TreeViewTabProviderBase
    {
        public SheathingNestingConfigTab(string displayNameMlCode, string displayNameDefault,
            string groupBoxNameMlCode, string groupBoxNameDefault)
        {
            TAG = "SheathingNestingTab";
            DisplayName = FramingLocalizationUtils.GetString(displayNameMlCode, displayNameDefault);
            GroupBoxDisplayName = FramingLocalizationUtils.GetString(groupBoxNameMlCode, groupBoxNameDefault);
        }
    }
}
