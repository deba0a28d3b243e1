/*
 * Hosts a window that collapses to a narrow strip and expands again from a button in its control
 * template. The first resize that has a nonzero previous width records the natural width, pins it
 * and leaves only the height sized to content. After that, btnCollapseClick switches between the
 * two widths and swaps the arrow icon and the title. SetStartAsCollapsed may run before that
 * resize; its flag makes the handler collapse again once the width is stored.
 */
using FenvoVan.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.ViewModels;
using FenvoVan.Wpf.Preload;
using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;

namespace FenvoVan.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.Views
{
  public partial class CollapsableAsyncMainView : Window
  {

    /// <summary>
    /// Native Desktop Window Manager call used only by SetWindowSharpCorners; its int result is
    /// ignored.
    /// </summary>
    [DllImport("dwmapi.dll", PreserveSig = true)]
    private static extern int DwmSetWindowAttribute(IntPtr hwnd, int attr, ref DwmWindowCornerPreference data, int dataSize);

    private double _widthOnStart;
    /// <summary>
    /// Collapsed width in device-independent units; IsCollapsed allows a difference under 1, while
    /// the toggle compares exactly.
    /// </summary>
    private double _widthCollapsed = 59;
    private string _title = string.Empty;
    private bool _startCollapsed = false;

    public CollapsableAsyncMainView(AsyncMainViewModel viewModel, string title = null)
    {
      _title = title;
      Preloader.Load();
      InitializeComponent();
      DataContext = viewModel;

      SizeChanged += OnWindowSizeChanged;
      SourceInitialized += OnSourceInitialized;
    }

    private void OnSourceInitialized(object sender, EventArgs e)
    {
      var hwnd = new WindowInteropHelper(this).Handle;
      SetWindowSharpCorners(hwnd);
    }

    private void SetWindowSharpCorners(IntPtr hwnd)
    {
      var corner = DwmWindowCornerPreference.DWMWCP_DONOTROUND;
      // Passes attribute 33 with the do-not-round value; 4 is the byte size of the int-backed
      // enum.
      DwmSetWindowAttribute(hwnd, 33, ref corner, 4);
    }

    private void OnCloseClick(object sender, RoutedEventArgs e)
    {
      // The sender sits inside the window's control template, so its TemplatedParent is this
      // window.
      var window = (Window) ((FrameworkElement) sender).TemplatedParent;
      window.Close();
    }

    protected void OnWindowSizeChanged(object sender, SizeChangedEventArgs e)
    {
      var width = e.NewSize.Width;
      var prevWidth = e.PreviousSize.Width;

      if (_widthOnStart == 0 && prevWidth != 0)
      {
        // A collapse that comes first leaves the natural width in the previous size.
        _widthOnStart = IsCollapsed() ? prevWidth : width;
        // From here on only the height follows content, so the Width setter alone controls the
        // horizontal size.
        SizeToContent = SizeToContent.Height;
        Width = width;

        if(_startCollapsed)
        {
          SetStartAsCollapsed();
          _startCollapsed = false;
        }
      }
    }


    public override void OnApplyTemplate()
    {
      //This is for toggle button
      var collapseButton = GetTemplateChild("btnCollapse");
      if (collapseButton is not null)
      {
        var button = ((System.Windows.Controls.Button)collapseButton);
        button.Click += btnCollapseClick;
      }
        
      base.OnApplyTemplate();
    }

    public void SetStartAsCollapsed()
    {
      // Stays set until the first qualifying resize, which calls this method again to set the icon
      // after the natural width is stored.
      _startCollapsed = true;
      var collapseButton = GetTemplateChild("btnCollapse");
      Width = _widthCollapsed;
      if (collapseButton is not null)
      {
        var button = ((System.Windows.Controls.Button)collapseButton);
        var image = (FrameworkElement ) ((System.Windows.Controls.Button)button).Content as Wpf.Styles.Controls.XamlImage;
        image.SetResourceReference(System.Windows.Controls.Control.TemplateProperty, "Icon_ArrowsRight");
      }
    }

    public bool IsCollapsed()
    {
      // Example: a Width of 59.4 counts as collapsed, and 60 does not.
      return Math.Abs(Width - _widthCollapsed) < 1;
    }

    private void btnCollapseClick(object sender, RoutedEventArgs e)
    {
      if(Width == _widthCollapsed)
      {
        Width = _widthOnStart;
        var image = (FrameworkElement)((System.Windows.Controls.Button)sender).Content as Wpf.Styles.Controls.XamlImage;
        image.SetResourceReference(System.Windows.Controls.Control.TemplateProperty, "Icon_ArrowsLeft");
        Title = _title;
      }
      else
      {
        Width = _widthCollapsed;
        var image = (FrameworkElement)((System.Windows.Controls.Button)sender).Content as Wpf.Styles.Controls.XamlImage;
        image.SetResourceReference(System.Windows.Controls.Control.TemplateProperty, "Icon_ArrowsRight");
        Title = "";
      }
    }

    protected override void OnSourceInitialized(EventArgs e)
    {
      // The base call raises SourceInitialized, so the sharp-corner request runs before the
      // buttons are hidden.
      base.OnSourceInitialized(e);
      this.HideMinimizeAndMaximizeButtons();
    }

    private enum DwmWindowCornerPreference
    {
      DWMWCP_DEFAULT = 0,
      DWMWCP_DONOTROUND = 1,
      DWMWCP_ROUND = 2,
      DWMWCP_ROUNDSMALL = 3
    }
  }
}
