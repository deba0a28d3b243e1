using Autodesk.Revit.DB;

namespace FenvoVan.ElementUtils
{
	/// <summary>
	/// This is a struct, so copies taken from it are separate and changing a copy leaves the
	/// original unchanged.
	/// </summary>
	public struct ShiftDimensionLineItem
	{
		public XYZ _dimVec; //vector along the dimension line
		public Plane _dimPlane;
		public XYZ _elementToDimVec; //vector from wall to dimension line
		public XYZ _shiftVec; //direction to shift dimension line
		public double _distanceToShift; //distance element should be shifted to fit to constraint
		public double _realOffset; //actual distance element is shifted to line
		/// <summary>
		/// XYZ and Plane fields are references, so they stay null until assigned.
		/// </summary>
		public double _neededOffset;
	}
}
