// Stand-in for Revit's API: pipes, ducts, their types and systems, and assemblies.
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
   /// <summary>A pipe or duct: a run along its location line, on a level.</summary>
   public abstract class MEPCurve : Element
   {
      public Level ReferenceLevel => Document?.GetElement(LevelId) as Level;

      internal static T Create<T>(Document document, T curve, BuiltInCategory category, ElementId typeId, ElementId levelId, XYZ start, XYZ end,
         BuiltInParameter systemTypeParameter, ElementId systemTypeId, params BuiltInParameter[] sizes) where T : MEPCurve
      {
         curve.Category = Category.GetCategory(document, category);
         // The type and level ids are stored without any check, unlike Revit, which refuses ids
         // that are not a valid type or level.
         curve.TypeId = typeId;
         curve.LevelId = levelId;
         curve.Location = new LocationCurve(Line.CreateBound(start, end));
         curve.AddParameter(new Parameter(null, StorageType.ElementId, systemTypeId, builtInParameter: systemTypeParameter));
         foreach (BuiltInParameter size in sizes)
            curve.AddParameter(new Parameter(null, StorageType.Double, 0.0, GroupTypeId.Dimensions, size));
         return document.Created(curve);
      }
   }

   public abstract class MEPSystemType : ElementType
   {
   }

   public class AssemblyInstance : Element
   {
      private List<ElementId> members;

      public ElementId NamingCategoryId { get; private set; }
      public ICollection<ElementId> GetMemberIds() => new List<ElementId>(members);

      /// <summary>Makes an assembly of the elements; an element already in an assembly is refused.</summary>
      public static AssemblyInstance Create(Document document, ICollection<ElementId> ids, ElementId namingCategoryId)
      {
         List<Element> elements = ids.Select(document.GetElement).ToList();
         if (elements.Any(e => e == null || e.AssemblyInstanceId != ElementId.InvalidElementId))
            throw new System.ArgumentException("An element is missing or already in an assembly.");
         AssemblyInstance assembly = document.Created(new AssemblyInstance
         {
            members = ids.ToList(),
            NamingCategoryId = namingCategoryId,
            Category = Category.GetCategory(document, BuiltInCategory.OST_Assemblies),
         });
         foreach (Element element in elements)
         {
            document.Changed(() => element.AssemblyInstanceId = ElementId.InvalidElementId);
            element.AssemblyInstanceId = assembly.Id;
         }
         return assembly;
      }
   }
}

namespace Autodesk.Revit.DB.Plumbing
{
   public class Pipe : MEPCurve
   {
      public static Pipe Create(Document document, ElementId systemTypeId, ElementId pipeTypeId, ElementId levelId, XYZ startPoint, XYZ endPoint)
      {
         return Create(document, new Pipe(), BuiltInCategory.OST_PipeCurves, pipeTypeId, levelId, startPoint, endPoint,
            BuiltInParameter.RBS_PIPING_SYSTEM_TYPE_PARAM, systemTypeId, BuiltInParameter.RBS_PIPE_DIAMETER_PARAM);
      }
   }

   public class PipeType : ElementType
   {
   }

   public class PipingSystemType : MEPSystemType
   {
   }
}

namespace Autodesk.Revit.DB.Mechanical
{
   public class Duct : MEPCurve
   {
      public static Duct Create(Document document, ElementId systemTypeId, ElementId ductTypeId, ElementId levelId, XYZ startPoint, XYZ endPoint)
      {
         return Create(document, new Duct(), BuiltInCategory.OST_DuctCurves, ductTypeId, levelId, startPoint, endPoint,
            BuiltInParameter.RBS_DUCT_SYSTEM_TYPE_PARAM, systemTypeId, BuiltInParameter.RBS_CURVE_WIDTH_PARAM, BuiltInParameter.RBS_CURVE_HEIGHT_PARAM);
      }
   }

   public class DuctType : ElementType
   {
   }

   public class MechanicalSystemType : MEPSystemType
   {
   }
}
