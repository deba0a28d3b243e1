using Autodesk.Revit.DB;

namespace FenvoVan.Utilities.Extensions
{
    public static class IdExtensions
    {
        /// <summary>
        /// The id's number, as a long whatever Revit version keeps it.
        /// </summary>
        public static long IntOrLong(this ElementId id)
        {
            return id.Value;
        }
    }
}
