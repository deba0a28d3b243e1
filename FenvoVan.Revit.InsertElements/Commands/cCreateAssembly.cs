/*
 * Builds a single Revit assembly from the selected or picked elements inside one transaction.
 * Elements already in an assembly, or without a category, are left out first, and the closing
 * message reports how many went in and how many were left out.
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
   /// Makes one assembly of the elements.
   /// </summary>
   [Transaction(TransactionMode.Manual)]
   public class cCreateAssembly : ProtectedCommand
   {
      public cCreateAssembly() : base(Licenses.CheckForInsertElementsLicense) { }

      /// <summary>
      /// Makes one assembly of the elements, named by the first one's category; elements already
      /// in an assembly are left out and counted.
      /// </summary>
      public override Result Run(UIDocument uiDocument)
      {
         string commandName = Localization.GetString("menuItemCreateAssembly");
         IList<Element> elements = SelectionUtils.GetSelectedOrPicked(uiDocument, Localization.GetString("promptPickAssemblyElements", "Pick the elements of the assembly"));
         if (elements == null)
            return Result.Cancelled;
         // Example: five elements picked, two of them already in assemblies, leaves three free
         // ones and a message of three made, two left out.
         List<Element> free = elements.Where(e => e.AssemblyInstanceId == ElementId.InvalidElementId && e.Category != null).ToList();
         if (free.Count == 0)
         {
            TaskDialog.Show(commandName, Localization.GetString("messageNoElementsForAssembly", "All the elements are in an assembly already, or have no category."));
            return Result.Failed;
         }
         using (Transaction transaction = new Transaction(uiDocument.Document, commandName))
         {
            transaction.Start();
            // The assembly's naming category comes from the first free element, in the order the
            // selection returned them. It can't be null here, because the filter above keeps only
            // elements with a category.
            AssemblyInstance.Create(uiDocument.Document, free.Select(e => e.Id).ToList(), free[0].Category.Id);
            transaction.Commit();
         }
         TaskDialog.Show(commandName, string.Format(Localization.GetString("messageAssemblyCreated",
            "An assembly of {0} element(s) was made; {1} element(s) left out."), free.Count, elements.Count - free.Count));
         return Result.Succeeded;
      }
   }
}
