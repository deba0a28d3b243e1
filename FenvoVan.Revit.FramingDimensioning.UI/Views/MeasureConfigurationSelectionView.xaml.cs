using System.Windows.Controls;

namespace FenvoVan.Revit.FramingDimensioning.UI.Views
{
    /// <summary>
    /// Interaktionslogik für MeasureConfigurationSelectionView.xaml
    /// </summary>
    public partial class MeasureConfigurationSelectionView : UserControl
    {
        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="MeasureConfigurationSelectionView"/>-Klasse.
        /// </summary>
        public MeasureConfigurationSelectionView()
        {
            // Loads this control's XAML. Without it the view stays empty and fields for named
            // elements stay null.
            InitializeComponent();
        }
    }
}
