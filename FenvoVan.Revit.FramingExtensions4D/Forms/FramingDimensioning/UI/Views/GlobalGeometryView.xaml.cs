/*
 * Code-behind for a WPF user control whose visual content is declared in XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace FenvoVan.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.Views
{
    public partial class GlobalGeometryView : UserControl
	{
        public GlobalGeometryView()
        {
            InitializeComponent();
        }
    }
}
