/*
 * A command that lets the user pick one element and selects every element that shares its virtual
 * group id. A cancelled pick gives Cancelled. An element with an empty group id gets a message and
 * gives Failed. Otherwise the group's elements replace the current selection.
 */
using System.Collections.Generic;
using System.Linq;
using Ac.Mui;
using Autodesk.Revit.DB;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.UI;
using FenvoVan.Licensing;
using FenvoVan.Revit.InsertElements.Core;

namespace FenvoVan.Revit.InsertElements.Commands
{
   /// <summary>
   /// Selects every element of the picked element's virtual group.
   /// </summary>
   [Transaction(TransactionMode.Manual)]
   public class cSelectHiddenGroupElSameGroup : ProtectedCommand
   {
      public cSelectHiddenGroupElSameGroup() : base(Licenses.CheckForInsertElementsLicense) { }

      /// <summary>
      /// Selects every element in the group of the picked element.
      /// </summary>
      public override Result Run(UIDocument uiDocument)
      {
         Element picked = SelectionUtils.PickElement(uiDocument, Localization.GetString("promptPickGroupElement", "Pick an element of a virtual group"));
         if (picked == null)
            return Result.Cancelled;
         string groupId = VirtualGroups.GetGroupId(picked);
         // An empty id means the element is in no group. Without this check, GetGroupElements("")
         // would match every element of the document that is outside any group.
         if (groupId.Length == 0)
         {
            TaskDialog.Show(Localization.GetString("menuItemSelectHiddenGroupElSameGroup"), Localization.GetString("messageNotInVirtualGroup", "The element is in no virtual group."));
            return Result.Failed;
         }
         // SetElementIds replaces the selection rather than adding to it, and the picked element
         // is part of the list it gets.
         uiDocument.Selection.SetElementIds(VirtualGroups.GetGroupElements(uiDocument.Document, groupId).Select(e => e.Id).ToList());
         return Result.Succeeded;
      }
   }
}
