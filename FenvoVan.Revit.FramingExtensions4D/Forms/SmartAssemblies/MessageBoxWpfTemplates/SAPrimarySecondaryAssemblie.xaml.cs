/*
 * Pairs the code-behind of a WPF message box template, which only loads its XAML, with
 * SmartAssembliesMessageData. That class is a plain holder for a tag, background and text brushes,
 * a flag for whether the assembly name can be set to the desired one, six text slots Zero to Five
 * and a SaveAsViewModel.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Interop;
using FenvoVan.Wpf.Styles.Utilities;
using FenvoVan.Revit.FramingExtensions4D.Forms.SmartAssemblies.ViewModel;

namespace FenvoVan.Revit.FramingExtensions4D.Forms.SmartAssemblies.MessageBoxWpfTemplates
{
    public partial class SAPrimarySecondaryAssemblie
    {
        public SAPrimarySecondaryAssemblie()
        {
            // Creates the controls declared in the XAML; named elements are null before this call.
            InitializeComponent();
        }
    }

    public class SmartAssembliesMessageData
    {
        public string Tag = "0";

        public SmartAssembliesMessageData()
        {
        }

        #region Backgrounds
        public Brush BackgroundBrush = null;
        #endregion

        #region Fields
        public Brush TextColor
        {
            get { return _textColor; }
            set { _textColor = value; }
        }
        public Boolean AssemblyNameCanBeSetToDesired
        {
            get { return _assemblyNameCanBeSetToDesired; }
            set { _assemblyNameCanBeSetToDesired = value; } 
        }
        private bool _assemblyNameCanBeSetToDesired = true;
        /// <summary>
        /// Text defaults to a black brush and the name flag to true, while the six text slots and
        /// SaveAsViewModel start as null.
        /// </summary>
        private Brush _textColor = ColorUtils.SolidColorBrushFromColor(System.Windows.Media.Colors.Black);
        private string _zero = null;
        public string Zero { get { return _zero; } set { _zero = value; } }
        private string _one = null;
        public string One { get { return _one; } set { _one = value; } }
        private string _two = null;
        public string Two { get { return _two; } set { _two = value; } }
        private string _three = null;
        public string Three { get { return _three; } set { _three = value; } }
        private string _four = null;
        public string Four { get { return _four; } set { _four = value; } }
        private string _five = null;
        public string Five { get { return _five; } set { _five = value; } }
        public SaveAsViewModel SaveAsViewModel { get; set; }
        #endregion
    }
}
