using System.Windows.Controls;

namespace FenvoVan.Revit.FramingDimensioning.UI.Views
{
    /// <summary>
    /// Interaktionslogik für MeasureRulesView.xaml
    /// </summary>
    public partial class MeasureRulesView : UserControl
    {
        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="MeasureRulesView"/>-Klasse.
        /// </summary>
        public MeasureRulesView()
        {
            // Loads the rule list markup from XAML. Named elements exist only after this call
            // returns.
            InitializeComponent();
        }
    }
}
