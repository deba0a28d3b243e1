// Stand-in for Revit's API: rooms, spaces and zones.
namespace Autodesk.Revit.DB
{
   public class SpatialElement : Element
   {
      public string Number { get; set; } = "";
   }
}

namespace Autodesk.Revit.DB.Architecture
{
   public class Room : SpatialElement
   {
   }
}

namespace Autodesk.Revit.DB.Mechanical
{
   public class Space : SpatialElement
   {
      /// <summary>
      /// Settable in this stub, unlike Revit, where a space's Zone is read-only.
      /// </summary>
      public Zone Zone { get; set; }
   }

   public class Zone : Element
   {
   }
}
