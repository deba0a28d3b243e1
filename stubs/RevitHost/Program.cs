// Stand-in for Revit as the host program: it does Revit's part for an add-in. It reads the add-in
// manifest (.addin), loads the assembly it names, creates the application class, calls OnStartup
// and prints the ribbon that the add-in built. --dock prints the add-in's dockable menu, and
// --run <full class name> runs one command of the ribbon on an empty document.
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;
using Ac.AppApi.Controllers.Interfaces;
using Ac.AppApi.Models.Menu;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace RevitHost
{
   public static class Program
   {
      public static int Main(string[] args)
      {
         if (args.Length == 0)
         {
            Console.WriteLine("Usage: RevitHost <add-in manifest .addin> [--dock] [--run <full class name of a command>]");
            return 2;
         }
         string manifest = Path.GetFullPath(args[0]);
         bool dock = args.Contains("--dock");
         int run = Array.IndexOf(args, "--run");
         string commandClass = run >= 0 && run + 1 < args.Length ? args[run + 1] : null;

         XmlDocument addins = new XmlDocument();
         addins.Load(manifest);
         // Only the first AddIn of type Application is read. Revit loads every AddIn entry in a
         // manifest, Command entries included.
         XmlElement addin = addins.SelectSingleNode("/RevitAddIns/AddIn[@Type='Application']") as XmlElement;
         string assemblyPath = Path.Combine(Path.GetDirectoryName(manifest), addin["Assembly"].InnerText);
         Assembly assembly = Assembly.LoadFrom(assemblyPath);
         IExternalApplication application = (IExternalApplication)assembly.CreateInstance(addin["FullClassName"].InnerText);

         UIControlledApplication uiControlled = new UIControlledApplication();
         // OnShutdown is never called afterwards, although Revit calls it when it closes.
         Result startup = application.OnStartup(uiControlled);
         Console.WriteLine("OnStartup: " + startup);
         // Revit keeps running after a failed OnStartup. This host instead stops with exit code 1
         // and prints no ribbon.
         if (startup != Result.Succeeded)
            return 1;
         PrintRibbon(uiControlled);

         if (dock)
            PrintDockableMenu(assembly);

         if (commandClass != null)
            return RunCommand(uiControlled, commandClass) == Result.Succeeded ? 0 : 1;
         return 0;
      }

      private static void PrintRibbon(UIControlledApplication application)
      {
         foreach (string tab in application.TabNames)
         {
            Console.WriteLine("Tab: " + tab);
            foreach (RibbonPanel panel in application.GetRibbonPanels(tab))
            {
               Console.WriteLine("  Panel: " + panel.Name);
               foreach (RibbonItem item in panel.GetItems())
               {
                  Console.WriteLine("    Button: " + item.ItemText + " " + Describe(item.LargeImage));
                  Console.WriteLine("      help: " + item.GetContextualHelp()?.HelpPath);
                  if (item is PulldownButton pulldown)
                  {
                     foreach (PushButton button in pulldown.ItemsAndSeparators)
                        Console.WriteLine(button == null ? "      ----" : "      " + Entry(button.ItemText, button.ToolTip, button.LongDescription, button.ClassName));
                  }
               }
            }
         }
      }

      private static void PrintDockableMenu(Assembly assembly)
      {
         Type creatorType = assembly.GetTypes().First(t => typeof(IDocableMenuCreator).IsAssignableFrom(t) && !t.IsAbstract);
         IDocableMenuCreator creator = (IDocableMenuCreator)Activator.CreateInstance(creatorType);
         DocableMenu menu = creator.CreateDocableAplicationMenus(new UIApplication(new Document()));
         Console.WriteLine("Dockable menu:");
         foreach (DocableMenuGroup group in menu.MenuGroups)
         {
            Console.WriteLine("  Group: " + group.Definition.Text);
            foreach (DockableMenuItem item in group.MenuItems)
               Console.WriteLine("    " + Entry(item.Text, item.ToolTip, item.LongDescription, item.ClassName));
         }
      }

      /// <summary>Creates the command from its button's assembly path by its class name, as Revit does.</summary>
      private static Result RunCommand(UIControlledApplication application, string className)
      {
         PushButton button = application.TabNames.SelectMany(application.GetRibbonPanels).SelectMany(p => p.GetItems())
            .SelectMany(i => i is PulldownButton p ? p.GetItems() : new[] { i as PushButton })
            .FirstOrDefault(b => b != null && b.ClassName == className);
         if (button == null)
         {
            Console.WriteLine("No ribbon button runs " + className + ".");
            return Result.Failed;
         }
         IExternalCommand command = (IExternalCommand)Assembly.LoadFrom(button.AssemblyName).CreateInstance(className);
         string message = "";
         Console.WriteLine("Run: " + className);
         Result result = command.Execute(new ExternalCommandData(new UIApplication(new Document())), ref message, new ElementSet());
         Console.WriteLine("Result: " + result + (string.IsNullOrEmpty(message) ? "" : " (" + message + ")"));
         return result;
      }

      private static string Entry(string text, string toolTip, string longDescription, string className)
      {
         return text + " | " + toolTip + " | " + longDescription + " | " + className;
      }

      /// <summary>The image's size, and whether anything is drawn on it.</summary>
      private static string Describe(Bitmap image)
      {
         if (image == null)
            return "(no icon)";
         bool drawn = false;
         for (int x = 0; x < image.Width && !drawn; x++)
            for (int y = 0; y < image.Height && !drawn; y++)
               drawn = image.GetPixel(x, y).A != 0;
         return "(icon " + image.Width + "x" + image.Height + (drawn ? ", not blank" : ", blank") + ")";
      }
   }
}
