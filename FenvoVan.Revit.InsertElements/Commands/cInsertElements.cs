/*
 * Sizes and places heating elements space by space. The candidate mechanical equipment types are
 * read once, and the spaces come from the selection or a pick. One transaction then places one
 * instance per space that has both a load and a location point, using the type chosen by Choose,
 * and ties it to the space through its host id. Skipped spaces are named in the closing message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ac.Mui;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Mechanical;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.UI;
using FenvoVan.Licensing;
using FenvoVan.Revit.Extentions.Calculate.Heating;
using FenvoVan.Revit.Extentions.VB;
using FenvoVan.Revit.InsertElements.Core;

namespace FenvoVan.Revit.InsertElements.Commands
{
   /// <summary>
   /// Inserts heating elements into spaces by their heating load.
   /// </summary>
   [Transaction(TransactionMode.Manual)]
   public class cInsertElements : ProtectedCommand
   {
      public cInsertElements() : base(Licenses.CheckForInsertElementsLicense) { }

      /// <summary>
      /// Places in each space with a heating load the candidate type of least power that covers
      /// the load (on a tie the shorter one), else the most powerful one, at the space's location
      /// point; the space's id goes into the instance's HostID. Spaces without a load are
      /// reported, not guessed at.
      /// </summary>
      public override Result Run(UIDocument uiDocument)
      {
         string commandName = Localization.GetString("menuItemInsertElements");
         Document document = uiDocument.Document;
         // Candidates are read before any pick, so a document without a powered type fails without
         // first asking the user for spaces.
         List<RadiatorSymbolInfo> candidates = GetCandidates(document);
         if (candidates.Count == 0)
         {
            TaskDialog.Show(commandName, string.Format(Localization.GetString("messageNoHeatingElementTypes",
               "No loaded mechanical equipment type has a {0} above zero."), GlobalConstantsIE.ElementTypePowerParameterName));
            return Result.Failed;
         }
         IList<Element> spaces = SelectionUtils.GetSelectedOrPicked(uiDocument, Localization.GetString("promptPickSpaces", "Pick the spaces"), e => e is Space);
         if (spaces == null)
            return Result.Cancelled;

         List<string> skipped = new List<string>();
         int placed = 0;
         using (Transaction transaction = new Transaction(document, commandName))
         {
            transaction.Start();
            foreach (Space space in spaces)
            {
               // A missing load parameter counts as zero. Such a space is skipped and listed by
               // number and name, just like one with no load.
               double load = space.LookupParameter(GlobalConstantsIE.RoomPowerParameterName)?.AsDouble() ?? 0;
               if (load <= 0 || !(space.Location is LocationPoint location))
               {
                  skipped.Add((space.Number + " " + space.Name).Trim());
                  continue;
               }
               RadiatorSymbolInfo chosen = Choose(candidates, load);
               // Revit places instances only of an active type, so an unused type is activated
               // first, inside the transaction.
               if (!chosen.symbol.IsActive)
                  chosen.symbol.Activate();
               FamilyInstance instance = document.Create.NewFamilyInstance(location.Point, chosen.symbol, StructuralType.NonStructural);
               VirtualGroups.SetHostId(instance, space.Id);
               placed++;
            }
            transaction.Commit();
         }
         string message = string.Format(Localization.GetString("messageHeatingElementsPlaced", "{0} heating element(s) placed."), placed);
         if (skipped.Count > 0)
            message += Environment.NewLine + Localization.GetString("messageSpacesWithoutLoadSkipped", "Spaces without a heating load skipped:") + " " + string.Join(", ", skipped);
         TaskDialog.Show(commandName, message);
         return Result.Succeeded;
      }

      /// <summary>Every loaded mechanical equipment type whose Power is above zero.</summary>
      private static List<RadiatorSymbolInfo> GetCandidates(Document document)
      {
         return new FilteredElementCollector(document).OfClass(typeof(FamilySymbol)).OfCategory(BuiltInCategory.OST_MechanicalEquipment)
            .Cast<FamilySymbol>()
            .Select(s => new RadiatorSymbolInfo(s, s.LookupParameter(GlobalConstantsIE.ElementTypePowerParameterName)?.AsDouble() ?? 0, s.LookupParameter("Length")?.AsDouble() ?? 0))
            .Where(c => c.Power > 0).ToList();
      }

      private static RadiatorSymbolInfo Choose(List<RadiatorSymbolInfo> candidates, double load)
      {
         // Example: for a load of 1200 with types of 800, 1500 at length 1.2, 1500 at length 1.0
         // and 2000, the 1500 of length 1.0 is picked. For a load of 3000 no type covers it, so
         // the 2000 is the fallback.
         RadiatorSymbolInfo covering = candidates.Where(c => c.Power >= load).OrderBy(c => c.Power).ThenBy(c => c.Length).FirstOrDefault();
         // First can't fail here, because Run returns before this point when there are no
         // candidates.
         return covering ?? candidates.OrderByDescending(c => c.Power).ThenBy(c => c.Length).First();
      }
   }
}
