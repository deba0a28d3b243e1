/*
 * Code-behind for a user control whose layout lives entirely in XAML.
 */
using System.Windows.Controls;

namespace FenvoVan.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.Views
{
  public partial class MeasureNearDetailsView : UserControl
  {

    public MeasureNearDetailsView()
    {
      InitializeComponent();
    }

  }
}
