using System.Windows.Controls;

namespace FenvoVan.Revit.FramingDimensioning.UI.Views
{
    /// <summary>
    /// Interaktionslogik für MeasurementDetailsView.xaml
    /// </summary>
    public partial class MeasureDetailsSectionView : UserControl
    {
        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="MeasureDetailsSectionView"/>-Klasse.
        /// </summary>
        public MeasureDetailsSectionView()
        {
            // Loads the XAML for this section variant. Skipping it leaves the control blank and
            // named elements unset.
            InitializeComponent();
        }
    }
}
