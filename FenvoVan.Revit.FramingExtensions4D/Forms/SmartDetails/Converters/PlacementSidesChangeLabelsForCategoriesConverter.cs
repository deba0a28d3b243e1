/*
 * Used for its side effect rather than its result. Given a SmartDetailsConfiguration and an
 * SDRule, Convert pushes the configuration's built-in category into the rule's placement-sides and
 * connection-directions view models, then returns true. The two static overloads do the same work
 * for one rule or for all rules of a configuration, so code outside bindings can apply the
 * category too. Exceptions raised during the update are swallowed.
 */
using System;
using System.Windows.Data;
using System.Windows.Markup;
using FenvoVan.CollectionExtensions;
using FenvoVan.Revit.FramingExtensions4D.Forms.SmartDetails.Model.Configurations;
using FenvoVan.Revit.FramingExtensions4D.Forms.SmartDetails.VM.Rules;
using FenvoVan.Revit.FramingExtensions4D.Forms.SmartDetails.VM.Tabs;
using FenvoVan.Revit.FramingExtensions4D.General.Resources;

namespace FenvoVan.Revit.FramingExtensions4D.Forms.SmartDetails.Converters
{
    public class PlacementSidesChangeLabelsForCategoriesConverter : MarkupExtension, IMultiValueConverter
    {
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }

        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (values.Length > 1)
                {
                    var config = values[0] as SmartDetailsConfiguration;
                    var rule = values[1] as SDRule;
                    // A value of the wrong type or an unset binding becomes null through the
                    // as-casts, and the update is skipped.
                    if (config != null && rule != null)
                    {
                        SetConfigurationCategoryForUiPurposes(config, rule);
                    }
                }
            }
            catch
            {
                //ignore
            }

            // A fixed value; the binding target receives true whether or not the update ran.
            return true;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        public static void SetConfigurationCategoryForUiPurposes(SmartDetailsConfiguration sdConfig)
        {
            if (sdConfig != null)
            {
                // Computed once and shared by every rule of the configuration.
                var bicOfConfiguration = sdConfig.GetBuiltInCategoryOfConfiguration();
                // Each rule receives the same two calls as in the single-rule overload below.
                sdConfig.Rules.ForEachExt(rule =>
                {
                    rule.XAxis.PlacementSidesVm.SetConfigurationCategory(bicOfConfiguration);
                    rule.ConnTypeSettings.ConnectionDirectionsVm.SetConfigurationCategory(bicOfConfiguration);
                });
            }
        }

        public static void SetConfigurationCategoryForUiPurposes(SmartDetailsConfiguration sdConfig, SDRule rule)
        {
            if (sdConfig != null && rule != null)
            {
                var bicOfConfiguration = sdConfig.GetBuiltInCategoryOfConfiguration();
                rule.XAxis.PlacementSidesVm.SetConfigurationCategory(bicOfConfiguration);
                rule.ConnTypeSettings.ConnectionDirectionsVm.SetConfigurationCategory(bicOfConfiguration);
            }
        }
    }
}
