/*
 * Declares one member, GetCurve, through which implementers hand back an Autodesk Revit Curve.
 */
#region Using directives

using Autodesk.Revit.DB;


#endregion // Using directives

namespace FenvoVan.ElementUtils.StorageClasses
{
	/// <summary>
	/// serializable curve
	/// </summary>
	public interface ISerializableCurve
	{
        Curve GetCurve();
	}
}
