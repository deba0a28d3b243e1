/*
 * Reads values about an element that are worked out from its position or its links rather than
 * stored on it: its level, the room, space or zone it sits in, and its coordinates.
 * GetCalculatedParameter maps a fixed set of names to these lookups and returns null for unknown
 * names unless asked to fall back to a real parameter. Room and space lookups try several points
 * in turn: the family's spatial calculation point, then a door or window's two side points, then
 * the bounding box middle. The remaining methods expose single steps of that chain, such as one
 * door side or a side point raised to the element's mid height.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.DB.Mechanical;
using FenvoVan.Geometry;
using System;
using System.Linq;

namespace FenvoVan.ElementUtils
{
	public static class CalculatedParams
	{
		public static object GetCalculatedParameter(
			this Element e, string Name, bool defaultToNative = false)
		{
			// Every failure, including one from the location lookup run before the switch, turns
			// into null, so a broken element yields null even for "Level".
			try
			{
				var location = e.GetLocationMiddlePoint();
				switch (Name)
				{
					case "Level":
						return LevelUtils.GetLevel(e);
					case "Department":
						return ParameterUtilsAc.GetParameter(GetRoom(e), BuiltInParameter.ROOM_DEPARTMENT);
					case "Room Type":
						return ParameterUtilsAc.GetParameter(GetRoom(e), BuiltInParameter.ROOM_OCCUPANCY);
					case "Room Name":
						if (e is Room)
							return ParameterUtilsAc.GetParameter(e, "Name");
						return ParameterUtilsAc.GetParameter(GetRoom(e), "Name");
					case "Room Number":
						if (e is Room)
							return ParameterUtilsAc.GetParameter(e, "Number");
						return ParameterUtilsAc.GetParameter(GetRoom(e), "Number");
					case "Space Name":
						if (e is Space)
							return ParameterUtilsAc.GetParameter(e, "Name");
						return ParameterUtilsAc.GetParameter(GetSpace(e), "Name");
					case "Space Number":
						if (e is Space)
							return ParameterUtilsAc.GetParameter(e, "Number");
						return ParameterUtilsAc.GetParameter(GetSpace(e), "Number");
					case "Zone Name":
						var space = GetSpace(e);
						if (space != null && space.Zone != null)
						{
							return ParameterUtilsAc.GetParameter(space.Zone, "Name");
						}
						return null;
					case "Coordinate_X":
						// Gives a boxed coordinate, or null when the element has no location
						// point.
						return (location != null ? (object)location.X : location);
					case "Coordinate_Y":
						return (location != null ? (object)location.Y : location);
					case "Coordinate_Z":
						return (location != null ? (object)location.Z : location);
					default:
						// Without the flag, names outside this switch give null instead of a
						// stored parameter value.
						if (defaultToNative)
							return e.GetParameter_InstanceOrType(Name);
						return null;
				}
			}
			catch (Exception)
			{
				return null;
			}
		}

		public static Element GetHost(this Element element)
		{
			// Elements without a HOST_ID_PARAM, such as unhosted ones, give null here.
			var hostParameter = ParameterUtilsAc.GetParameter(element, BuiltInParameter.HOST_ID_PARAM);
			if (hostParameter == null)
			{
				return null;
			}
			return element.Document.GetElement(hostParameter.AsElementId());
		}

		public static Element GetAssembly(this Element element)
		{
			return element.Document.GetElement(element.AssemblyInstanceId);
		}

		public static Room GetRoom(this Element e)
		{
			// First try: the family's own spatial calculation point; elements that are not family
			// instances skip it.
			var point = e.GetSpacialPoint();
			Room room = null;
			if (point != null)
			{
				room = e.Document.GetRoomAtPoint(point);
			}
			if (room == null)
			{
				// Second try: the room on either side of a door or window.
				room = GetWindowDoorRoom(e);
			}
			if (room == null)
			{
				// Last try: the middle of the bounding box, which covers elements with neither
				// kind of calculation point.
				point = e.GetBoundingBoxMidPoint();
				if (point != null)
				{
					room = e.Document.GetRoomAtPoint(point);
				}
			}
			return room;
		}
		public static Room GetWindowDoorRoom(this Element e)
		{
			if (e is FamilyInstance)
			{
				var windowDoor = e as FamilyInstance;
				// The "is var" pattern always matches, so only the Has flag guards the indexing.
				if (windowDoor.HasSpatialElementFromToCalculationPoints &&
					windowDoor.GetSpatialElementFromToCalculationPoints() is var points)
				{
					// Index 1 is taken as the "to" side and is searched first; the "from" side at
					// index 0 is used only when no room is found there.
					var to = points[1];
					var from = points[0];
					return e.Document.GetRoomAtPoint(to) ?? e.Document.GetRoomAtPoint(from);
				}
			}
			return null;
		}
		public static Space GetWindowDoorSpace(this Element e, Phase phase = null)
		{
			if (e is FamilyInstance)
			{
				var windowDoor = e as FamilyInstance;
				if (windowDoor.HasSpatialElementFromToCalculationPoints &&
					windowDoor.GetSpatialElementFromToCalculationPoints() is var points)
				{
					var to = points[1];
					var from = points[0];
					// A null phase uses the lookup overload that takes no phase.
					return (phase == null ? e.Document.GetSpaceAtPoint(to) : e.Document.GetSpaceAtPoint(to, phase))
						?? (phase == null ? e.Document.GetSpaceAtPoint(from) : e.Document.GetSpaceAtPoint(from, phase));
				}
			}
			return null;
		}
		public static XYZ GetSpacialPoint(this Element e)
		{
			if (e is FamilyInstance)
			{
				var fi = e as FamilyInstance;
				if (fi.HasSpatialElementCalculationPoint)
				{
					return fi.GetSpatialElementCalculationPoint();
				}
			}
			return null;
		}
		public static Space GetSpace(this Element e, Phase phase = null)
		{
			var point = e.GetSpacialPoint();
			// Unlike GetRoom, a found calculation point ends the search here, even when no space
			// lies at it.
			if (point != null)
			{
				return phase != null ? e.Document.GetSpaceAtPoint(point, phase) : e.Document.GetSpaceAtPoint(point);
			}

			var space = e.GetWindowDoorSpace(phase);
			if (space == null)
			{
				point = e.GetBoundingBoxMidPoint();
				if (point != null)
				{
					space = phase == null ? e.Document.GetSpaceAtPoint(point) : e.Document.GetSpaceAtPoint(point, phase);
				}
			}
			return space;
		}
		public static Room GetWindowDoorRoomTo(this Element e)
		{
			if (e is FamilyInstance)
			{
				var windowDoor = e as FamilyInstance;
				if (windowDoor.HasSpatialElementFromToCalculationPoints &&
					windowDoor.GetSpatialElementFromToCalculationPoints() is var points)
				{
					var to = points[1];
					return e.Document.GetRoomAtPoint(to);
				}
			}
			return null;
		}
		public static Room GetWindowDoorRoomFrom(this Element e)
		{
			if (e is FamilyInstance)
			{
				var windowDoor = e as FamilyInstance;
				if (windowDoor.HasSpatialElementFromToCalculationPoints &&
					windowDoor.GetSpatialElementFromToCalculationPoints() is var points)
				{
					var from = points[0];
					return e.Document.GetRoomAtPoint(from);
				}
			}
			return null;
		}
		public static Room GetWindowDoorRoomToByElevatingSpatialPointToMiddle(this Element e)
		{
			if (e is FamilyInstance)
			{
				var windowDoor = e as FamilyInstance;
				if (windowDoor.HasSpatialElementFromToCalculationPoints &&
					windowDoor.GetSpatialElementFromToCalculationPoints() is var points)
				{
					var to = points[1];
					var point = e.GetBoundingBoxMidPoint();
					// Keeps the side point's plan position and takes the height of the bounding
					// box middle, e.g. a point at (10, 5, 0) with a box middle at Z 3.5 becomes
					// (10, 5, 3.5).
					to = new XYZ(to.X, to.Y, point.Z);
					return e.Document.GetRoomAtPoint(to);
				}
			}
			return null;
		}
		public static Room GetWindowDoorRoomFromByElevatingSpatialPointToMiddle(this Element e)
		{
			if (e is FamilyInstance)
			{
				var windowDoor = e as FamilyInstance;
				if (windowDoor.HasSpatialElementFromToCalculationPoints &&
					windowDoor.GetSpatialElementFromToCalculationPoints() is var points)
				{
					var from = points[0];
					var point = e.GetBoundingBoxMidPoint();
					// Same height change as the "to" variant, applied to the "from" point at index
					// 0.
					from = new XYZ(from.X, from.Y, point.Z);
					return e.Document.GetRoomAtPoint(from);
				}
			}
			return null;
		}
	}
}
