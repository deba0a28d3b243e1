/*
 * Chooses the title text for an insert detail from two bound values. When values[1] is a
 * SmartDetailsConfiguration whose IsSplitConfiguration is true, a localized split label replaces
 * the title; otherwise values[0] is returned as a string. As a markup extension it can be used
 * inline in XAML, and ProvideValue hands back the instance itself.
 */
using System;
using System.Windows.Data;
using System.Windows.Markup;
using FenvoVan.Revit.FramingExtensions4D.Forms.SmartDetails.Resources;
using FenvoVan.Revit.FramingExtensions4D.Forms.SmartDetails.VM.Tabs;
using FenvoVan.Revit.FramingExtensions4D.General.Resources;

namespace FenvoVan.Revit.FramingExtensions4D.Forms.SmartDetails.Converters
{
    public class InsertDetailTitleConverter : MarkupExtension, IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (values.Length > 1)
                {
                    // A non-string first value becomes null here, not the raw object.
                    var result = values[0] as string;
                    if ((values[1] as SmartDetailsConfiguration)?.IsSplitConfiguration() == true)
                    {
                        return SmartDetailsLocalizationUtils.GetString("labelDetailPlacedOnCategoryMepSplit", "");
                    }
                    return result;
                }
            }
            catch
            {
                //ignore
            }
            // Reached with only one value, or after an exception; that value then passes through
            // unchanged.
            return values[0];
        }


        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }
    }
}
