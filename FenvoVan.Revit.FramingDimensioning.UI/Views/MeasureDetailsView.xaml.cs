using System.Windows.Controls;

namespace FenvoVan.Revit.FramingDimensioning.UI.Views
{
    /// <summary>
    /// Interaktionslogik für MeasureDetailsView.xaml
    /// </summary>
    public partial class MeasureDetailsView : UserControl
    {
        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="MeasureDetailsView"/>-Klasse.
        /// </summary>
        public MeasureDetailsView()
        {
            // Builds the visual tree from XAML. Any code touching named elements must run after
            // this call.
            InitializeComponent();
        }
    }
}
