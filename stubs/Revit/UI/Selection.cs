// Stand-in for Revit's API: the selection, and picks taken from a queue that the host or a test fills.
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.Exceptions;

namespace Autodesk.Revit.UI.Selection
{
   public enum ObjectType { Nothing, Element, PointOnElement, Edge, Face, LinkedElement }

   public interface ISelectionFilter
   {
      bool AllowElement(Element element);
      bool AllowReference(Reference reference, XYZ position);
   }

   public class Selection
   {
      private readonly Document document;
      private List<ElementId> selected = new List<ElementId>();

      internal Selection(Document document) { this.document = document; }

      /// <summary>
      /// Stand-in only: what the user picks, in order. PickObject takes an ElementId, PickObjects an
      /// ElementId[], PickPoint an XYZ; an empty queue, or a null entry, is the user pressing Escape.
      /// </summary>
      public static Queue<object> Picks { get; } = new Queue<object>();

      public ICollection<ElementId> GetElementIds() => new List<ElementId>(selected);

      public void SetElementIds(ICollection<ElementId> ids) { selected = new List<ElementId>(ids); }

      public Reference PickObject(ObjectType type, string prompt = "") => PickObject(type, null, prompt);

      public Reference PickObject(ObjectType type, ISelectionFilter filter, string prompt = "")
      {
         Element element = document.GetElement(Next<ElementId>(prompt));
         if (element == null || filter != null && !filter.AllowElement(element))
            throw new OperationCanceledException("The pick is not an element the command takes.");
         return new Reference(element);
      }

      public IList<Reference> PickObjects(ObjectType type, string prompt = "") => PickObjects(type, null, prompt);

      public IList<Reference> PickObjects(ObjectType type, ISelectionFilter filter, string prompt = "")
      {
         return Next<ElementId[]>(prompt).Select(document.GetElement)
            .Where(e => e != null && (filter == null || filter.AllowElement(e))).Select(e => new Reference(e)).ToList();
      }

      public XYZ PickPoint(string prompt = "") => Next<XYZ>(prompt);

      private static T Next<T>(string prompt) where T : class
      {
         System.Console.WriteLine("[Pick] " + prompt);
         if (Picks.Count == 0 || !(Picks.Peek() is T pick))
         {
            if (Picks.Count > 0)
               Picks.Dequeue();
            throw new OperationCanceledException("The user cancelled the pick.");
         }
         Picks.Dequeue();
         return pick;
      }
   }
}
