using System.Collections.Generic;
using System.Linq;
using Ac.Mui;
using Autodesk.Revit.DB;
using FenvoVan.ElementUtils;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.UI;
using FenvoVan.Licensing;
using FenvoVan.Revit.InsertElements.Core;

namespace FenvoVan.Revit.InsertElements.Commands
{
   /// <summary>
   /// Copies each host's parameters into the grouped elements placed on it.
   /// </summary>
   [Transaction(TransactionMode.Manual)]
   public class cUpdateAllVirtualGroups : ProtectedCommand
   {
      public cUpdateAllVirtualGroups() : base(Licenses.CheckForInsertElementsLicense) { }

      /// <summary>
      /// Copies into every grouped element the parameters of the host its HostID names (the
      /// element's parameters of the Data group are filled), regenerating once at the end.
      /// </summary>
      public override Result Run(UIDocument uiDocument)
      {
         string commandName = Localization.GetString("menuItemUpdateAllVirtualGroups");
         Document document = uiDocument.Document;
         List<Element> grouped = new FilteredElementCollector(document).WhereElementIsNotElementType()
            .Where(e => VirtualGroups.GetGroupId(e).Length > 0).ToList();
         int updated = 0;
         using (Transaction transaction = new Transaction(document, commandName))
         {
            transaction.Start();
            foreach (Element element in grouped)
            {
               Element host = VirtualGroups.GetHost(element);
               if (host == null)
                  continue;
               ParameterCopier.CopyParametersFromConnectsToInsertedElement(host, element, GroupTypeId.Data, true, false);
               updated++;
            }
            DocumentRefreshUtils.RegenerateDocument(document);
            transaction.Commit();
         }
         TaskDialog.Show(commandName, string.Format(Localization.GetString("messageVirtualGroupsUpdated",
            "{0} element(s) updated from their hosts, {1} grouped element(s) without a host skipped."), updated, grouped.Count - updated));
         return Result.Succeeded;
      }
   }
}
