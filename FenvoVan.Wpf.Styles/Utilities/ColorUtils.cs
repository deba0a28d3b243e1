using System.Windows.Media;

namespace FenvoVan.Wpf.Styles.Utilities
{
    public static class ColorUtils
    {
        /// <summary>
        /// A frozen brush of the colour, which any thread may use.
        /// </summary>
        public static Brush SolidColorBrushFromColor(Color color)
        {
            SolidColorBrush brush = new SolidColorBrush(color);
            brush.Freeze();
            return brush;
        }
    }
}
