/*
 * Checks and expands Location values. IsLocationAllowed restricts locations only in the MEP
 * hangers tool. The other extensions group locations into left/right, top/bottom and start/end
 * sets, and split a double-sided location into its single sides.
 */
using System.Collections.Generic;
using FenvoVan.Revit.FramingExtensions4D.Forms.SmartDetails.Model;
using FenvoVan.Revit.FramingExtensions4D.Forms.SmartDetails.VM.Rules;
using Autodesk.Revit.DB;

namespace FenvoVan.Revit.FramingExtensions4D.Forms.SmartDetails.WorkShop
{
    public static class LocationEnumUtils
    {
        /// <summary>
        /// Outside the MEP hangers tool every location passes. Inside it, the rule must be a
        /// height-point, height-line or side rule, and the location must be in the top/bottom or
        /// left/right group.
        /// </summary>
        public static bool IsLocationAllowed(Location locationEnum, SDRule rule, BuiltInCategory bicOfHost)
        {
            return !SmartDetailsGlobalSettings.SmartDetailsToolType.IsMepHanges() 
                   || ((rule.IsHeightPointRule() || rule.IsHeightLineRule() || rule.IsSideRule()) 
                       && (locationEnum.IsTopBottomFull() || locationEnum.IsLeftRightFull()));
        }

        /// <summary>
        /// Three values. There are no face variants as in the ConnectionDirection version.
        /// </summary>
        public static bool IsDoubleSidedLocation(this Location enu)
        {
            var location = enu;
            return location == Location.LeftAndRight || location == Location.TopAndBottom || location == Location.StartAndEnd ;
        }

        public static bool IsLeftRightFull(this Location enu)
        {
            var location = enu;

            return location == Location.LeftAndRight || location == Location.Left || location == Location.Right;
        }

        public static bool IsTopBottomFull(this Location enu)
        {
            var location = enu;

            // Accepts TopAndBottom, Bottom and the enum's zero value. Top is not named in the
            // comparison.
            return location == Location.TopAndBottom || location == 0 || location == Location.Bottom;
        }

        public static bool IsStartEndFull(this Location enu)
        {
            var location = enu;

            return location == Location.StartAndEnd || location == Location.Start ||
                   location == Location.End;
        }

        /// <summary>
        /// Yields the single sides and then the original. Example: LeftAndRight gives Left, Right,
        /// LeftAndRight, and any single-sided value gives only itself.
        /// </summary>
        public static IEnumerable<Location> GetLocationOrLocations(this Location location)
        {
            if (location.IsDoubleSidedLocation())
            {
                switch (location)
                {
                    case Location.TopAndBottom:
                        yield return Location.Top;
                        yield return Location.Bottom;
                        break;
                    case Location.LeftAndRight:
                        yield return Location.Left;
                        yield return Location.Right;
                        break;
                    case Location.StartAndEnd:
                        yield return Location.Start;
                        yield return Location.End;
                        break;
                }
            }

            yield return location;
        }
    }
}
