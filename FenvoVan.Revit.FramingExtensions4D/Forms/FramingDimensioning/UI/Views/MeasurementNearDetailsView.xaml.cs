/*
 * Code-behind for a user control that does nothing beyond loading XAML.
 */
using System.Windows.Controls;

namespace FenvoVan.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.Views
{
  public partial class MeasurementNearDetailsView : UserControl
  {
    public MeasurementNearDetailsView()
    {
      InitializeComponent();
    }

  }
}
