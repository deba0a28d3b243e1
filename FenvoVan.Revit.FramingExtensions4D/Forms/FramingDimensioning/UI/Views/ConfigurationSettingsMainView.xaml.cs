/*
 * Settings dialog code-behind that binds its view model, lets an IViewInitializer adjust the
 * window, and closes when the view model raises Close with a result.
 */
using FenvoVan.Common.UI.ViewInitialization;
using FenvoVan.Common.UI.ViewInitialization.ViewInitiliazers;
using FenvoVan.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.ViewModels;
using System.ComponentModel;
using System.Windows;

namespace FenvoVan.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.Views
{
  public partial class ConfigurationSettingsMainView : Window
  {
    public ConfigurationSettingsMainView(ConfigurationSettingsMainViewModel viewModel) : this(viewModel, new EmptyViewInitializer())
    {
    }

    public ConfigurationSettingsMainView(ConfigurationSettingsMainViewModel viewModel, IViewInitializer viewInitializer)
    {
      this.InitializeComponent();

      viewInitializer.InitializeView(this);

      DataContext = viewModel;
      viewModel.Close += CloseView;
      this.Closing += ViewClosing;
    }

    /// <summary>
    /// Handles any close the view model did not start: it tells the view model CloseView(false),
    /// reports false and drops DataContext.
    /// </summary>
    private void ViewClosing(object sender, CancelEventArgs e)
    {
      // Detached first so this cleanup runs only once.
      this.Closing -= ViewClosing;
      ((ConfigurationSettingsMainViewModel)this.DataContext).Close -= CloseView;
      ((ConfigurationSettingsMainViewModel)this.DataContext).CloseView(false);

      DialogResult = false;
      DataContext = null;
    }

    private void CloseView(bool result)
    {
      // Detached before Close so ViewClosing neither overwrites the result with false nor notifies
      // the view model again.
      this.Closing -= ViewClosing;
      ((ConfigurationSettingsMainViewModel)this.DataContext).Close -= CloseView;
      this.DialogResult = result;
      this.Close();
    }
  }
}
