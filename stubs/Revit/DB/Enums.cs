// Stand-in for Revit's API: the built-in categories and parameters the add-ins use, and the
// labels Revit shows for them.
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
   public enum BuiltInCategory : long
   {
      INVALID = -1,
      OST_Walls = -2000011,
      OST_GenericModel = -2000151,
      OST_MechanicalEquipment = -2001140,
      OST_MEPSpaces = -2003600,
      OST_PipeCurves = -2008044,
      OST_DuctCurves = -2008000,
      OST_CableTray = -2008130,
      OST_Conduit = -2008132,
      OST_Assemblies = -2000267,
   }

   public enum BuiltInParameter : long
   {
      INVALID = -1,
      HOST_ID_PARAM = -1001001,
      START_EXTENSION = -1001002,
      END_EXTENSION = -1001003,
      FAMILY_ROUGH_WIDTH_PARAM = -1001004,
      ROOM_DEPARTMENT = -1001012,
      ROOM_OCCUPANCY = -1001013,
      RBS_PIPE_DIAMETER_PARAM = -1001020,
      RBS_PIPE_OUTER_DIAMETER = -1001021,
      RBS_PIPE_SLOPE = -1001022,
      RBS_CURVE_DIAMETER_PARAM = -1001023,
      RBS_CURVE_WIDTH_PARAM = -1001024,
      RBS_CURVE_HEIGHT_PARAM = -1001025,
      RBS_CURVE_INSULATION_THICKNESS_PARAM = -1001026,
      RBS_DUCT_SLOPE = -1001027,
      RBS_CABLETRAY_WIDTH_PARAM = -1001028,
      RBS_CABLETRAY_HEIGHT_PARAM = -1001029,
      RBS_CONDUIT_OUTER_DIAM_PARAM = -1001030,
      RBS_PIPING_SYSTEM_TYPE_PARAM = -1001032,
      RBS_DUCT_SYSTEM_TYPE_PARAM = -1001033,
   }

   public static class LabelUtils
   {
      /// <summary>
      /// These labels are fixed English text, unlike Revit, which gives labels in the language of
      /// the session.
      /// </summary>
      private static readonly Dictionary<BuiltInParameter, string> labels = new Dictionary<BuiltInParameter, string>
      {
         { BuiltInParameter.HOST_ID_PARAM, "Host Id" },
         { BuiltInParameter.START_EXTENSION, "Start Extension" },
         { BuiltInParameter.END_EXTENSION, "End Extension" },
         { BuiltInParameter.FAMILY_ROUGH_WIDTH_PARAM, "Rough Width" },
         { BuiltInParameter.ROOM_DEPARTMENT, "Department" },
         { BuiltInParameter.ROOM_OCCUPANCY, "Occupancy" },
         { BuiltInParameter.RBS_PIPE_DIAMETER_PARAM, "Diameter" },
         { BuiltInParameter.RBS_PIPE_OUTER_DIAMETER, "Outside Diameter" },
         { BuiltInParameter.RBS_PIPE_SLOPE, "Slope" },
         { BuiltInParameter.RBS_CURVE_DIAMETER_PARAM, "Diameter" },
         { BuiltInParameter.RBS_CURVE_WIDTH_PARAM, "Width" },
         { BuiltInParameter.RBS_CURVE_HEIGHT_PARAM, "Height" },
         { BuiltInParameter.RBS_CURVE_INSULATION_THICKNESS_PARAM, "Insulation Thickness" },
         { BuiltInParameter.RBS_DUCT_SLOPE, "Slope" },
         { BuiltInParameter.RBS_CABLETRAY_WIDTH_PARAM, "Width" },
         { BuiltInParameter.RBS_CABLETRAY_HEIGHT_PARAM, "Height" },
         { BuiltInParameter.RBS_CONDUIT_OUTER_DIAM_PARAM, "Outside Diameter" },
         { BuiltInParameter.RBS_PIPING_SYSTEM_TYPE_PARAM, "System Type" },
         { BuiltInParameter.RBS_DUCT_SYSTEM_TYPE_PARAM, "System Type" },
      };

      public static string GetLabelFor(BuiltInParameter parameter) => labels.TryGetValue(parameter, out string label) ? label : parameter.ToString();

      /// <summary>
      /// Strips the prefix from the enum name, which gives GenericModel or MEPSpaces, unlike Revit,
      /// whose labels are display names such as Generic Models.
      /// </summary>
      public static string GetLabelFor(BuiltInCategory category) => category.ToString().Replace("OST_", "");
   }
}
