/*
 * Limits which SelectCategory choices a detail configuration can pick, based on the
 * configuration's category, whether the rule or configuration splits, and whether that category is
 * MEP or fabrication. Convert does this for a WPF multi-binding over EnumerationMember arrays. It
 * builds two removal lists, one matched against member descriptions and one against enum value
 * names. AllowCategory applies the same idea directly to the SelectCategory enum and returns a
 * plain list. The class is also a markup extension that hands back itself, so XAML can use it
 * inline without a resource entry.
 */
#region Namespaces

using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using FenvoVan.Revit.FramingExtensions4D.Forms.SmartDetails.Model.Configurations;
using FenvoVan.Revit.FramingExtensions4D.Forms.SmartDetails.VM.Rules;
using FenvoVan.Revit.FramingExtensions4D.Forms.SmartDetails.VM.Tabs;
using FenvoVan.Wpf.Extensions.Enums;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using System.Windows.Markup;

#endregion

namespace FenvoVan.Revit.FramingExtensions4D.Forms.SmartDetails.Converters
{
    public class DetailCategoriesConverter : MarkupExtension, IMultiValueConverter
    {
        /// <summary>
        /// values[0] is the EnumerationMember array, values[1] the configuration category name,
        /// values[2] an SDRule, and the optional values[3] a SmartDetailsConfiguration.
        /// </summary>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (values.Length > 1)
                {
                    var allValues = values[0] as EnumerationMember[];
                    var sdMepElementCategoryName = values[1].ToString();

                    // A blank or whitespace category name skips all filtering and returns
                    // values[0] as it came in.
                    if (!string.IsNullOrWhiteSpace(sdMepElementCategoryName))
                    {

                        // this is a hack to hide categories from detail configuration, where we need to remove some categories
                        // we need to see a ggod way maybe to throw the exception instead - but initial idea was to make something working
                        // but we are not sure if it is good idea to hide some categories in such manner
                        var hack = new List<string>();
                        // need to hide mep systems fittings categories - whch are tested for mep hangers
                        var mepSystemsFittingsCategoriesToRemove = ConfigurationsGroupingByCategory.GetMepSystemsFittingsCategories(true);

                        var fittingCategory = SmartDetailSupportedCategories.GetFittingCategoryFromMepCategory(sdMepElementCategoryName);
                        if (fittingCategory != BuiltInCategory.INVALID)
                        {

                            // For a split rule on an MEP category that has a fitting category, the
                            // name removal list becomes every host category name except the
                            // fitting's. For example, with host names A, B and fitting name F,
                            // only A and B are removed, so F stays selectable.
                            if ((values[2] as SDRule)?.IsSplitRule ?? false)
                            {
                                mepSystemsFittingsCategoriesToRemove = SmartDetailSupportedCategories.HostCategoryToNameMapFull.Values.ToList();
                                mepSystemsFittingsCategoriesToRemove.RemoveAll(x => x == SmartDetailSupportedCategories.HostCategoryToNameMapFull[fittingCategory]);
                                hack = new List<string>()
                                {
                                    SelectCategory.genericmodel.ToString(),
                                    SelectCategory.structuralconnections.ToString(),
                                    SelectCategory.MechanicalEquipment.ToString(),
                                    SelectCategory.ElectricalEquipment.ToString(),
                                    SelectCategory.DuctAccesories.ToString(),
                                    SelectCategory.PipeAccesories.ToString()
                                };
                            }
                        }


                        // Equipment, accessory and fabrication choices are hidden when the
                        // configuration's category is not MEP.
                        if (!Model.Configurations.SmartDetailSupportedCategories.IsMep(
                            Model.Configurations.SmartDetailSupportedCategories.GetBuiltInCategoryFromName(sdMepElementCategoryName)))
                        {
                            hack.Add(SelectCategory.MechanicalEquipment.ToString());
                            hack.Add(SelectCategory.ElectricalEquipment.ToString());
                            hack.Add(SelectCategory.DuctAccesories.ToString());
                            hack.Add(SelectCategory.PipeAccesories.ToString());
                            hack.Add(SelectCategory.FabricationDuctwork.ToString());

                        }

                        if (!Model.Configurations.SmartDetailSupportedCategories.IfFabricationParts(
                                            Model.Configurations.SmartDetailSupportedCategories.GetBuiltInCategoryFromName(sdMepElementCategoryName)))
                        {
                            // FabricationDuctwork may now appear twice in hack. That is harmless,
                            // because hack is only used with Contains.
                            hack.Add(SelectCategory.FabricationDuctwork.ToString());
                        }

                        // The split-configuration check needs the fourth binding. Without it,
                        // allcategories stays visible.
                        if ((values.Length > 3) &&
                            ((values[3] as SmartDetailsConfiguration)?.IsSplitConfiguration() ?? false))
                        {                            
                            hack.Add(SelectCategory.allcategories.ToString());
                        }


                        // If values[0] was not a member array, allValues is null, ToList throws,
                        // and the catch returns values[0].
                        var result = allValues.ToList();
                        result.RemoveAll(category => mepSystemsFittingsCategoriesToRemove.Contains(category.Description.ToString()));
                        // hack holds SelectCategory names, so it is matched against each member's
                        // Value name rather than its description.
                        result.RemoveAll(x => hack.Contains(x.Value.ToString()));

                        // The surviving members are sorted by description for display.
                        return result.OrderBy(x => x.Description).ToArray();
                    }
                }
            }
            catch
            {

            }

