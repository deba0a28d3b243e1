/*
 * Code-behind for a WPF user control whose constructor only loads its XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace FenvoVan.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.Views
{
    public partial class GlobalGeometryMeasureSettingsView : UserControl
	{
        public GlobalGeometryMeasureSettingsView()
        {
            // Builds the element tree declared in the XAML.
            InitializeComponent();
        }
    }
}
