using System;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using FenvoVan.Licensing;

namespace FenvoVan.Revit.InsertElements.Commands
{
   /// <summary>
   /// A menu command whose work runs only behind its tool's licence check: Execute hands both to
   /// Licenses.LaunchProtectedTool, which tells the user when the check refuses.
   /// </summary>
   public abstract class ProtectedCommand : IExternalCommand
   {
      private readonly Action checkLicense;

      protected ProtectedCommand(Action checkLicense)
      {
         this.checkLicense = checkLicense;
      }

      /// <summary>Failed when the licence check refuses or the work throws.</summary>
      public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
      {
         Result result = Result.Failed;
         Licenses.LaunchProtectedTool(() =>
         {
            checkLicense();
            result = Run(commandData.Application.ActiveUIDocument);
         });
         return result;
      }

      /// <summary>The command's work on the active document.</summary>
      public abstract Result Run(UIDocument uiDocument);
   }
}
