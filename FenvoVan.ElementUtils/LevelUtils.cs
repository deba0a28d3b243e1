using Autodesk.Revit.DB;

namespace FenvoVan.ElementUtils
{
	public static class LevelUtils
	{
		/// <summary>
		/// The level the element stands on, or null when it has none.
		/// </summary>
		public static object GetLevel(Element element)
		{
			return element.Document.GetElement(element.LevelId) as Level;
		}
	}
}
