/*
 * Shows configuration name-and-GUID choices in a combo box and stores the selected one directly in
 * a SmartDimensionsConfiguration model. Init fills the list of choices, and the selection is read
 * from and written to that model.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using FenvoVan.CommonControls.UI.DisplayModel;
using FenvoVan.Repository.Configuration;
using FenvoVan.Revit.FramingExtensions4D.Classes.XmlConfigurations;

namespace FenvoVan.Revit.FramingExtensions4D.Classes.WorkShop.VM
{
    public class SmartDimensionsConfigurationComboboxVm : ComboBoxVm<ConfigurationNameAndGuid>
    {
        private readonly SmartDimensionsConfiguration _model;
        private readonly WallPlusConfigRepository _repository;

        public SmartDimensionsConfigurationComboboxVm(SmartDimensionsConfiguration model) 
        {
            _model = model;
        }

        public void Init(IEnumerable<Common.Model.DisplayModel<ConfigurationNameAndGuid>> allItems)
        {
            // Builds a new collection from the given items, so each call replaces any earlier
            // choices instead of adding to them.
            AvailableItems = new ObservableCollection<Common.Model.DisplayModel<ConfigurationNameAndGuid>>(allItems);
        }

        public override ConfigurationNameAndGuid CurrentItem 
        { 
            get => _model.Configuration; 
            // Passing the model's field by ref lets the base class write the selection straight
            // into the model, which needs Configuration to be a field rather than a property.
            set => SetProperty(ref _model.Configuration, value); 
        }
    }
}
