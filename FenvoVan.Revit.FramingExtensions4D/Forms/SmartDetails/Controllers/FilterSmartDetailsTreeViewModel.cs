/*
 * Holds the two filter flags of the smart-details tree and broadcasts each change. Every setter
 * stores its value through SetProperty and then publishes
 * FilterSmartDetailsTreeViewModelChangedEvent with this instance as payload, but only after
 * SetEventAgregator has supplied an aggregator. HideLineBasedVisibility is derived from the global
 * tool type and is not saved.
 */
using System.Windows;
using System.Xml.Serialization;
using FenvoVan.Revit.FramingExtensions4D.Forms.SmartDetails.Model;
using FenvoVan.Wpf.Extensions.Base;
using Prism.Events;

namespace FenvoVan.Revit.FramingExtensions4D.Forms.SmartDetails.Controllers
{
    public class FilterSmartDetailsTreeViewModel : BindableBase
    {
        private bool _hideLineBased;
        private bool _showOnlyNodesWithInsertDetails;

        public bool HideLineBased
        {
            get => _hideLineBased;
            set
            {
                SetProperty(ref _hideLineBased, value);
                // Runs on every set, even when the value is unchanged, because the result of
                // SetProperty is not checked.
                AnyPropertyChanged();
            }
        }

        public bool ShowOnlyNodesWithInsertDetails
        {
            get => _showOnlyNodesWithInsertDetails;
            set
            {
                SetProperty(ref _showOnlyNodesWithInsertDetails, value);
                AnyPropertyChanged();
            }
        }

        [XmlIgnore]
        public Visibility HideLineBasedVisibility
        {
            get
            {
                if (SmartDetailsGlobalSettings.SmartDetailsToolType.IsMepHanges())
                {
                    return Visibility.Collapsed;
                }
                return Visibility.Visible;
            }
        }

        /// <summary>
        /// Null until SetEventAgregator runs, so an instance filled by XmlSerializer publishes
        /// nothing while its setters are called.
        /// </summary>
        private IEventAggregator _eventAggregator;

        public void SetEventAgregator(IEventAggregator eventAggregator)
        {
            _eventAggregator = eventAggregator;
        }

        private void AnyPropertyChanged()
        {
            _eventAggregator?.GetEvent<FilterSmartDetailsTreeViewModelChangedEvent>().Publish(this);
        }
    }
}
