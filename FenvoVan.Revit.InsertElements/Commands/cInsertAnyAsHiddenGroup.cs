/*
 * Lets the user pick elements, gives each of them one newly made virtual group id inside a single
 * transaction, and then reports how many took the id. The work runs through ProtectedCommand, so
 * Run is only reached after the insert-elements licence check.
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
   /// Joins the picked elements into one new virtual group.
   /// </summary>
   [Transaction(TransactionMode.Manual)]
   public class cInsertAnyAsHiddenGroup : ProtectedCommand
   {
      public cInsertAnyAsHiddenGroup() : base(Licenses.CheckForInsertElementsLicense) { }

      /// <summary>
      /// The picked elements all get one new group id; those without the group parameter are
      /// skipped and counted.
      /// </summary>
      public override Result Run(UIDocument uiDocument)
      {
         string commandName = Localization.GetString("menuItemInsertAnyAsHiddenGroup");
         IList<Element> elements = SelectionUtils.PickElements(uiDocument, Localization.GetString("promptPickGroupElements", "Pick the elements of the new group"));
         // A null pick list ends the command as Cancelled, before any transaction starts.
         if (elements == null)
            return Result.Cancelled;

         // One id is made up front, so every picked element gets the same group.
         string groupId = VirtualGroups.NewGroupId();
         int grouped;
         using (Transaction transaction = new Transaction(uiDocument.Document, commandName))
         {
            transaction.Start();
            // Count calls SetGroupId on each element and tallies only the true results; for
            // example, with 5 picked and 3 true, 3 are grouped and 2 skipped.
            grouped = elements.Count(e => VirtualGroups.SetGroupId(e, groupId));
            transaction.Commit();
         }
         TaskDialog.Show(commandName, string.Format(Localization.GetString("messageElementsGrouped",
            "{0} element(s) grouped, {1} element(s) without the group parameter skipped."), grouped, elements.Count - grouped));
         return Result.Succeeded;
      }
   }
}
