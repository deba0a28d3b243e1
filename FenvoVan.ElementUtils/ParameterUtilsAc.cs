using System.Linq;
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

		/// <summary>
		/// The element's built-in parameter, else its type's; null when neither has it or the
		/// element is null.
		/// </summary>
		public static Parameter GetParameter(Element element, BuiltInParameter builtInParameter)
		{
			if (element == null)
				return null;
			var isType = false;
			return element.GetParameter_InstanceOrType(builtInParameter, ref isType);
		}

		/// <summary>
		/// The element's parameter of that name that is shared (isShared) or a project parameter
		/// (not isShared); null when it has none.
		/// </summary>
		public static Parameter GetParameterProjectOrShared(Element element, string name, bool isShared)
		{
			return element?.GetParameters(name).FirstOrDefault(p => p.IsShared == isShared);
		}

		/// <summary>
		/// Writes the value into the element's number parameter of that name (or its type's);
		/// false when there is none, it holds no number or it is read-only.
		/// </summary>
		public static bool SetParameterValue(Element element, string name, double value)
		{
			var parameter = GetParameter(element, name);
			return parameter != null && parameter.StorageType == StorageType.Double && !parameter.IsReadOnly && parameter.Set(value);
		}
	}
}
