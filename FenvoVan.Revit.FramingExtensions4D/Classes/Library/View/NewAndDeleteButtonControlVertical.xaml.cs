/*
 * WPF user control code-behind that only loads its markup-defined content and adds no behavior of
 * its own.
 */
using System.Windows.Controls;

namespace FenvoVan.Revit.FramingExtensions4D.Classes.Library.View
{
    /// <summary>
    /// Interaction logic for NewAndDeleteButtonControlVertical.xaml
    /// </summary>
    public partial class NewAndDeleteButtonControlVertical : UserControl
    {
        public NewAndDeleteButtonControlVertical()
        {
            // Without this call, the elements defined in the markup are never created, so the
            // control shows nothing.
            InitializeComponent();
        }
    }
}
