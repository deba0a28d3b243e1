using Autodesk.Revit.DB;

namespace FenvoVan.ElementUtils
{
	public static class ViewExtensions
	{
		/// <summary>
		/// Renames the view; Revit refuses a name another view has.
		/// </summary>
		public static void SetViewName(this View view, string name)
		{
			view.Name = name;
		}

		public static string GetViewName(this View view)
		{
			return view.Name;
		}
	}
}
