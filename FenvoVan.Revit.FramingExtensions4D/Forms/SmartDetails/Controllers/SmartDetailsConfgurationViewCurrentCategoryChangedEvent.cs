/*
 * Payload-free Prism event; subscribers receive only the notification, no data.
 */
using Prism.Events;

namespace FenvoVan.Revit.FramingExtensions4D.Forms.SmartDetails.Controllers
{
    public class SmartDetailsConfgurationViewCurrentCategoryChangedEvent : PubSubEvent
    {
    }
}
