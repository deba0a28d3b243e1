using System.Windows.Controls;

namespace FenvoVan.Revit.FramingDimensioning.UI.Views
{
    /// <summary>
    /// Interaktionslogik für MeasureRuleDetailsView.xaml
    /// </summary>
    public partial class MeasureRuleDetailsView : UserControl
    {
        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="MeasureRuleDetailsView"/>-Klasse.
        /// </summary>
        public MeasureRuleDetailsView()
        {
            // Creates the elements declared in XAML. Named elements stay null until this call
            // returns.
            InitializeComponent();
        }
    }
}
