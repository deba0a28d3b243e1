/*
 * Copies a whole virtual group onto a wall. The user picks one element of the group, then the
 * wall, then the insertion point, and a cancel at any step ends the command with no change. Inside
 * one transaction every element sharing the group id is copied by the same vector, and the copies
 * get a fresh group id and the wall as host.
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
   /// Copies a virtual group onto a wall at a picked point.
   /// </summary>
   [Transaction(TransactionMode.Manual)]
   public class cInsertVirtualGroupOnWall : ProtectedCommand
   {
      public cInsertVirtualGroupOnWall() : base(Licenses.CheckForInsertElementsLicense) { }

      /// <summary>
      /// Copies the group of the picked element by the vector from that element's location point
      /// to the picked point; the copies form a new group hosted by the picked wall.
      /// </summary>
      public override Result Run(UIDocument uiDocument)
      {
         string commandName = Localization.GetString("menuInsertVirtualGroupOnWall");
         Document document = uiDocument.Document;
         Element picked = SelectionUtils.PickElement(uiDocument, Localization.GetString("promptPickGroupElement", "Pick an element of a virtual group"));
         if (picked == null)
            return Result.Cancelled;
         string groupId = VirtualGroups.GetGroupId(picked);
         // An empty group id means the element is in no virtual group. The location point is
         // needed as the origin of the copy vector.
         if (groupId.Length == 0 || !(picked.Location is LocationPoint origin))
         {
            TaskDialog.Show(commandName, Localization.GetString("messageNotInVirtualGroupOrNoPoint", "The element is in no virtual group, or has no location point."));
            return Result.Failed;
         }
         Element wall = SelectionUtils.PickElement(uiDocument, Localization.GetString("promptPickWall", "Pick the wall"), e => e is Wall);
         if (wall == null)
            return Result.Cancelled;
         XYZ point = SelectionUtils.PickPoint(uiDocument, Localization.GetString("promptPickInsertionPoint", "Pick the insertion point"));
         if (point == null)
            return Result.Cancelled;

         List<ElementId> groupIds = VirtualGroups.GetGroupElements(document, groupId).Select(e => e.Id).ToList();
         string newGroupId = VirtualGroups.NewGroupId();
         int skipped = 0;
         ICollection<ElementId> copies;
         using (Transaction transaction = new Transaction(document, commandName))
         {
            transaction.Start();
            // Example: an origin of (10, 0, 0) and a picked point of (15, 5, 0) move every copy by
            // (5, 5, 0), which keeps the group's layout around the picked point.
            copies = ElementTransformUtils.CopyElements(document, groupIds, point - origin.Point);
            foreach (Element copy in copies.Select(document.GetElement))
            {
               // The group id result is stored first so that the host id is still written when it
               // fails. Each copy counts as skipped once, whichever setter failed.
               bool grouped = VirtualGroups.SetGroupId(copy, newGroupId);
               if (!VirtualGroups.SetHostId(copy, wall.Id) || !grouped)
                  skipped++;
            }
            transaction.Commit();
         }
         TaskDialog.Show(commandName, string.Format(Localization.GetString("messageVirtualGroupCopied",
            "{0} element(s) copied onto the wall, {1} of them without the group or host parameter."), copies.Count, skipped));
         return Result.Succeeded;
      }
   }
}
