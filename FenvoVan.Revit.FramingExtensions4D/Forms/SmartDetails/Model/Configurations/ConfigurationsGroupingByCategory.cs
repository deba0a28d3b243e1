/*
 * Holds the category-group and category selection that a configuration form binds to, built from
 * the active tool type. The constructor registers one group of category display names per enabled
 * tool type in a dictionary. Setting CurrentCategoryGroup announces that the group's category list
 * changed and moves CurrentCategory to the first entry of that list. Static helpers build the
 * sorted structural and MEP name lists from the supported-category maps, adding the MEP fitting
 * names only when fittings are enabled. They also translate built-in categories into display or
 * folder names.
 */
using System.Collections.Generic;
using System.Linq;
using FenvoVan.Revit.SortAndCope;
using FenvoVan.Wpf.Extensions.Base;
using Autodesk.Revit.DB;

namespace FenvoVan.Revit.FramingExtensions4D.Forms.SmartDetails.Model.Configurations
{
    public class ConfigurationsGroupingByCategory : BindableBase
    {
        private string _currentCategoryGroup;

        /// <summary>
        /// Setting a group always replaces the current category, so a category chosen before the
        /// group changes is lost. The group must already be a key in _categoryGroupToCategories,
        /// because CurrentCategoriesInGroup indexes the dictionary with it.
        /// </summary>
        public string CurrentCategoryGroup
        {
            get { return _currentCategoryGroup; }
            set
            {
                SetProperty(ref _currentCategoryGroup, value);
                OnPropertyChanged(nameof(CurrentCategoriesInGroup));
                CurrentCategory = CurrentCategoriesInGroup.FirstOrDefault();
            }
        }

        /// <summary>
        /// Looked up from the dictionary on every read, which is why the group setter raises a
        /// change notification for this property by name.
        /// </summary>
        public List<string> CurrentCategoriesInGroup => _categoryGroupToCategories[CurrentCategoryGroup];

        /// <summary>
        /// Keyed by group name and filled only in the constructor, with at most one entry per
        /// enabled tool type.
        /// </summary>
        private readonly Dictionary<string, List<string>> _categoryGroupToCategories = new Dictionary<string, List<string>>();

        /// <summary>
        /// Builds a new two-item list on every read, whichever groups the constructor registered.
        /// </summary>
        public List<string> CategoryGroups => GetAvailableCategoryGroups();

        private string _currentCategory;
        public string CurrentCategory
        {
            get { return _currentCategory; }
            set { SetProperty(ref _currentCategory, value);  }
        }

        /// <summary>
        /// A plain auto-property, so unlike the two selections above it raises no change
        /// notification.
        /// </summary>
        public string CurrentConfiguration { get; set; }

        /// <summary>
        /// When both tool types are active, both groups are added and Structural, assigned last,
        /// becomes the current group.
        /// </summary>
        public ConfigurationsGroupingByCategory(string currentCategory)
        {
            if (SmartDetailsGlobalSettings.SmartDetailsToolType.IsMepHanges())
            {
                _categoryGroupToCategories.Add("Systems", GetMepSystemsCategories());
                CurrentCategoryGroup = "Systems";
            }
            
            if (SmartDetailsGlobalSettings.SmartDetailsToolType.IsSmartDetails())
            {
                _categoryGroupToCategories.Add("Structural", GetStructuralCategories());
                CurrentCategoryGroup = "Structural";    
            }
            
            // The requested category is kept only if it appears in the current group's list.
            // Otherwise, including null, the group's first name is used; for example, a MEP
            // category passed while Structural is current falls back to the alphabetically first
            // structural name.
            if (currentCategory != null && CurrentCategoriesInGroup.Contains(currentCategory))
            {
                CurrentCategory = currentCategory;    
            }
            else
            {
                CurrentCategory = CurrentCategoriesInGroup.FirstOrDefault();
            }
            
            
        }

        private static List<string> GetAvailableCategoryGroups()
        {
            return new List<string>() {"Structural", "Systems"};
        }
        
