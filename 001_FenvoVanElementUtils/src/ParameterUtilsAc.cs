using Autodesk.Revit.DB;

namespace FenvoVan.ElementUtils
{
	/// <summary>
	/// Finding an element's parameters by name or as built-in parameters.
	/// </summary>
	public static class ParameterUtilsAc
	{
		/// <summary>
		/// The element's parameter of that name, else its type's; null when neither has it or the
		/// element is null.
		/// </summary>
		public static Parameter GetParameter(Element element, string name)
		{
			if (element == null)
				return null;
			var isType = false;
			return element.GetParameter_InstanceOrType(name, ref isType);
		}
	}
}
