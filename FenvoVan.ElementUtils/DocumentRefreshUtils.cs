using Autodesk.Revit.DB;

namespace FenvoVan.ElementUtils
{
	public static class DocumentRefreshUtils
	{
		/// <summary>
		/// Regenerates the document so that changed values show in its geometry and views; only
		/// inside an open transaction.
		/// </summary>
		public static void RegenerateDocument(Document document)
		{
			document.Regenerate();
		}
	}
}
