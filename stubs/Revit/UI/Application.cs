// Stand-in for Revit's API: the application, document and command objects Revit hands to an add-in.
using System.Collections;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Selection;

namespace Autodesk.Revit.UI
{
   public enum Result { Failed = -1, Succeeded = 0, Cancelled = 1 }

   public interface IExternalApplication
   {
      Result OnStartup(UIControlledApplication application);
      Result OnShutdown(UIControlledApplication application);
   }

   public interface IExternalCommand
   {
      Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements);
   }

   public class ExternalCommandData
   {
      /// <summary>Stand-in only: the host makes one for each command it runs.</summary>
      public ExternalCommandData(UIApplication application) { Application = application; }
      public UIApplication Application { get; }
   }

   public class UIApplication
   {
      /// <summary>Stand-in only: an application with one open document.</summary>
      public UIApplication(Document document) { ActiveUIDocument = new UIDocument(document); }
      public UIDocument ActiveUIDocument { get; }
   }

   public class UIDocument
   {
      public UIDocument(Document document) { Document = document; Selection = new Selection.Selection(document); }
      public Document Document { get; }
      public Selection.Selection Selection { get; }

      /// <summary>
      /// The user places instances of the type, one at each point queued in Selection.Picks, in
      /// a transaction of its own; Escape (no more queued points) ends it with
      /// OperationCanceledException, as in Revit.
      /// </summary>
      public void PromptForFamilyInstancePlacement(FamilySymbol symbol)
      {
         while (Autodesk.Revit.UI.Selection.Selection.Picks.Count > 0 && Autodesk.Revit.UI.Selection.Selection.Picks.Peek() is XYZ point)
         {
            Autodesk.Revit.UI.Selection.Selection.Picks.Dequeue();
            using (Transaction transaction = new Transaction(Document, "Place " + symbol.Name))
            {
               transaction.Start();
               symbol.Activate();
               Document.Create.NewFamilyInstance(point, symbol, DB.Structure.StructuralType.NonStructural);
               transaction.Commit();
            }
         }
         throw new Exceptions.OperationCanceledException("The user ended the placement.");
      }
   }

   /// <summary>The application as Revit hands it to OnStartup: it keeps the ribbon the add-in builds.</summary>
   public class UIControlledApplication
   {
      private readonly Dictionary<string, List<RibbonPanel>> tabs = new Dictionary<string, List<RibbonPanel>>();

      public ApplicationServices.ControlledApplication ControlledApplication { get; } = new ApplicationServices.ControlledApplication();

      /// <summary>Stand-in only: the tab names in the order they were made.</summary>
      public List<string> TabNames { get; } = new List<string>();

      public void CreateRibbonTab(string tabName)
      {
         if (tabs.ContainsKey(tabName))
            throw new System.ArgumentException("A tab named " + tabName + " already exists.");
         tabs[tabName] = new List<RibbonPanel>();
         TabNames.Add(tabName);
      }

      public RibbonPanel CreateRibbonPanel(string tabName, string panelName)
      {
         if (!tabs.ContainsKey(tabName))
            throw new System.ArgumentException("There is no tab named " + tabName + ".");
         RibbonPanel panel = new RibbonPanel(panelName);
         tabs[tabName].Add(panel);
         return panel;
      }

      public List<RibbonPanel> GetRibbonPanels(string tabName)
      {
         if (!tabs.ContainsKey(tabName))
            throw new System.ArgumentException("There is no tab named " + tabName + ".");
         return new List<RibbonPanel>(tabs[tabName]);
      }
   }
}

namespace Autodesk.Revit.ApplicationServices
{
   public class ControlledApplication
   {
      private Dictionary<string, string> libraryPaths = new Dictionary<string, string>();
      public IDictionary<string, string> GetLibraryPaths() => new Dictionary<string, string>(libraryPaths);
      public void SetLibraryPaths(IDictionary<string, string> paths) { libraryPaths = new Dictionary<string, string>(paths); }
   }
}

namespace Autodesk.Revit.DB
{
   public class ElementSet : IEnumerable<Element>
   {
      private readonly List<Element> items = new List<Element>();
      public IEnumerator<Element> GetEnumerator() => items.GetEnumerator();
      IEnumerator IEnumerable.GetEnumerator() => items.GetEnumerator();
   }
}