        public static List<string> GetStructuralCategories()
        {
            // Names are looked up by built-in category and then sorted as strings, so the list
            // follows display-name order, not the order written here.
            var allOptions = SmartDetailSupportedCategories.HostCategoryToNameMapFull;
            var structuralCategories = new List<string>()
            {
                allOptions[BuiltInCategory.OST_StructuralColumns],
                allOptions[BuiltInCategory.OST_StructuralFoundation],
                allOptions[BuiltInCategory.OST_StructuralFraming],
                allOptions[BuiltInCategory.OST_Walls],
                allOptions[BuiltInCategory.OST_Floors],
                allOptions[BuiltInCategory.OST_Parts],
                allOptions[BuiltInCategory.OST_CurtainWallPanels],
                allOptions[BuiltInCategory.OST_GenericModel],
                allOptions[BuiltInCategory.OST_Roofs],
            }.OrderBy(s => s).ToList();
            
            return structuralCategories;
        }
        
        public static List<string> GetMepSystemsCategories()
        {
            var allOptions = SmartDetailSupportedCategories.HostCategoryToNameMapFull;
            var mepCategories = new List<string>()
            {
                allOptions[BuiltInCategory.OST_DuctCurves],
                allOptions[BuiltInCategory.OST_PipeCurves],
                allOptions[BuiltInCategory.OST_Conduit],
                allOptions[BuiltInCategory.OST_CableTray],
                allOptions[BuiltInCategory.OST_FabricationPipework],
                allOptions[BuiltInCategory.OST_FabricationContainment],
                allOptions[BuiltInCategory.OST_FabricationDuctwork]
            };

            // The fitting names (four or none, depending on the global flag) are added before
            // sorting, so they interleave alphabetically with the seven base names rather than
            // trailing them.
            mepCategories.AddRange(GetMepSystemsFittingsCategories());
            var orderBy = mepCategories.OrderBy(s => s).ToList();
            return orderBy;
        }
        
        /// <summary>
        /// Returns names in input order. A null list gives an empty list, categories missing from
        /// the chosen map are skipped without error, and duplicates are repeated. translate selects
        /// display names instead of repository folder names.
        /// </summary>
        public static List<string> GetCategoriesFolderNames(List<BuiltInCategory> bics, bool translate = false)
        {
            var folders = new List<string>();
            if (bics != null)
            {
                var dict = translate ? SmartDetailSupportedCategories.HostCategoryToNameMapFull : SmartDetailSupportedCategories.HostCategoryToDefaultPathFolderNameMapFull;
                foreach (var bic in bics)
                {
                    if(dict.TryGetValue(bic, out var ss))
                    {
                        folders.Add(ss);
                    }
                }    
            }
            
            return folders;
        }
        
        /// <summary>
        /// Reads the global fitting flag at call time, so the result follows the flag's current
        /// value.
        /// </summary>
        public static List<string> GetMepSystemsFittingsCategories()
        {
            var enableMepFittings = SmartDetailSupportedCategories.EnableMepFittings;
            return GetMepSystemsFittingsCategories(enableMepFittings);
        }
        
        /// <summary>
        /// Returns the four fitting names unsorted, in the order listed, or a new empty list when
        /// fittings are disabled.
        /// </summary>
        public static List<string> GetMepSystemsFittingsCategories(bool enableMepFittings)
        {
            if (enableMepFittings)
            {
                var allOptions = SmartDetailSupportedCategories.HostCategoryToNameMapFull;
                var mepFittingCategories = new List<string>()
                {
                    allOptions[BuiltInCategory.OST_CableTrayFitting],
                    allOptions[BuiltInCategory.OST_ConduitFitting],
                    allOptions[BuiltInCategory.OST_DuctFitting],
                    allOptions[BuiltInCategory.OST_PipeFitting]
                };
                return mepFittingCategories;
            }
            
            return new List<string>();
        }
    }
}
