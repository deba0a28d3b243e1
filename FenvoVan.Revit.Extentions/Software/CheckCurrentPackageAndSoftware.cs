using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using Ac.Products;
using Autodesk.Revit.UI;

namespace FenvoVan.Revit.Extentions.Software
{
   /// <summary>
   /// Checks that the add-in that calls is installed with its package description, before it
   /// builds any menu.
   /// </summary>
   public static class CheckCurrentPackageAndSoftware
   {
      /// <summary>
      /// True when the package description stands beside the calling assembly and holds a
      /// component of that assembly's name; otherwise the user is told why, and false comes back.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public static bool Check()
      {
         Assembly addIn = Assembly.GetCallingAssembly();
         string folder = Path.GetDirectoryName(addIn.Location);
         string component = addIn.GetName().Name;
         Package package;
         try
         {
            package = Package.FromFolder(folder);
         }
         catch (System.InvalidOperationException ex)
         {
            TaskDialog.Show(component, "The package description " + Path.Combine(folder, Package.DescriptionFileName) + " can't be read: " + ex.Message);
            return false;
         }
         if (package == null)
         {
            TaskDialog.Show(component, "The package description " + Path.Combine(folder, Package.DescriptionFileName) + " is missing. Please reinstall the add-in.");
            return false;
         }
         if (package.FindComponent(component) == null)
         {
            TaskDialog.Show(component, "The package " + package.DisplayName + " does not hold the component " + component + ". Please reinstall the add-in.");
            return false;
         }
         return true;
      }
   }
}
