/*
 * Code-behind for a user control built only from its XAML.
 */
using System.Windows.Controls;

namespace FenvoVan.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.Views
{
  public partial class GroupingView : UserControl
  {
    public GroupingView()
    {
      this.InitializeComponent();
    }
  }
}