            return values[0];
        }


        /// <summary>
        /// Mirrors Convert's filtering without binding objects. The split flag stands in for both
        /// the SDRule and the configuration checks. FabricationDuctwork is always hidden here. A
        /// blank category name or any outer exception yields an empty list.
        /// </summary>
        public static List<SelectCategory> AllowCategory(string detailsConfigurationCategory, bool isMepSlitRule)
        {
            try
            {
                if (!string.IsNullOrWhiteSpace(detailsConfigurationCategory))
                {

                    // this is a hack to hide categories from detail configuration, where we need to remove some categories
                    // we need to see a ggod way maybe to throw the exception instead - but initial idea was to make something working
                    // but we are not sure if it is good idea to hide some categories in such manner
                    var hack = new List<SelectCategory>();
                    // need to hide mep systems fittings categories - whch are tested for mep hangers
                    var mepSystemsFittingsCategoriesToRemove = ConfigurationsGroupingByCategory.GetMepSystemsFittingsCategories(true);

                    var fittingCategory = SmartDetailSupportedCategories.GetFittingCategoryFromMepCategory(detailsConfigurationCategory);
                    if (fittingCategory != BuiltInCategory.INVALID)
                    {

                        if (isMepSlitRule)
                        {

                            // secondary host category is of the same System
                            mepSystemsFittingsCategoriesToRemove = SmartDetailSupportedCategories.HostCategoryToNameMapFull.Values.ToList();
                            mepSystemsFittingsCategoriesToRemove.RemoveAll(x => x == SmartDetailSupportedCategories.HostCategoryToNameMapFull[fittingCategory]);

                            hack = new List<SelectCategory>()
                            {
                                SelectCategory.genericmodel,
                                SelectCategory.structuralconnections,
                                SelectCategory.MechanicalEquipment,
                                SelectCategory.ElectricalEquipment,
                                SelectCategory.DuctAccesories,
                                SelectCategory.PipeAccesories
                            };
                        }
                    }

                    if (!Model.Configurations.SmartDetailSupportedCategories.IsMep(
                        Model.Configurations.SmartDetailSupportedCategories.GetBuiltInCategoryFromName(detailsConfigurationCategory)))
                    {
                        hack.Add(SelectCategory.MechanicalEquipment);
                        hack.Add(SelectCategory.ElectricalEquipment); 
                        hack.Add(SelectCategory.DuctAccesories);
                        hack.Add(SelectCategory.PipeAccesories);
                        hack.Add(SelectCategory.FabricationDuctwork);
                    }

                    hack.Add(SelectCategory.FabricationDuctwork);
                    if (isMepSlitRule)
                    {
                        hack.Add(SelectCategory.allcategories);
                    }

                    // This starts from every SelectCategory value, and the removals below shrink
                    // it.
                    var result = Enum.GetValues(typeof(SelectCategory)).Cast<SelectCategory>().ToList();

                    try
                    {
                        // Each category name is mapped to a BuiltInCategory and then to a
                        // SelectCategory before removal. If one mapping throws, the inner catch
                        // ends the loop, so the remaining names are not removed, but filtering by
                        // hack still runs.
                        foreach (var mepParentCategory in mepSystemsFittingsCategoriesToRemove)
                        {
                            var resultCategory = SmartDetailSupportedCategories.GetBuiltInCategoryFromName(mepParentCategory).ToSelectCategory();
                            result.Remove(resultCategory);

                        }
                    }
                    catch
                    {

                    }

                    // The hidden enum values are removed last, whatever the name-based loop
                    // managed.
                    result.RemoveAll(x => hack.Contains(x));
                    return result;
                }
            }
            catch
            {

            }

            return new List<SelectCategory>();
        }



        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException("Not implemented");
        }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            // Returning the instance lets the same object serve as both the markup extension and
            // the converter.
            return this;
        }
    }
}
