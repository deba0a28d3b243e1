/*
 * Defines a Prism pub-sub event whose subscribers receive an untyped Object payload.
 */
using System;

using Prism.Events;

namespace FenvoVan.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.Events
{
    public class MeasureRuleChangeEvent : PubSubEvent<Object>
    {
        public MeasureRuleChangeEvent() { }
    }
}
