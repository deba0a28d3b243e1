/*
 * Code-behind for a WPF user control whose content is declared in XAML markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace FenvoVan.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.Views
{
    public partial class CutMeasureSettingsView : UserControl
	{
        public CutMeasureSettingsView()
        {
            InitializeComponent();
        }
    }
}
