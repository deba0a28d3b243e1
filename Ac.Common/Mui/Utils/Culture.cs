using System.Globalization;
using System.Threading;

namespace Ac.Mui.Utils
{
    /// <summary>
    /// The culture of the current thread: back to the one the process started with, or with a
    /// decimal point that reads the same in every language.
    /// </summary>
    public static class Culture
    {
        private static readonly CultureInfo originalCulture = Thread.CurrentThread.CurrentCulture;
        private static readonly CultureInfo originalUICulture = Thread.CurrentThread.CurrentUICulture;

        public static void ResetCurrentCultureToOriginal()
        {
            Thread.CurrentThread.CurrentCulture = originalCulture;
            Thread.CurrentThread.CurrentUICulture = originalUICulture;
        }

        /// <summary>Keeps the current culture but writes and reads numbers with '.' as the decimal point.</summary>
        public static void SetEnglishDecimalNumberFormat()
        {
            CultureInfo culture = (CultureInfo)Thread.CurrentThread.CurrentCulture.Clone();
            culture.NumberFormat.NumberDecimalSeparator = ".";
            culture.NumberFormat.CurrencyDecimalSeparator = ".";
            culture.NumberFormat.PercentDecimalSeparator = ".";
            if (culture.NumberFormat.NumberGroupSeparator == ".")
                culture.NumberFormat.NumberGroupSeparator = ",";
            Thread.CurrentThread.CurrentCulture = culture;
        }
    }
}
