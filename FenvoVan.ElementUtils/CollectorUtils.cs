using Autodesk.Revit.DB;

namespace FenvoVan.ElementUtils
{
	public static class CollectorUtils
	{
		/// <summary>
		/// The document's element of that id, or null.
		/// </summary>
		public static Element GetElement(Document document, long id)
		{
			return document.GetElement(new ElementId(id));
		}
	}
}
