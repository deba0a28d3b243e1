/*
 * Pairs a Revit Element with a KeyValue in one object, holding both in public fields that callers
 * can change later.
 */
using Autodesk.Revit.DB;
using FenvoVan.ElementExtentions.StorageClasses;

namespace FenvoVan.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.Util
{
    public class ElementAndKeyValue
    {
        public Element Element;
        public KeyValue KeyValue;

        /// <summary>
        /// Stores both arguments as given, without null checks, so either field may be null.
        /// </summary>
        public ElementAndKeyValue(Element element, KeyValue keyValue)
        {
            this.Element = element;
            this.KeyValue = keyValue;
        }
    }
}
