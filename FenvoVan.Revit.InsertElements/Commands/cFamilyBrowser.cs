using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.UI;
using FenvoVan.Licensing;
using FenvoVan.Revit.Extentions.Common.Controls;
using FenvoVan.Revit.InsertElements.Forms;

namespace FenvoVan.Revit.InsertElements.Commands
{
   /// <summary>
   /// Shows the loaded family types by category and places the chosen one.
   /// </summary>
   [Transaction(TransactionMode.Manual)]
   public class cFamilyBrowser : ProtectedCommand
   {
      public cFamilyBrowser() : base(Licenses.CheckForSmartBrowserLicense) { }

      /// <summary>
      /// Shows the document's loaded family types; the type the user chooses and inserts is placed.
      /// </summary>
      public override Result Run(UIDocument uiDocument)
      {
         using (FamilyBrowserForm form = new FamilyBrowserForm(BuildTree(uiDocument.Document)))
         {
            return Insert(uiDocument, form.ShowDialog() == DialogResult.OK ? form.ChosenTypeId : null);
         }
      }

      /// <summary>
      /// Places instances of the chosen type where the user clicks, until the user ends the
      /// placement; Cancelled with no change when no type was chosen.
      /// </summary>
      public Result Insert(UIDocument uiDocument, ElementId chosenTypeId)
      {
         if (!(uiDocument.Document.GetElement(chosenTypeId) is FamilySymbol symbol))
            return Result.Cancelled;
         try
         {
            uiDocument.PromptForFamilyInstancePlacement(symbol);
         }
         catch (Autodesk.Revit.Exceptions.OperationCanceledException)
         {
            // The user ends the placement with Escape.
         }
         return Result.Succeeded;
      }

      /// <summary>
      /// The tree of the loaded family types: category, family, type, each level sorted by name.
      /// A type node's Tag is a TreeNodeTagInfo with its ids and preview image.
      /// </summary>
      public static TreeNode[] BuildTree(Document document)
      {
         return new FilteredElementCollector(document).OfClass(typeof(FamilySymbol)).Cast<FamilySymbol>()
            .Where(s => s.Category != null && s.Family != null)
            .GroupBy(s => s.Category.Name).OrderBy(c => c.Key)
            .Select(category => new TreeNode(category.Key, category.GroupBy(s => s.Family.Name).OrderBy(f => f.Key)
               .Select(family => new TreeNode(family.Key, family.OrderBy(s => s.Name).Select(TypeNode).ToArray())).ToArray()))
            .ToArray();
      }

      private static TreeNode TypeNode(FamilySymbol symbol)
      {
         Bitmap preview = symbol.GetPreviewImage(new Size(96, 96));
         return new TreeNode(symbol.Name)
         {
            Tag = new TreeNodeTagInfo(symbol.Category.Id, symbol.Family.Id, symbol.Id, preview) { NoImage = preview == null }
         };
      }
   }
}
