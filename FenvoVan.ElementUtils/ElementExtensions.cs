using Autodesk.Revit.DB;

namespace FenvoVan.ElementUtils
{
	/// <summary>
	/// Parameters of an element, read from the element itself or else from its type.
	/// </summary>
	public static class ElementExtensions
	{
		/// <summary>
		/// The element's parameter of that name, else its type's; isType tells which one was
		/// found. Null, with isType false, when neither has it.
		/// </summary>
		public static Parameter GetParameter_InstanceOrType(this Element element, string name, ref bool isType)
		{
			isType = false;
			var parameter = element.LookupParameter(name);
			if (parameter != null)
				return parameter;
			parameter = GetElementType(element)?.LookupParameter(name);
			isType = parameter != null;
			return parameter;
		}

		/// <summary>
		/// The element's built-in parameter, else its type's; isType tells which one was found.
		/// </summary>
		public static Parameter GetParameter_InstanceOrType(this Element element, BuiltInParameter builtInParameter, ref bool isType)
		{
			isType = false;
			var parameter = element.get_Parameter(builtInParameter);
			if (parameter != null)
				return parameter;
			parameter = GetElementType(element)?.get_Parameter(builtInParameter);
			isType = parameter != null;
			return parameter;
		}

		/// <summary>
		/// The element's parameter of that name, else its type's; null when neither has it.
		/// </summary>
		public static Parameter GetParameter_InstanceOrType(this Element element, string name)
		{
			var isType = false;
			return element.GetParameter_InstanceOrType(name, ref isType);
		}

		/// <summary>
		/// The middle of the element's location: its point, the middle of its curve, else the middle
		/// of its bounding box; null when it has none of them.
		/// </summary>
		public static XYZ GetLocationMiddlePoint(this Element element)
		{
			if (element.Location is LocationPoint point)
				return point.Point;
			if (element.Location is LocationCurve curve)
				return (curve.Curve.GetEndPoint(0) + curve.Curve.GetEndPoint(1)) / 2;
			return element.GetBoundingBoxMidPoint();
		}

		/// <summary>
		/// The middle of the element's bounding box, or null when it has none.
		/// </summary>
		public static XYZ GetBoundingBoxMidPoint(this Element element)
		{
			var box = element.get_BoundingBox(null);
			return box == null ? null : (box.Min + box.Max) / 2;
		}

		public static ParameterSet ParametersSet(this Element element)
		{
			return element.Parameters;
		}

		/// <summary>
		/// The group the parameter shows in, such as GroupTypeId.Data.
		/// </summary>
		public static ForgeTypeId GetParameterGroupForgeId(this Definition definition)
		{
			return definition.GetGroupTypeId();
		}

		/// <summary>
		/// The built-in category; INVALID for an element without a category.
		/// </summary>
		public static BuiltInCategory GetBuiltInCategory(this Category category)
		{
			return category == null ? BuiltInCategory.INVALID : (BuiltInCategory)category.Id.Value;
		}

		private static Element GetElementType(Element element)
		{
			var typeId = element.GetTypeId();
			return typeId == null || typeId == ElementId.InvalidElementId ? null : element.Document?.GetElement(typeId);
		}
	}
}
