/*
 * Keeps the ids of the types that replace imported IFC pipes and ducts in an XML settings file,
 * and replaces imported elements by native pipes or ducts. Replace loads the saved ids and fails
 * when none are saved. It then takes the selected or picked non-native elements of the pipe or
 * duct category. In one transaction it creates, for each element, a native curve along the longest
 * side of its bounding box, sizes it from the two other sides and deletes the imported element.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ac.Mui;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Mechanical;
using Autodesk.Revit.DB.Plumbing;
using Autodesk.Revit.UI;
using FenvoVan.Utilities.AppDomainUtils;

namespace FenvoVan.Revit.InsertElements.Core
{
   /// <summary>
   /// The types that replace imported IFC pipes and ducts, as cReplaceIfcConfiguration saves
   /// them in the tool's settings file.
   /// </summary>
   [Serializable]
   public class IfcReplacementTypes
   {
      public const string FileName = "InsertElements.ReplaceIfcConfiguration.xml";

      /// <summary>
      /// The ids are kept as plain numbers so the XML file can hold them, and Replace wraps each
      /// one back into an ElementId.
      /// </summary>
      public long PipeTypeId { get; set; }
      public long PipingSystemTypeId { get; set; }
      public long PipeLevelId { get; set; }
      public long DuctTypeId { get; set; }
      public long DuctSystemTypeId { get; set; }
      public long DuctLevelId { get; set; }

      /// <summary>The saved configuration, or null when none is saved.</summary>
      public static IfcReplacementTypes Load()
      {
         return (IfcReplacementTypes)ApplicationData.DeserializeXml(typeof(IfcReplacementTypes), FileName, true);
      }

      public void Save()
      {
         ApplicationData.SerializeXml(this, FileName);
      }
   }

   /// <summary>
   /// Replaces imported IFC pipes or ducts (elements of their category that are not native) by
   /// native ones of the configured types, along the longest side of each element's bounding box.
   /// </summary>
   public static class IfcReplacement
   {
      public static Result Replace(UIDocument uiDocument, string commandName, bool pipes)
      {
         IfcReplacementTypes types = IfcReplacementTypes.Load();
         if (types == null)
         {
            TaskDialog.Show(commandName, string.Format(Localization.GetString("messageRunReplaceIfcConfigurationFirst",
               "No replacement types are saved. Run \"{0}\" first."), Localization.GetString("menuItemReplaceIfcConfiguration")));
            return Result.Failed;
         }
         Document document = uiDocument.Document;
         BuiltInCategory category = pipes ? BuiltInCategory.OST_PipeCurves : BuiltInCategory.OST_DuctCurves;
         // Only elements of the chosen category that are not MEPCurve qualify, so native pipes or
         // ducts in the selection are never replaced.
         IList<Element> imported = SelectionUtils.GetSelectedOrPicked(uiDocument, Localization.GetString("promptPickImportedElements", "Pick the imported elements"),
            e => e.Category?.BuiltInCategory == category && !(e is MEPCurve));
         if (imported == null)
            return Result.Cancelled;

         int replaced = 0;
         using (Transaction transaction = new Transaction(document, commandName))
         {
            transaction.Start();
            foreach (Element element in imported)
            {
               BoundingBoxXYZ box = element.get_BoundingBox(null);
               // An element without a bounding box is skipped and kept, but it still counts in the
               // total the final dialog shows.
               if (box == null)
                  continue;
               double[] size = { box.Max.X - box.Min.X, box.Max.Y - box.Min.Y, box.Max.Z - box.Min.Z };
               // IndexOf takes the first largest size, so on a tie X wins over Y and Y over Z. For
               // example, sizes {0.2, 5, 0.3} give axis 1.
               int axis = Array.IndexOf(size, size.Max());
               XYZ centre = (box.Min + box.Max) / 2;
               // half spans half the length along the chosen axis only, so centre ± half are the
               // two end points through the box's middle. With the example, half = (0, 2.5, 0).
               XYZ half = new XYZ(axis == 0 ? size[0] / 2 : 0, axis == 1 ? size[1] / 2 : 0, axis == 2 ? size[2] / 2 : 0);
               // Across the axis: the horizontal side and the vertical one; for a vertical axis, X and Y.
               double[] across = Enumerable.Range(0, 3).Where(i => i != axis).Select(i => size[i]).ToArray();
               if (pipes)
               {
                  Pipe pipe = Pipe.Create(document, new ElementId(types.PipingSystemTypeId), new ElementId(types.PipeTypeId), new ElementId(types.PipeLevelId), centre - half, centre + half);
                  // The diameter is the smaller cross side. With the example, that is min(0.2,
                  // 0.3) = 0.2.
                  pipe.get_Parameter(BuiltInParameter.RBS_PIPE_DIAMETER_PARAM).Set(across.Min());
               }
               else
               {
                  Duct duct = Duct.Create(document, new ElementId(types.DuctSystemTypeId), new ElementId(types.DuctTypeId), new ElementId(types.DuctLevelId), centre - half, centre + half);
                  // across keeps axis order, so for axis 1 the width is the X size and the height
                  // the Z size. For a vertical axis, the width is X and the height Y.
                  duct.get_Parameter(BuiltInParameter.RBS_CURVE_WIDTH_PARAM).Set(across[0]);
                  duct.get_Parameter(BuiltInParameter.RBS_CURVE_HEIGHT_PARAM).Set(across[1]);
               }
               // The delete runs only after the new curve is created and sized, in the same
               // transaction, so each counted replacement also removed its imported element.
               document.Delete(element.Id);
               replaced++;
            }
            transaction.Commit();
         }
         TaskDialog.Show(commandName, string.Format(Localization.GetString("messageIfcElementsReplaced",
            "{0} of {1} imported element(s) replaced."), replaced, imported.Count));
         return Result.Succeeded;
      }
   }
}
