// Stand-in for Revit's API: element collectors and copying elements.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
   public class FilteredElementCollector : IEnumerable<Element>
   {
      private IEnumerable<Element> elements;

      public FilteredElementCollector(Document document) { elements = document.Elements.ToList(); }

      public FilteredElementCollector OfClass(Type type) { elements = elements.Where(type.IsInstanceOfType).ToList(); return this; }
      public FilteredElementCollector OfCategory(BuiltInCategory category) { elements = elements.Where(e => e.Category?.BuiltInCategory == category).ToList(); return this; }
      public FilteredElementCollector WhereElementIsElementType() { elements = elements.Where(e => e is ElementType).ToList(); return this; }
      public FilteredElementCollector WhereElementIsNotElementType() { elements = elements.Where(e => !(e is ElementType)).ToList(); return this; }
      public IList<Element> ToElements() => elements.ToList();
      /// <summary>
      /// Iterating works here even when no filter has been applied, unlike Revit, which throws when
      /// a collector without a filter is iterated.
      /// </summary>
      public IEnumerator<Element> GetEnumerator() => elements.GetEnumerator();
      IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
   }

   public static class ElementTransformUtils
   {
      /// <summary>Copies the elements, moved by the vector; the copies get new ids, in the order given.</summary>
      public static ICollection<ElementId> CopyElements(Document document, ICollection<ElementId> ids, XYZ translation)
      {
         List<ElementId> copies = new List<ElementId>();
         foreach (ElementId id in ids)
         {
            Element copy = (document.GetElement(id) ?? throw new ArgumentException("The element " + id + " is not in the document.")).Copy();
            copy.Location = copy.Location?.Moved(translation);
            copies.Add(document.Created(copy).Id);
         }
         return copies;
      }
   }
}
