using System;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Xml;
using Ac.Products;

namespace FenvoVan.Revit.Extentions.AppVerCheckUtils
{
   /// <summary>
   /// Asks the update feed whether a newer build of an app is out. The feed's address is the
   /// UpdateFeedUrl parameter of the app's component in the package description beside the
   /// calling add-in. The feed lists each app as
   /// &lt;App ShortName="…" PackageId="…" Version="major.minor.build" Link="…" /&gt;.
   /// </summary>
   public static class VersionCheck
   {
      /// <summary>
      /// True, with the feed's download link in link, only when the feed lists a newer build of
      /// the app appShortName in package packageId than the one given; false when it lists none
      /// or can't be read.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public static bool IsUpdateRequiredForCurrentBuild(string appShortName, ref string link, string packageId, int versionMinor, int versionMajor, int versionBuild)
      {
         try
         {
            Package package = Package.FromFolder(Path.GetDirectoryName(Assembly.GetCallingAssembly().Location));
            Component component = package?.Components.Find(c => c.Parameters.Exists(p => p.Key == "AppShortName" && p.Value == appShortName));
            if (component == null)
               return false;

            XmlDocument feed = new XmlDocument();
            feed.Load(component.Parameters.GetValue("UpdateFeedUrl"));
            Version current = new Version(versionMajor, versionMinor, versionBuild);
            foreach (XmlElement app in feed.GetElementsByTagName("App"))
            {
               if (app.GetAttribute("ShortName") == appShortName && app.GetAttribute("PackageId") == packageId
                  && Version.TryParse(app.GetAttribute("Version"), out Version offered) && offered > current)
               {
                  link = app.GetAttribute("Link");
                  return true;
               }
            }
         }
         catch (Exception)
         {
            // An unreadable description or feed means no update is known.
         }
         return false;
      }

      /// <summary>The text of the update entry: the package's name when it holds more than one component.</summary>
      public static string GetUpdateFunctionName(int componentCount, string packageDisplayName)
      {
         return componentCount > 1 ? "Update " + packageDisplayName : "Update";
      }
   }
}
