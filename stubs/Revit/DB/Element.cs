// Stand-in for Revit's API: the element base class.
namespace Autodesk.Revit.DB
{
   public class Element
   {
      public Document Document { get; internal set; }
      public ElementId Id { get; internal set; }
      public virtual string Name { get; set; } = "";
   }
}
