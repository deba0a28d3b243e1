using Autodesk.Revit.DB;

namespace FenvoVan.ElementUtils
{
	/// <summary>
	/// Reading a parameter's value whatever its storage type, and copying it to another parameter.
	/// </summary>
	public static class ParameterExtensions
	{
		/// <summary>
		/// The value as its storage type keeps it: string, double, int or ElementId; null for none.
		/// </summary>
		public static object GetParameterValue(this Parameter parameter)
		{
			switch (parameter.StorageType)
			{
				case StorageType.String:
					return parameter.AsString();
				case StorageType.Double:
					return parameter.AsDouble();
				case StorageType.Integer:
					return parameter.AsInteger();
				case StorageType.ElementId:
					return parameter.AsElementId();
				default:
					return null;
			}
		}

		/// <summary>
		/// Writes the value of from into to, which has the same storage type. A read-only target
		/// is left as it is.
		/// </summary>
		public static void SetParameterValue(this Parameter from, Parameter to)
		{
			if (to.IsReadOnly)
				return;
			switch (to.StorageType)
			{
				case StorageType.String:
					to.Set(from.AsString() ?? "");
					break;
				case StorageType.Double:
					to.Set(from.AsDouble());
					break;
				case StorageType.Integer:
					to.Set(from.AsInteger());
					break;
				case StorageType.ElementId:
					to.Set(from.AsElementId());
					break;
			}
		}

		/// <summary>
		/// Writes the value of from into the text parameter to, as Revit shows it, else as the
		/// value's own text. True when the text was written.
		/// </summary>
		public static bool TryToCopyAsString(this Parameter to, Parameter from, object value)
		{
			if (to.StorageType != StorageType.String || to.IsReadOnly)
				return false;
			var text = from.StorageType == StorageType.String ? from.AsString() : from.AsValueString();
			return to.Set(text ?? value?.ToString() ?? "");
		}
	}
}
