/*
 * Builds the control from XAML, then makes its OrderedMeasureDetails element both a drag source
 * and a drop target using GongSolutions drag-and-drop.
 */
using GongSolutions.Wpf.DragDrop;
using System.Windows.Controls;

namespace FenvoVan.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.Views
{

  public partial class MeasureRuleCommonSettingsView : UserControl
  {
    public MeasureRuleCommonSettingsView()
    {
      this.InitializeComponent();
      DragDrop.SetIsDragSource(this.OrderedMeasureDetails, true);
      DragDrop.SetIsDropTarget(this.OrderedMeasureDetails, true);

    }
  }
}
