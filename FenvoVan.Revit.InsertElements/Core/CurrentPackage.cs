using System.IO;
using Ac.Products;

namespace FenvoVan.Revit.InsertElements.Core
{
   /// <summary>
   /// The package this add-in was installed with, from the description beside its assembly.
   /// </summary>
   public static class CurrentPackage
   {
      private static Package package;

      /// <summary>Read from the description once it is there; null while it is missing.</summary>
      public static Package Package => package ?? (package = Package.FromFolder(Path.GetDirectoryName(typeof(CurrentPackage).Assembly.Location)));
   }
}
