using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;

namespace FenvoVan.Revit.InsertElements.Core
{
   /// <summary>
   /// The elements a command works on: the current selection, or, when it holds none that the
   /// command takes, the elements the user picks.
   /// </summary>
   public static class SelectionUtils
   {
      /// <summary>
      /// The selected elements that accept takes (all when accept is null), else the picked ones;
      /// null when the user picks none or cancels the pick.
      /// </summary>
      public static IList<Element> GetSelectedOrPicked(UIDocument uiDocument, string prompt, Func<Element, bool> accept = null)
      {
         Document document = uiDocument.Document;
         List<Element> selected = uiDocument.Selection.GetElementIds().Select(document.GetElement)
            .Where(e => e != null && (accept == null || accept(e))).ToList();
         if (selected.Count > 0)
            return selected;
         try
         {
            List<Element> picked = uiDocument.Selection.PickObjects(ObjectType.Element, accept == null ? null : new Filter(accept), prompt)
               .Select(document.GetElement).ToList();
            return picked.Count > 0 ? picked : null;
         }
         catch (Autodesk.Revit.Exceptions.OperationCanceledException)
         {
            return null;
         }
      }

      private class Filter : ISelectionFilter
      {
         private readonly Func<Element, bool> accept;
         public Filter(Func<Element, bool> accept) { this.accept = accept; }
         public bool AllowElement(Element element) => accept(element);
         public bool AllowReference(Reference reference, XYZ position) => false;
      }
   }
}
