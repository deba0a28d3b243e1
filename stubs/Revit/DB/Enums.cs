// Stand-in for Revit's API: the built-in categories and parameters the add-ins use.
namespace Autodesk.Revit.DB
{
   public enum BuiltInCategory : long
   {
      INVALID = -1,
   }

   public enum BuiltInParameter : long
   {
      INVALID = -1,
   }
}
