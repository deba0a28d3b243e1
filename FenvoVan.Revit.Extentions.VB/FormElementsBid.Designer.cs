using Autodesk.Revit.UI;

namespace FenvoVan.Revit.Extentions.VB
{
   internal class FormElementsBid
   {
      public FormElementsBid()
      {
      }

      internal enum ExitCodes
      {
         None = 0,
         AdjustView,
         PickElement,
         Configuration,
         AnalyseAreas,
         ChooseCategory,
         Changed,
         AnalyseQuantities,
         ConfigureGrouping,
         InsertComponents,
         RoomNumbering,
         SpaceNumbering,
         SetAreaName,
         SetAreaNumber,
         BackToEnergy,
         CalculateThermalLossParameters,
         Loading,
         ReplaceWindowWithWindow,
         ReplaceCurtWallWithWindow,
         ReplaceDoorWithDoor,
         ModifyWindowAssembly,
         ModifyDoorAssembly,
         AddWindowToCurtainWall,
         ResizeAssemblyByWindow,
         ResizeWindowByAssembly,
         DataInit,
         ExplodeWall,
      }

      private enum ModificationModes
      {
         None = 0,
         ChangeValues,
         ChangeMaterial,
         ChangeFamilyType,
         ChangeEnergyGroup,
      }

      public enum WorkMode
      {
         Normal = 0,
         FromAnalyseEnergy,
         ModifyEnergy,
      }
   }
}
