/*
 * Opens the numbering-setup dialog modally. ShowForm installs the tab templates, document holder
 * and configuration manager, binds the current configuration, sizes and titles the form and binds
 * its window settings to an XML file. It returns the ShowDialog result; any exception during setup
 * is shown and yields null.
 */
using Autodesk.Revit.UI;
using FenvoVan.CommonControls.UI.TreeConfiguration;
using FenvoVan.ElementExtentions;
using FenvoVan.LoggingUtility.ExceptionHandlingForms;
using FenvoVan.Repository.Configuration;
using FenvoVan.Utilities.AppDomainUtils;
using FenvoVan.Wpf.Extensions.ObservableCollections;
using System;
using System.Windows.Controls;

namespace FenvoVan.Revit.FramingExtensions4D.Classes.Mark.NumberingSetup.View
{
    public class NumberingSetupView : TMainWindow2Shower<NumberingSetupTreeWindowVm>
    {
        public NumberingSetupView() : base("B6B08A2C-1B28-4F72-875B-40965A8DE127")
        {
        }
        
        public static bool? ShowForm(UIApplication uiApp, string caption)
        {
            // A fresh shower is built here instead of a NumberingSetupView, using the same
            // identifier string as the constructor.
            var dlg = new TMainWindow2Shower<NumberingSetupTreeWindowVm>("B6B08A2C-1B28-4F72-875B-40965A8DE127");

            try
            {
                TreeConfigWindowHelper.SetTemplateDictionaries(dlg.Form);

                dlg.Form.DocHolder = new DocumentContainer(uiApp);
                dlg.HideTreeView();

                dlg.ConfigManager = new NumberingSetupConfigurationManager(dlg.Form, uiApp);
                
                // The manager must be assigned first, because the current configuration's view
                // model is taken from it.
                dlg.Form.BindCurrentConfig(dlg.ConfigManager.GetCurentConfigVM());

                dlg.Form.Width = 780;
                dlg.Form.Height = 920;
                dlg.Form.HelpUrl = ConfigAppDomain.GetHelpUrl("");
                dlg.Form.Title = caption;


                // Any list box selection sets index 2 on the form's tc; an exception from that is
                // swallowed so the selection itself still completes.
                dlg.Form.listBox.SelectionChanged += (o, c) =>
                {
                    try
                    {
                        dlg.Form.tc.SelectedIndex = 2;
                    }
                    catch { }
                };


                Common.UI.ConfigurabelWindowSettingsAutomatic.BindWindowSettingsToFile(dlg.Form, "NumberingSetupWindowSettings.xml", true);

                return dlg.Form.ShowDialog();
            }
            catch (Exception ex)
            {
                ExceptionHandler.Show(ex);
                dlg.WasAlreadyOpened = false;
            }

            return null;
        }
    }
}
