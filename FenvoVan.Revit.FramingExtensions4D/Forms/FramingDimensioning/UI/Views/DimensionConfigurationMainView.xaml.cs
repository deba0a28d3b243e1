/*
 * Configuration dialog code-behind that binds its view model, lets an IViewInitializer adjust the
 * window, starts the view model's Load once the window has loaded, and closes with the result the
 * view model's Close event passes.
 */
using FenvoVan.Common.UI.ViewInitialization;
using FenvoVan.Common.UI.ViewInitialization.ViewInitiliazers;
using FenvoVan.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.ViewModels;
using FenvoVan.Wpf.Preload;
using System;
using System.ComponentModel;
using System.Windows;

namespace FenvoVan.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.Views
{
  public partial class DimensionConfigurationMainView : Window
  {
    public DimensionConfigurationMainView(DimensionConfigurationMainViewModel viewModel) : this(viewModel, new EmptyViewInitializer())
    {

    }
    public DimensionConfigurationMainView(DimensionConfigurationMainViewModel viewModel, IViewInitializer viewInitializer)
    {
      Preloader.Load();
      this.InitializeComponent();

      viewInitializer.InitializeView(this);
      
      this.DataContext = viewModel;
      // Defers the view model's Load until the window is part of the visual tree.
      this.Loaded += this.Load;
      viewModel.Close += this.CloseView;
      this.Closing += this.ViewClosing;
    }

    /// <summary>
    /// A close from the title bar or any other path outside the view model reports a false result,
    /// tells the view model CloseView(false) and clears DataContext.
    /// </summary>
    private void ViewClosing(object sender, CancelEventArgs e)
    {
      this.Closing -= this.ViewClosing;
      ((DimensionConfigurationMainViewModel) this.DataContext).Close -= this.CloseView;
      ((DimensionConfigurationMainViewModel) this.DataContext).CloseView(false);

      DialogResult = false;
      DataContext = null;
    }

    private void CloseView(bool result)
    {
      // Removing ViewClosing first keeps Close from replacing the chosen result with false.
      this.Closing -= this.ViewClosing;
      ((DimensionConfigurationMainViewModel) this.DataContext).Close -= this.CloseView;
      this.DialogResult = result;
      this.Close();
    }

    private void Load(object sender, EventArgs args)
    {
      // Unsubscribes before loading, because WPF can raise Loaded more than once, so the view
      // model loads only once.
      this.Loaded -= this.Load;
      ((DimensionConfigurationMainViewModel) this.DataContext).Load();
    }
  }
}
