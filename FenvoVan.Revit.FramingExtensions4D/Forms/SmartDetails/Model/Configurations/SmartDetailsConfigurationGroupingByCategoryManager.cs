/*
 * Prepares the configuration form by setting a new ConfigurationsGroupingByCategory as the
 * container's data context and then choosing the combo box selection. The view model is seeded
 * with a category display name taken from the requested folder name or, in update mode, from the
 * element's stored configuration. The constructor stores the container, the combo box and the
 * update flag, and subscribes to the current-category-changed event.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using FenvoVan.Revit.FramingExtensions4D.Forms.SmartDetails.Controllers;
using FenvoVan.Revit.FramingExtensions4D.Forms.SmartDetails.VM.Tabs;
using Prism.Events;

namespace FenvoVan.Revit.FramingExtensions4D.Forms.SmartDetails.Model.Configurations
{
    public class SmartDetailsConfigurationGroupingByCategoryManager
    {
        private readonly FrameworkElement _uiContainer;

        private readonly IEventAggregator _eventAggregator;

        private readonly ComboBox _cbConfigs;
        
        private readonly bool _isUpdate;
        
        public SmartDetailsConfigurationGroupingByCategoryManager
        (
            FrameworkElement uiContainer,
            
            ComboBox cbConfigs,
            
            bool isUpdate,
            
            IEventAggregator eventAggregator
        )
        {
            _eventAggregator = eventAggregator;
            _uiContainer = uiContainer;
            _cbConfigs = cbConfigs;
            _isUpdate = isUpdate;
            
            _eventAggregator.GetEvent<SmartDetailsConfgurationViewCurrentCategoryChangedEvent>().Unsubscribe(CurrentCategoryChanged);
            _eventAggregator.GetEvent<SmartDetailsConfgurationViewCurrentCategoryChangedEvent>().Subscribe(CurrentCategoryChanged);

        }

        private void CurrentCategoryChanged()
        {
        }

        /// <summary>
        /// Selection follows a set priority. If the combo box holds a single item, it is selected
        /// outright. Otherwise, in update mode with a configuration read from an element, the item
        /// source is replaced by a one-element list holding just that configuration, which is then
        /// selected. Failing both, a non-null defaultCurrent is assigned as SelectedItem.
        /// </summary>
        public void Init(string defaultCurrent, SmartDetailsConfiguration externalConfigFromElement = null)
        {
            var categoryToModify = GetCategoryToModify(defaultCurrent, externalConfigFromElement);

            // A new view model is built on every call, replacing any selection state the container
            // held before.
            _uiContainer.DataContext = new ConfigurationsGroupingByCategory(categoryToModify);

            if (_cbConfigs.Items.Count == 1)
            {
                _cbConfigs.SelectedIndex = 0;    
            }
            else if (externalConfigFromElement != null && _isUpdate)
            {
                var onlyExternalConfig = new[] {externalConfigFromElement}.ToList();
                _cbConfigs.ItemsSource = onlyExternalConfig;
                _cbConfigs.SelectedIndex = 0;
            }
            else if (defaultCurrent != null)
            {
                _cbConfigs.SelectedItem = defaultCurrent;
            }
        }

        /// <summary>
        /// Starts from defaultCurrent converted from a repository folder name to a display name. In
        /// update mode, a non-null ElementCategory on the external configuration overrides it,
        /// while a null configuration leaves the default in place.
        /// </summary>
        private string GetCategoryToModify(string defaultCurrent, SmartDetailsConfiguration externalConfigFromElement)
        {
            string categoryToModify = SmartDetailsGlobalSettings.ConvertFromRepositoryFolderNameToCategoryDisplayName(defaultCurrent);
            if (_isUpdate)
            {
                if (externalConfigFromElement?.ElementCategory != null)
                {
                    categoryToModify = 
                        SmartDetailsGlobalSettings.ConvertFromRepositoryFolderNameToCategoryDisplayName(externalConfigFromElement.ElementCategory);
                }
            }

            return categoryToModify;
        }
    }
}
