/*
 * Hides an element when the bound value is a SmartDetailsConfiguration that reports
 * IsSplitConfiguration, and shows it otherwise. The markup-extension base lets XAML use the
 * converter inline without a resource entry, since ProvideValue returns the instance itself.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;
using FenvoVan.Revit.FramingExtensions4D.Forms.SmartDetails.VM.Tabs;

namespace FenvoVan.Revit.FramingExtensions4D.Forms.SmartDetails.Converters
{
    public class VisibleIfNotSplitConfiguration : MarkupExtension, IValueConverter
    {
        public VisibleIfNotSplitConfiguration()
        {
        }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (value != null)
                {
                    var sdConfig = value as SmartDetailsConfiguration;
                    // A null value, any other type, or an exception from IsSplitConfiguration all
                    // fall through to Visible.
                    if (sdConfig != null && sdConfig.IsSplitConfiguration())
                    {
                        return Visibility.Collapsed;
                    }
                }
            }
            catch
            {
                //ignore
            }
            return Visibility.Visible;
        }


        /// <summary>
        /// Only one-way bindings are supported; converting back throws.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
