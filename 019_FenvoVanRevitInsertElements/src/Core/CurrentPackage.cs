using System.IO;
using Ac.Products;

namespace FenvoVan.Revit.InsertElements.Core
{
   /// <summary>
   /// The package this add-in was installed with, from the description beside its assembly.
   /// </summary>
   public static class CurrentPackage
   {
      /// <summary>Read from the description on each call; null when the description is missing.</summary>
      public static Package Package => Package.FromFolder(Path.GetDirectoryName(typeof(CurrentPackage).Assembly.Location));
   }
}
