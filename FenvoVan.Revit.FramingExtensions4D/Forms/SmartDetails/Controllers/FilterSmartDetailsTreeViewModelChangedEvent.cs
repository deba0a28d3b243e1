/*
 * Prism event that carries the filter view model after any flag changes.
 */
using Prism.Events;

namespace FenvoVan.Revit.FramingExtensions4D.Forms.SmartDetails.Controllers
{
    public class FilterSmartDetailsTreeViewModelChangedEvent : PubSubEvent<FilterSmartDetailsTreeViewModel>
    {
    }
}
