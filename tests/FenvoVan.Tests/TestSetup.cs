using System;
using System.IO;
using System.Xml.Linq;
using Xunit;

// The tests share static state (the stand-in's dialog log, the add-in's settings and its package
// description), so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FenvoVan.Tests
{
   /// <summary>
   /// Edits the package description beside the add-in for one test and puts it back afterwards.
   /// </summary>
   public sealed class PackageDescription : IDisposable
   {
      public static readonly string Folder = AppDomain.CurrentDomain.BaseDirectory;
      public static readonly string Path = System.IO.Path.Combine(Folder, "Package.xml");
      private readonly string original = File.ReadAllText(Path);

      /// <summary>Points UpdateFeedUrl at a copy of the stand-in feed that offers the given version.</summary>
      public void UseFeedOffering(string version)
      {
         XDocument feed = XDocument.Load(System.IO.Path.Combine(Folder, "UpdateFeed.xml"));
         feed.Root.Element("App").SetAttributeValue("Version", version);
         string copy = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid() + ".xml");
         feed.Save(copy);
         XDocument package = XDocument.Load(Path);
         foreach (XElement parameter in package.Descendants("Parameter"))
            if ((string)parameter.Attribute("Key") == "UpdateFeedUrl")
               parameter.SetAttributeValue("Value", copy);
         package.Save(Path);
      }

      public void Remove() { File.Delete(Path); }

      public void Dispose() { File.WriteAllText(Path, original); }
   }
}
