/*
 * Payload-free Prism event; subscribers learn of the change but receive no arguments.
 */
using Prism.Events;

namespace FenvoVan.Revit.FramingExtensions4D.Forms.SmartDetails.Controllers
{
    public class SmartDetailsConfigurationGroupChangedEvent : PubSubEvent
    {
    }
}
