// Stand-in for Revit's API: elements, their types, categories and locations.
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace Autodesk.Revit.DB
{
   public class Element
   {
      private List<Parameter> parameters = new List<Parameter>();

      public Document Document { get; internal set; }
      public ElementId Id { get; internal set; }
      public virtual string Name { get; set; } = "";
      public Category Category { get; set; }
      public Location Location { get; set; }
      public bool Pinned { get; set; }
      public ElementId AssemblyInstanceId { get; set; } = ElementId.InvalidElementId;
      public ElementId LevelId { get; set; } = ElementId.InvalidElementId;
      /// <summary>Stand-in only: the geometry get_Geometry gives.</summary>
      public List<GeometryObject> Geometry { get; } = new List<GeometryObject>();
      /// <summary>Stand-in only: the box get_BoundingBox gives.</summary>
      public BoundingBoxXYZ BoundingBox { get; set; }
      /// <summary>Stand-in only: the id GetTypeId gives.</summary>
      public ElementId TypeId { get; set; } = ElementId.InvalidElementId;

      public ElementId GetTypeId() => TypeId;

      /// <summary>Stand-in only: gives the element a parameter.</summary>
      public Parameter AddParameter(Parameter parameter)
      {
         parameter.Element = this;
         parameters.Add(parameter);
         return parameter;
      }

      public ParameterSet Parameters => new ParameterSet(parameters);
      public Parameter LookupParameter(string name) => parameters.FirstOrDefault(p => p.Definition.Name == name);
      public IList<Parameter> GetParameters(string name) => parameters.Where(p => p.Definition.Name == name).ToList();
      public Parameter get_Parameter(BuiltInParameter parameter) => parameters.FirstOrDefault(p => p.BuiltInParameter == parameter && parameter != BuiltInParameter.INVALID);

      /// <summary>
      /// The options are ignored here, unlike Revit, where they choose things such as the detail
      /// level and view of the geometry.
      /// </summary>
      public GeometryElement get_Geometry(Options options) => Geometry.Count == 0 ? null : new GeometryElement(Geometry);
      /// <summary>
      /// The view is ignored here, unlike Revit, which gives the box as seen in that view when a
      /// view is passed.
      /// </summary>
      public BoundingBoxXYZ get_BoundingBox(View view) => BoundingBox;

      /// <summary>Stand-in only: a copy with its own parameters, not yet in a document.</summary>
      internal virtual Element Copy()
      {
         Element copy = (Element)MemberwiseClone();
         copy.parameters = new List<Parameter>();
         foreach (Parameter p in parameters)
            copy.AddParameter(p.Copy());
         copy.AssemblyInstanceId = ElementId.InvalidElementId;
         return copy;
      }
   }

   public class View : Element
   {
      private string name = "";

      /// <summary>As in Revit, a name that another view of the document has is refused.</summary>
      public override string Name
      {
         get => name;
         set
         {
            if (Document != null && Document.Elements.OfType<View>().Any(v => v != this && v.Name == value))
               throw new System.ArgumentException("The name " + value + " is already in use.");
            name = value;
         }
      }
   }

   public class Category
   {
      private Category(BuiltInCategory category) { BuiltInCategory = category; Id = new ElementId(category); Name = LabelUtils.GetLabelFor(category); }
      private static readonly Dictionary<BuiltInCategory, Category> categories = new Dictionary<BuiltInCategory, Category>();

      public ElementId Id { get; }
      public string Name { get; }
      public BuiltInCategory BuiltInCategory { get; }

      /// <summary>
      /// The document is ignored, so one shared Category per built-in category serves every
      /// document, unlike Revit, where each document has its own categories.
      /// </summary>
      public static Category GetCategory(Document document, BuiltInCategory category)
      {
         lock (categories)
         {
            if (!categories.TryGetValue(category, out Category c))
               categories[category] = c = new Category(category);
            return c;
         }
      }
   }

   public abstract class Location
   {
      internal abstract Location Moved(XYZ vector);
   }

   public class LocationPoint : Location
   {
      public LocationPoint(XYZ point) { Point = point; }
      public XYZ Point { get; set; }
      internal override Location Moved(XYZ vector) => new LocationPoint(Point + vector);
   }

   public class LocationCurve : Location
   {
      public LocationCurve(Curve curve) { Curve = curve; }
      public Curve Curve { get; set; }
      internal override Location Moved(XYZ vector) => new LocationCurve(Line.CreateBound(Curve.GetEndPoint(0) + vector, Curve.GetEndPoint(1) + vector));
   }

   public class ElementType : Element
   {
      public virtual string FamilyName { get; set; } = "";
   }

   public class Family : Element
   {
      public Category FamilyCategory { get; set; }
   }

   public class FamilySymbol : ElementType
   {
      private Family family;

      /// <summary>Stand-in only: the preview GetPreviewImage gives.</summary>
      public Bitmap PreviewImage { get; set; }
      public bool IsActive { get; private set; }
      /// <summary>Stand-in only: the parameters each instance of this type is made with.</summary>
      public List<Parameter> InstanceParameters { get; } = new List<Parameter>();

      public Family Family
      {
         get => family;
         set { family = value; FamilyName = value?.Name ?? ""; }
      }

      public void Activate() { IsActive = true; }
      /// <summary>
      /// The size is ignored and the stored image is returned as it is, unlike Revit, which renders
      /// the preview at the requested size.
      /// </summary>
      public Bitmap GetPreviewImage(Size size) => PreviewImage;
   }

   public class FamilyInstance : Element
   {
      public FamilySymbol Symbol => Document?.GetElement(TypeId) as FamilySymbol;
      /// <summary>Stand-in only: the spatial calculation point of the family, or null.</summary>
      public XYZ SpatialPoint { get; set; }
      /// <summary>Stand-in only: the from and to points of a door or window, or null.</summary>
      public XYZ[] FromToPoints { get; set; }

      public bool HasSpatialElementCalculationPoint => SpatialPoint != null;
      public XYZ GetSpatialElementCalculationPoint() => SpatialPoint;
      public bool HasSpatialElementFromToCalculationPoints => FromToPoints != null;
      public IList<XYZ> GetSpatialElementFromToCalculationPoints() => FromToPoints;
   }

   public class Wall : Element
   {
      public WallType WallType => Document?.GetElement(TypeId) as WallType;
   }

   public class WallType : ElementType
   {
      /// <summary>Stand-in only: the structure GetCompoundStructure gives.</summary>
      public CompoundStructure Structure { get; set; }
      public CompoundStructure GetCompoundStructure() => Structure;
   }

   public class CompoundStructure
   {
      private readonly List<CompoundStructureLayer> layers;
      /// <summary>Stand-in only: the layers from the exterior to the interior.</summary>
      public CompoundStructure(IEnumerable<CompoundStructureLayer> layers) { this.layers = layers.ToList(); }
      public IList<CompoundStructureLayer> GetLayers() => new List<CompoundStructureLayer>(layers);
   }

   public class CompoundStructureLayer
   {
      public CompoundStructureLayer(double width, ElementId materialId) { Width = width; MaterialId = materialId; }
      public double Width { get; set; }
      public ElementId MaterialId { get; set; }
   }

   public class Material : Element
   {
   }

   public class Phase : Element
   {
   }

   public class Dimension : Element
   {
   }

   public class IndependentTag : Element
   {
   }

   public class Level : Element
   {
   }
}
