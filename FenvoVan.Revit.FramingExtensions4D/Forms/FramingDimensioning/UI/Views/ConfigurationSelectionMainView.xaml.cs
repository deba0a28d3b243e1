/*
 * Dialog code-behind that binds a details view model, lets an IViewInitializer adjust the window,
 * and closes with the result the view model's Close event passes; the one-argument constructor
 * uses EmptyViewInitializer.
 */
using FenvoVan.Common.UI.ViewInitialization;
using FenvoVan.Common.UI.ViewInitialization.ViewInitiliazers;
using FenvoVan.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.Base;
using System.ComponentModel;
using System.Windows;
using FenvoVan.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.ViewModels;
using FenvoVan.Wpf.Preload;

namespace FenvoVan.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.Views
{
  public partial class ConfigurationSelectionMainView : Window
  {
    public ConfigurationSelectionMainView(ViewModelBaseForDetails viewModel) : this(viewModel, new EmptyViewInitializer())
    {
    }

    public ConfigurationSelectionMainView(ViewModelBaseForDetails viewModel, IViewInitializer viewInitializer)
    {
      Preloader.Load();
      this.InitializeComponent();

      viewInitializer.InitializeView(this);

      this.DataContext = viewModel;
      viewModel.Close += CloseView;
      this.Closing += ViewClosing;
    }

    /// <summary>
    /// Unsubscribing on every close, including the title-bar close, keeps the view model from
    /// calling back into a closed window.
    /// </summary>
    private void ViewClosing(object sender, CancelEventArgs e)
    {
      ((ConfigurationSelectionMainViewModel) this.DataContext).Close -= CloseView;
    }

    /// <summary>
    /// The cast expects a ConfigurationSelectionMainViewModel. Detaching first means a repeated
    /// Close no longer reaches this window.
    /// </summary>
    private void CloseView(bool result)
    {
      ((ConfigurationSelectionMainViewModel) this.DataContext).Close -= CloseView;
      this.DialogResult = result;
      this.Close();
    }
  }
}
