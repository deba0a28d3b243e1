/*
 * Code-behind for a user control that only loads its XAML markup.
 */
using System.Windows.Controls;

namespace FenvoVan.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.Views
{
  public partial class MeasureDetailsView: UserControl
  {
    public MeasureDetailsView()
    {
      this.InitializeComponent();
    }

  }
}
