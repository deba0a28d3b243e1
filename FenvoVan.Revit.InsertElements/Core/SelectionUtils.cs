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
         List<Element> selected = uiDocument.Selection.GetElementIds().Select(uiDocument.Document.GetElement)
            .Where(e => e != null && (accept == null || accept(e))).ToList();
         return selected.Count > 0 ? selected : PickElements(uiDocument, prompt, accept);
      }

      /// <summary>The elements the user picks (of those accept takes); null when none are picked or the pick is cancelled.</summary>
      public static IList<Element> PickElements(UIDocument uiDocument, string prompt, Func<Element, bool> accept = null)
      {
         Document document = uiDocument.Document;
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

      /// <summary>The element the user picks (of those accept takes), or null when the pick is cancelled.</summary>
      public static Element PickElement(UIDocument uiDocument, string prompt, Func<Element, bool> accept = null)
      {
         try
         {
            return uiDocument.Document.GetElement(uiDocument.Selection.PickObject(ObjectType.Element, accept == null ? null : new Filter(accept), prompt));
         }
         catch (Autodesk.Revit.Exceptions.OperationCanceledException)
         {
            return null;
         }
      }

      /// <summary>The point the user picks, or null when the pick is cancelled.</summary>
      public static XYZ PickPoint(UIDocument uiDocument, string prompt)
      {
         try
         {
            return uiDocument.Selection.PickPoint(prompt);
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
