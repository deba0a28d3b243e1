/*
 * Code-behind for a user control whose constructor only builds its XAML-defined content.
 */
using System.Windows.Controls;

namespace FenvoVan.CommonControls.UI.DisplayModel
{
    /// <summary>
    /// RadioButtonView.xaml 的交互逻辑
    /// </summary>
    public partial class RadioButtonView : UserControl
    {
        public RadioButtonView()
        {
            // Named child elements from the markup stay null until this call returns.
            InitializeComponent();
        }
    }
}
