using Autodesk.Revit.DB;

namespace FenvoVan.Revit.SortAndCope.Classes
{
    /// <summary>
    /// A parameter of an element, by the element and the parameter's name.
    /// </summary>
    public class ParameterInfo
    {
        public Element Element { get; set; }
        public string ParameterName { get; set; }
    }
}
