/*
 * Two WPF view classes whose markup is loaded by InitializeComponent. UserControl1 is a Window
 * that holds one frame end type and raises PropertyChanged when it is set, so bindings see
 * updates. UserControl2 is a UserControl with only a constructor.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;

namespace FenvoVan.Revit.FramingExtensions4D.Forms
{
    public partial class UserControl1 : Window, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName supplies the calling member's name, so the EndType setter reports
        /// "EndType" without passing it.
        /// </summary>
        protected void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private FramingJoins.FrameEndType _endType = FramingJoins.FrameEndType._0Y2X;

        public FramingJoins.FrameEndType EndType
        {
            get { return _endType; }
            set { _endType = value; RaisePropertyChanged(); }
        }

        public UserControl1()
        {
            InitializeComponent();
        }

    }
    public partial class UserControl2 : UserControl
    {
        public UserControl2()
        {
            InitializeComponent();
        }
    }
}
