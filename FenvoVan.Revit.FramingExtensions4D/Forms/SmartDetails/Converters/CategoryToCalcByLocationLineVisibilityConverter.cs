namespace FenvoVan.Revit.FramingExtensions4D.Forms.SmartDetails.Converters
{
    using System;
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Data;
    using System.Windows.Markup;

    using FenvoVan.Revit.FramingExtensions4D.Forms.SmartDetails.Model.Configurations;

    /// <summary>
    /// Shows the location line option only for categories that support it.
    /// </summary>
    public class CategoryToCalcByLocationLineVisibilityConverter : MarkupExtension, IMultiValueConverter
    {
        /// <summary>
        /// The provide value.
        /// </summary>
        /// <param name="serviceProvider">
        /// The service provider.
        /// </param>
        /// <returns>
        /// The <see cref="object"/>.
        /// </returns>
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }

        /// <summary>
        /// The convert.
        /// </summary>
        /// <param name="values">
        /// The values.
        /// </param>
        /// <param name="targetType">
        /// The target type.
        /// </param>
        /// <param name="parameter">
        /// The parameter.
        /// </param>
        /// <param name="culture">
        /// The culture.
        /// </param>
        /// <returns>
        /// The <see cref="object"/>.
        /// </returns>
        public object Convert(
            object[] values,
            Type targetType,
            object parameter,
            System.Globalization.CultureInfo culture)
        {
            try
            {
                // Exactly one bound value is expected; any other count falls through to Hidden.
                if (values.Length == 1)
                {
                    // A null value throws here and is caught below, which also ends in Hidden.
                    string categoryName = values[0].ToString();
                    Autodesk.Revit.DB.BuiltInCategory bic =
                        SmartDetailSupportedCategories.GetBuiltInCategoryFromName(categoryName);

                    // Only walls, structural framing and line-based generic models show the
                    // location-line option.
                    List<Autodesk.Revit.DB.BuiltInCategory> available = new List<Autodesk.Revit.DB.BuiltInCategory>
                                                 {
                                                     Autodesk.Revit.DB.BuiltInCategory.OST_Walls,
                                                     Autodesk.Revit.DB.BuiltInCategory.OST_StructuralFraming,
                                                     Autodesk.Revit.DB.BuiltInCategory.OST_GenericModel,
                                                 };

                    if (available.Contains(bic))
                    {
                        return Visibility.Visible;
                    }
                }
            }
            catch
            {
                // ignored
            }

            // Hidden rather than Collapsed keeps the space of the control in the layout while the
            // option is not offered.
            return Visibility.Hidden;
        }

        /// <summary>
        /// The convert back.
        /// </summary>
        /// <param name="value">
        /// The value.
        /// </param>
        /// <param name="targetTypes">
        /// The target types.
        /// </param>
        /// <param name="parameter">
        /// The parameter.
        /// </param>
        /// <param name="culture">
        /// The culture.
        /// </param>
        /// <returns>
        /// The <see cref="object"/>.
        /// </returns>
        /// <exception cref="NotSupportedException">
        /// Converting back is not supported.
        /// </exception>
        public object[] ConvertBack(
            object value,
            Type[] targetTypes,
            object parameter,
            System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
