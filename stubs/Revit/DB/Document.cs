// Stand-in for Revit's API: an in-memory document.
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
   public class Document
   {
      private readonly Dictionary<ElementId, Element> elements = new Dictionary<ElementId, Element>();

      /// <summary>Stand-in only: an empty document.</summary>
      public Document(string title = "Project1") { Title = title; }

      public string Title { get; }
      public string PathName => "";

      public Element GetElement(ElementId id) => id != null && elements.TryGetValue(id, out Element e) ? e : null;
   }
}
