/*
 * Code-behind for a user control whose content is defined only in XAML.
 */
using System.Windows.Controls;

namespace FenvoVan.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.Views
{
  public partial class SplitDimensionsView : UserControl
  {
    public SplitDimensionsView()
    {
      this.InitializeComponent();
    }

  }
}
