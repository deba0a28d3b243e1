/*
 * Code-behind for a user control whose content comes only from XAML.
 */
using System.Windows.Controls;

namespace FenvoVan.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.Views
{
  public partial class MeasureDetailsSectionView : UserControl
  {
    public MeasureDetailsSectionView()
    {
      this.InitializeComponent();
    }
  }
}
