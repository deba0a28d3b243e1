/*
 * Plugs the numbering-setup configuration into the shared tree-configuration manager. The
 * repository is fetched for the active document. Each configuration the manager handles is wrapped
 * in a NumberingSetupTreeWindowVm built with the same UIApplication.
 */
using Autodesk.Revit.UI;
using FenvoVan.CommonControls.UI.TreeConfiguration;
using FenvoVan.CommonControls.UI.TreeConfiguration.Configuration;
using FenvoVan.Revit.FramingExtensions4D.Classes.Mark.Numbering;
using FenvoVan.Revit.FramingExtensions4D.Classes.Mark.NumberingSetup.View.ViewModel;

namespace FenvoVan.Revit.FramingExtensions4D.Classes.Mark.NumberingSetup.View
{
    public class NumberingSetupConfigurationManager : GenericConfigManager<NumberingSetupConfiguration, NumberingSetupTreeWindowVm>     
    {
        /// <summary>
        /// activateConfiguration defaults to an empty string and is passed to the base unchanged.
        /// The UIApplication must have an active document, since both the repository lookup and the
        /// base constructor read it.
        /// </summary>
        public NumberingSetupConfigurationManager(TreeConfigMainWindow form,                                                  
                                                  UIApplication uiApp,                                                                                                     
                                                  string activateConfiguration = "" )
        : base(NumberingSetupRepository.GetRepository(uiApp.ActiveUIDocument.Document), 
              x=> new NumberingSetupTreeWindowVm(x, uiApp),
              form,
              uiApp.ActiveUIDocument.Document,              
              activateConfiguration)
        {
        }
    }
}
