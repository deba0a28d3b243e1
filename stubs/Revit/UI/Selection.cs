// Stand-in for Revit's API: the selection, and picks taken from a queue that the host or a test fills.
using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace Autodesk.Revit.UI.Selection
{
   public class Selection
   {
      private readonly Document document;
      private List<ElementId> selected = new List<ElementId>();

      internal Selection(Document document) { this.document = document; }

      public ICollection<ElementId> GetElementIds() => new List<ElementId>(selected);

      public void SetElementIds(ICollection<ElementId> ids) { selected = new List<ElementId>(ids); }
   }
}
