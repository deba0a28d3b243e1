/*
 * Records the types the IFC replacements use, taken from one pipe and one duct the user picks.
 * Their type, system type and reference level ids are stored as integer values in an
 * IfcReplacementTypes and saved. Nothing is saved unless both picks succeed.
 */
using Ac.Mui;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Mechanical;
using Autodesk.Revit.DB.Plumbing;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.UI;
using FenvoVan.Licensing;
using FenvoVan.Revit.InsertElements.Core;

namespace FenvoVan.Revit.InsertElements.Commands
{
   /// <summary>
   /// Saves the pipe and duct types that the IFC replacements use.
   /// </summary>
   [Transaction(TransactionMode.Manual)]
   public class cReplaceIfcConfiguration : ProtectedCommand
   {
      public cReplaceIfcConfiguration() : base(Licenses.CheckForInsertElementsLicense) { }

      /// <summary>
      /// The user picks a pipe and then a duct; their types, system types and levels are saved as
      /// the types the replacements use.
      /// </summary>
      public override Result Run(UIDocument uiDocument)
      {
         string commandName = Localization.GetString("menuItemReplaceIfcConfiguration");
         // The filter limits the pick to pipes, and the cast turns any other result into null,
         // which is treated as a cancel.
         Pipe pipe = SelectionUtils.PickElement(uiDocument, Localization.GetString("promptPickPipe", "Pick a pipe of the type to use"), e => e is Pipe) as Pipe;
         if (pipe == null)
            return Result.Cancelled;
         Duct duct = SelectionUtils.PickElement(uiDocument, Localization.GetString("promptPickDuct", "Pick a duct of the type to use"), e => e is Duct) as Duct;
         if (duct == null)
            return Result.Cancelled;

         // Save runs only after both picks, so cancelling the duct pick leaves any previously
         // saved configuration as it was.
         new IfcReplacementTypes
         {
            // A pipe or duct without a reference level stores the value of the invalid element id
            // in place of a level.
            PipeTypeId = pipe.GetTypeId().Value,
            PipingSystemTypeId = pipe.get_Parameter(BuiltInParameter.RBS_PIPING_SYSTEM_TYPE_PARAM).AsElementId().Value,
            PipeLevelId = pipe.ReferenceLevel?.Id.Value ?? ElementId.InvalidElementId.Value,
            DuctTypeId = duct.GetTypeId().Value,
            DuctSystemTypeId = duct.get_Parameter(BuiltInParameter.RBS_DUCT_SYSTEM_TYPE_PARAM).AsElementId().Value,
            DuctLevelId = duct.ReferenceLevel?.Id.Value ?? ElementId.InvalidElementId.Value,
         }.Save();
         TaskDialog.Show(commandName, Localization.GetString("messageReplaceIfcConfigurationSaved", "The pipe and duct types for the replacements are saved."));
         return Result.Succeeded;
      }
   }
}
