/*
 * Hides an element for fabrication-part categories. Convert reads values[0] as a category name,
 * maps it to a BuiltInCategory and returns Collapsed when
 * SmartDetailSupportedCategories.IfFabricationParts accepts it; in every other case it returns
 * Visible.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;
using FenvoVan.Revit.FramingExtensions4D.Forms.SmartDetails.Model.Configurations;

namespace FenvoVan.Revit.FramingExtensions4D.Forms.SmartDetails.Converters
{
    public class VisibleIfNotFabricationPart : MarkupExtension, IMultiValueConverter
    
    {
        public VisibleIfNotFabricationPart()
        {
        }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }

        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                // A null first value throws on ToString, and the catch turns that into Visible; a
                // null or empty array is also Visible.
                if (values != null && values.Length != 0 && SmartDetailSupportedCategories.IfFabricationParts(values[0].ToString().GetBuiltInCategoryFromName()))
                {
                    return Visibility.Collapsed;
                }
            }
            catch
            {
                //ignore
            }
            return Visibility.Visible;

        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new  NotImplementedException();
        }
    }
}
