/*
 * Edits the virtual group of a picked element. A dialog shows the group's size with two command
 * links and Cancel. The chosen action then clears the group id of the picked element alone, or of
 * every element in its group, inside one transaction.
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
   /// Takes an element out of its virtual group, or dissolves the group.
   /// </summary>
   [Transaction(TransactionMode.Manual)]
   public class cManageHiddenGroup : ProtectedCommand
   {
      public cManageHiddenGroup() : base(Licenses.CheckForInsertElementsLicense) { }

      /// <summary>
      /// Shows the size of the picked element's group and, as the user chooses, takes the element
      /// out of the group or dissolves the whole group.
      /// </summary>
      public override Result Run(UIDocument uiDocument)
      {
         string commandName = Localization.GetString("menuItemManageHiddenGroup");
         Element picked = SelectionUtils.PickElement(uiDocument, Localization.GetString("promptPickGroupElement", "Pick an element of a virtual group"));
         if (picked == null)
            return Result.Cancelled;
         string groupId = VirtualGroups.GetGroupId(picked);
         // An empty group id means the element is in no group, so there is nothing to edit.
         if (groupId.Length == 0)
         {
            TaskDialog.Show(commandName, Localization.GetString("messageNotInVirtualGroup", "The element is in no virtual group."));
            return Result.Failed;
         }

         // The group is read once, before the dialog, so the count shown and the elements cleared
         // by the dissolve choice are the same list.
         List<Element> group = VirtualGroups.GetGroupElements(uiDocument.Document, groupId);
         TaskDialog dialog = new TaskDialog(commandName);
         dialog.MainInstruction = string.Format(Localization.GetString("messageVirtualGroupSize", "The virtual group has {0} element(s)."), group.Count);
         dialog.AddCommandLink(TaskDialogCommandLinkId.CommandLink1, Localization.GetString("labelRemoveFromVirtualGroup", "Take this element out of the group"));
         dialog.AddCommandLink(TaskDialogCommandLinkId.CommandLink2, Localization.GetString("labelDissolveVirtualGroup", "Dissolve the whole group"));
         dialog.CommonButtons = TaskDialogCommonButtons.Cancel;
         TaskDialogResult choice = dialog.Show();
         // Cancel, or closing the dialog, gives some other result, which ends the command before
         // any transaction starts.
         if (choice != TaskDialogResult.CommandLink1 && choice != TaskDialogResult.CommandLink2)
            return Result.Cancelled;

         using (Transaction transaction = new Transaction(uiDocument.Document, commandName))
         {
            transaction.Start();
            foreach (Element element in choice == TaskDialogResult.CommandLink1 ? new List<Element> { picked } : group)
               VirtualGroups.SetGroupId(element, "");
            transaction.Commit();
         }
         return Result.Succeeded;
      }
   }
}
