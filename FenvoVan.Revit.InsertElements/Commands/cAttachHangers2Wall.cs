/*
 * Gives each picked hanger the nearest wall as its host. Walls with a location line are gathered
 * first, and the hangers come from the current selection or a pick. Inside one transaction, each
 * hanger whose location is a point and whose Distance To parameter holds a number gets the wall's
 * id and the plan distance. The command runs through ProtectedCommand, so only after the smart
 * hangers licence check.
 */
using System.Collections.Generic;
using System.Linq;
using Ac.Mui;
using Autodesk.Revit.DB;
using FenvoVan.Revit.Extentions.VB;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.UI;
using FenvoVan.Licensing;
using FenvoVan.Revit.InsertElements.Core;

namespace FenvoVan.Revit.InsertElements.Commands
{
   /// <summary>
   /// Attaches each hanger to its nearest wall.
   /// </summary>
   [Transaction(TransactionMode.Manual)]
   public class cAttachHangers2Wall : ProtectedCommand
   {
      public cAttachHangers2Wall() : base(Licenses.CheckForSmartHangersLicense) { }

      /// <summary>
      /// The nearest wall, by the distance in plan from the hanger's location point to the wall's
      /// location line, becomes each hanger's host: its id goes into HostID and the distance into
      /// Distance To.
      /// </summary>
      public override Result Run(UIDocument uiDocument)
      {
         string commandName = Localization.GetString("menuItemAttachHangers2Wall");
         Document document = uiDocument.Document;
         // Walls without a location line are left out, because DistanceInPlan can't measure them.
         // An empty list ends the command before any pick, which also means First below always
         // finds a wall.
         List<Wall> walls = new FilteredElementCollector(document).OfClass(typeof(Wall)).Cast<Wall>().Where(w => w.Location is LocationCurve).ToList();
         if (walls.Count == 0)
         {
            TaskDialog.Show(commandName, Localization.GetString("messageNoWalls", "The document has no walls to attach the hangers to."));
            return Result.Failed;
         }
         IList<Element> hangers = SelectionUtils.GetSelectedOrPicked(uiDocument, Localization.GetString("promptPickHangers", "Pick the hangers"), e => e is FamilyInstance);
         if (hangers == null)
            return Result.Cancelled;

         int attached = 0;
         using (Transaction transaction = new Transaction(document, commandName))
         {
            transaction.Start();
            foreach (Element hanger in hangers)
            {
               Parameter distanceTo = hanger.LookupParameter(GlobalConstantsIE.DistanceTo_ParameterName);
               if (!(hanger.Location is LocationPoint location) || distanceTo == null || distanceTo.StorageType != StorageType.Double)
                  continue;
               XYZ point = InPlan(location.Point);
               Wall nearest = walls.OrderBy(w => DistanceInPlan(w, point)).First();
               // The distance is written only when the host id was set. A hanger that fails either
               // step is counted among the skipped ones in the closing message.
               if (VirtualGroups.SetHostId(hanger, nearest.Id) && distanceTo.Set(DistanceInPlan(nearest, point)))
                  attached++;
            }
            transaction.Commit();
         }
         TaskDialog.Show(commandName, string.Format(Localization.GetString("messageHangersAttached",
            "{0} hanger(s) attached, {1} without a location point or the host parameters skipped."), attached, hangers.Count - attached));
         return Result.Succeeded;
      }

      private static XYZ InPlan(XYZ point) => new XYZ(point.X, point.Y, 0);

      private static double DistanceInPlan(Wall wall, XYZ point)
      {
         Curve curve = ((LocationCurve)wall.Location).Curve;
         // Both ends are dropped to zero height, so the result is the plan distance to the bound
         // segment between them. A curved wall is therefore measured by the straight line between
         // its ends.
         return Line.CreateBound(InPlan(curve.GetEndPoint(0)), InPlan(curve.GetEndPoint(1))).Distance(point);
      }
   }
}
