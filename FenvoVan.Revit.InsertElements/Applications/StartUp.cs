/*
 * Revit entry point for the add-in: on startup it resets culture, runs the package and software
 * check, picks the UI language and builds the ribbon through CreateMenu, while shutdown does
 * nothing.
 */
using Autodesk.Revit.UI;
using Autodesk.Revit.Attributes;
using FenvoVan.Revit.InsertElements.Menu;
using FenvoVan.Utilities.AppDomainUtils;
using FenvoVan.Revit.Extentions.Software;
using Ac.Mui;
using Ac.Mui.Utils;

namespace FenvoVan.Revit.InsertElements.Applications
{
   [Transaction(TransactionMode.Manual)]
   [Regeneration(RegenerationOption.Manual)]
   public class StartUp : IExternalApplication
   {
      public Result OnStartup(UIControlledApplication application)
      {
         //Securing linguistic settings for loading UserInterfaceStrings 
         Culture.ResetCurrentCultureToOriginal();

         // check that all necessary information are supplied before we continue
         if (!CheckCurrentPackageAndSoftware.Check())
            return Result.Failed;

         //Set desired language culture
         Localization.Language = ConfigAppDomain.GetDesiredLanguage("en");

         // Must be set before CreateMenu.Create, which runs the update check and may add an update
         // item only while this flag is true.
         CreateMenu.InitializedFromRevitStartUp = true;

         CreateMenu.Create(application);

         return Result.Succeeded;
      }


      public Result OnShutdown(UIControlledApplication application)
      {
         return Result.Succeeded;
      }
   }
}
