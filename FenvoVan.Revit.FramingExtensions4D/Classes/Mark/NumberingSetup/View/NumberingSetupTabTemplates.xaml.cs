/*
 * Code-behind for a XAML resource dictionary of tab templates; the constructor only loads the
 * markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace FenvoVan.Revit.FramingExtensions4D.Classes.Mark.NumberingSetup.View
{
    public partial class NumberingSetupTabTemplates : ResourceDictionary
    {
        public NumberingSetupTabTemplates()
        {
            InitializeComponent();
        }
    }
}
