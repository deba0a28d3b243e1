/*
 * Code-behind for the DimensionConfigurationView control, which only loads its XAML.
 */
using System.Windows.Controls;

namespace FenvoVan.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.Views
{
  public partial class DimensionConfigurationView : UserControl
  {
    public DimensionConfigurationView()
    {
      this.InitializeComponent();
    }
  }
}
