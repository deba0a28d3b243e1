/*
 * Sorts ConnectionDirection values into groups through boolean extension predicates that only
 * compare enum values. "Simple" tests match one value, and "Full" tests also accept the paired or
 * combined value. Joint families (butt, L, T, ST, free, end-180) are built from private start/end
 * helpers, so each public family test covers its plain value and its start and end variants.
 * ConnectionEnumUtils calls these predicates to decide which directions a rule may offer. Two
 * further methods turn start/end variants into their plain form and expand a double-sided value
 * into its single sides.
 */
using System.Collections.Generic;

namespace FenvoVan.Revit.FramingExtensions4D.Forms.SmartDetails.WorkShop
{
    /// <summary>
    /// None of these methods keep state or touch Revit. A value outside every listed group simply
    /// yields false.
    /// </summary>
    public static class ConnectionDirectionExtensions
    {
        /// <summary>
        /// Matches Top alone. IsTopBottomFull further down also accepts Bottom and TopAndBottom.
        /// </summary>
        public static bool IsTopSimple(this ConnectionDirection enu)
        {
            var connectionDirection = enu;

            return connectionDirection == ConnectionDirection.Top;
        }

        public static bool IsBottomSimple(this ConnectionDirection enu)
        {
            var connectionDirection = enu;

            return connectionDirection == ConnectionDirection.Bottom;
        }

        public static bool IsTopAndBottomSimple(this ConnectionDirection enu)
        {
            var connectionDirection = enu;

            return connectionDirection == ConnectionDirection.TopAndBottom;
        }

        /// <summary>
        /// Accepts Left, Right and LeftAndRight. It does not accept the intersection-point-based
        /// left/right values, which have their own tests.
        /// </summary>
        public static bool IsLeftRightFull(this ConnectionDirection enu)
        {
            var connectionDirection = enu;

            return connectionDirection == ConnectionDirection.Left || connectionDirection == ConnectionDirection.Right ||
                   connectionDirection == ConnectionDirection.LeftAndRight;
        }

        /// <summary>
        /// True for exactly three values: Top, Bottom and TopAndBottom.
        /// </summary>
        public static bool IsTopBottomFull(this ConnectionDirection enu)
        {
            return enu.IsTopSimple() || enu.IsBottomSimple() || enu.IsTopAndBottomSimple();
        }

        /// <summary>
        /// Accepts Start, End and StartAndEnd.
        /// </summary>
        public static bool IsStartEndFull(this ConnectionDirection enu)
        {
            var connectionDirection = enu;

            return connectionDirection == ConnectionDirection.Start || connectionDirection == ConnectionDirection.End ||
                   connectionDirection == ConnectionDirection.StartAndEnd;
        }

        /// <summary>
        /// Plain intersection-point-based values only. The OwnHosted counterparts are matched by
        /// separate methods.
        /// </summary>
        public static bool IsConnectedByIntersectionPointBasedHorizontal(this ConnectionDirection enu)
        {
            var connectionDirection = enu;

            return connectionDirection == ConnectionDirection.LeftByIntersectionPointBased ||
                   connectionDirection == ConnectionDirection.RightByIntersectionPointBased ||
                   connectionDirection == ConnectionDirection.LeftAndRightByIntersectionPointBased;
        }

        public static bool IsConnectedByIntersectionPointBasedVertical(this ConnectionDirection enu)
        {
            var connectionDirection = enu;

            return connectionDirection == ConnectionDirection.BottomByIntersectionPointBased ||
                   connectionDirection == ConnectionDirection.TopByIntersectionPointBased ||
                   connectionDirection == ConnectionDirection.TopAndBottomByIntersectionPointBased;
        }

        /// <summary>
        /// OwnHosted counterpart of the vertical point-based group, with three values.
        /// </summary>
        public static bool IsConnectedByIntersectionPointBasedOwnHostedVertical(this ConnectionDirection enu)
        {
            var connectionDirection = enu;

            return connectionDirection == ConnectionDirection.BottomByIntersectionPointBasedOwnHosted ||
                   connectionDirection == ConnectionDirection.TopByIntersectionPointBasedOwnHosted ||
                   connectionDirection == ConnectionDirection.TopAndBottomByIntersectionPointBasedOwnHosted;
        }

        public static bool IsConnectedByIntersectionPointBasedOwnHostedHorizontal(this ConnectionDirection enu)
        {
            var connectionDirection = enu;

            return connectionDirection == ConnectionDirection.LeftByIntersectionPointBasedOwnHosted ||
                   connectionDirection == ConnectionDirection.RightByIntersectionPointBasedOwnHosted ||
                   connectionDirection == ConnectionDirection.LeftAndRightByIntersectionPointBasedOwnHosted;
        }

        /// <summary>
        /// Union of the two vertical point-based groups, six values in all. Plain Top/Bottom values
        /// are not included.
        /// </summary>
        public static bool IsTopBottomPointConnectedFull(this ConnectionDirection enu)
        {
            return enu.IsConnectedByIntersectionPointBasedOwnHostedVertical() ||
                   enu.IsConnectedByIntersectionPointBasedVertical();
        }

        #region Is

        /// <summary>
        /// Covers the butt, end-180 and free families plus STStartConnection/STEndConnection. Plain
        /// STConnection, TConnection, LConnection and XConnection are left out; IsConnection
        /// matches those.
        /// </summary>
        public static bool IsEndConnection(this ConnectionDirection connection)
        {
            return connection.IsButtConnection() || connection.IsEnd180Connection() || connection.IsFreeConnection() ||
                   connection.IsStConnectionStartOrEnd();
        }

        /// <summary>
        /// Matches FreeStart, FreeEnd and FreeEndPoint.
        /// </summary>
        public static bool IsFreeConnection(this ConnectionDirection connection)
        {
            return connection.IsFreeConnectionStartOrEnd() || connection == ConnectionDirection.FreeEndPoint;
        }

        /// <summary>
        /// Matches EndConnectionStart, EndConnectionEnd and EndConnection.
        /// </summary>
        public static bool IsEnd180Connection(this ConnectionDirection connection)
        {
            return connection.IsEndConnectionStartOrEnd() || connection == ConnectionDirection.EndConnection;
        }

        public static bool IsFreeOrEnd180Connection(this ConnectionDirection connection)
        {
            return connection.IsFreeConnection() || connection.IsEnd180Connection();
        }

        /// <summary>
        /// The T, L and ST butt families, each with its start and end variants: nine values.
        /// </summary>
        public static bool IsButtConnection(this ConnectionDirection connection)
        {
            return connection.IsTButtConnection() || connection.IsLButtConnection() || connection.IsStButtConnection();
        }

        public static bool IsLButtConnection(this ConnectionDirection connection)
        {
            return connection.IsLButtConnectionStartOrEnd() || connection == ConnectionDirection.LButtConnection;
        }

        public static bool IsTButtConnection(this ConnectionDirection connection)
        {
            // The T butt family is listed in a switch rather than through a private helper.
            switch (connection)
            {
                case ConnectionDirection.TButtConnection:
                case ConnectionDirection.TButtConnectionStart:
                case ConnectionDirection.TButtConnectionEnd:
                    return true;
                default:
                    return false;
            }
        }

        public static bool IsStButtConnection(this ConnectionDirection connection)
        {
            return connection == ConnectionDirection.STButtConnection || connection.IsStButtConnectionStartOrEnd();
        }

        /// <summary>
        /// A union of IsConnection and IsEndConnection.
        /// </summary>
        public static bool IsAnyLTConnection(this ConnectionDirection connection)
        {
            return connection.IsConnection() || connection.IsEndConnection();
        }

        /// <summary>
        /// The nested inequalities come to true for TConnection, XConnection, LConnection and
        /// STConnection only. LConnectionStart and LConnectionEnd return false here.
        /// </summary>
        public static bool IsConnection(this ConnectionDirection connection)
        {
            if (connection != ConnectionDirection.TConnection)
            {
                if (connection != ConnectionDirection.XConnection)
                {
                    if (connection != ConnectionDirection.LConnection)
                    {
                        return connection == ConnectionDirection.STConnection;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Narrower than IsAnyLTConnection because it leaves out the free family and the ST
        /// start/end values. Example: FreeStart is true there but false here.
        /// </summary>
        public static bool IsLTOrLTButtConnection(this ConnectionDirection connection)
        {
            return connection.IsConnection() || connection.IsButtConnection() || connection.IsEnd180Connection();
        }

        /// <summary>
        /// The four strict face values plus TopAndBottom. TopAndBottomOwnFaces does not match.
        /// </summary>
        public static bool IsFacesConnection(this ConnectionDirection connection)
        {
            return connection.IsFacesStrict() || connection == ConnectionDirection.TopAndBottom;
        }

        public static bool IsFacesStrict(this ConnectionDirection connection)
        {
            return connection == ConnectionDirection.BottomOwnFaces || connection == ConnectionDirection.TopOtherFaces ||
                   connection == ConnectionDirection.BottomOtherFaces || connection == ConnectionDirection.TopOwnFaces;
        }

        #endregion

        /// <summary>
        /// True for the free, L and ST start/end variants only. ConnectionEnumUtils rejects these
        /// for joint rules. EndConnection, LButt and STButt start/end values are not part of this
        /// group.
        /// </summary>
        public static bool IsStartOrEndConnectionVariation(this ConnectionDirection connection)
        {
            return connection.IsFreeConnectionStartOrEnd() || connection.IsLConnectionStartOrEnd() ||
                   connection.IsStConnectionStartOrEnd();
        }

        private static bool IsEndConnectionStartOrEnd(this ConnectionDirection connection)
        {
            return connection == ConnectionDirection.EndConnectionStart ||
                   connection == ConnectionDirection.EndConnectionEnd;
        }

        private static bool IsFreeConnectionStartOrEnd(this ConnectionDirection connection)
        {
            return connection == ConnectionDirection.FreeStart || connection == ConnectionDirection.FreeEnd;
        }

        private static bool IsLButtConnectionStartOrEnd(this ConnectionDirection connection)
        {
            return connection == ConnectionDirection.LButtStartConnection ||
                   connection == ConnectionDirection.LButtEndConnection;
        }

        private static bool IsLConnectionStartOrEnd(this ConnectionDirection connection)
        {
            return connection == ConnectionDirection.LConnectionStart ||
                   connection == ConnectionDirection.LConnectionEnd;
        }

        private static bool IsStConnectionStartOrEnd(this ConnectionDirection connection)
        {
            return connection == ConnectionDirection.STEndConnection ||
                   connection == ConnectionDirection.STStartConnection;
        }

        private static bool IsStButtConnectionStartOrEnd(this ConnectionDirection connection)
        {
            return connection == ConnectionDirection.STButtEndConnection ||
                   connection == ConnectionDirection.STButtStartConnection;
        }

        /// <summary>
        /// Checks each pair in turn: EndConnectionStart/End gives EndConnection, FreeStart/FreeEnd
        /// gives FreeEndPoint, LButt start/end gives LButtConnection, and LConnectionStart/End
        /// gives LConnection.
        /// </summary>
        public static ConnectionDirection ConvertToSimpleConnectionFromStartOrEndConnection(
            this ConnectionDirection connection)
        {
            if (connection.IsEndConnectionStartOrEnd())
            {
                return ConnectionDirection.EndConnection;
            }

            if (connection.IsFreeConnectionStartOrEnd())
            {
                return ConnectionDirection.FreeEndPoint;
            }

            if (connection.IsLButtConnectionStartOrEnd())
            {
                return ConnectionDirection.LButtConnection;
            }

            if (connection.IsLConnectionStartOrEnd())
            {
                return ConnectionDirection.LConnection;
            }

            // Every other value comes back unchanged, including the ST, STButt and TButt start/end
            // variants.
            return connection;
        }

        /// <summary>
        /// Five combined values count as double-sided, StartAndEndOwnFaces among them.
        /// </summary>
        public static bool IsDoubleSidedDirection(this ConnectionDirection direction)
        {
            switch (direction)
            {
                case ConnectionDirection.TopAndBottom:
                case ConnectionDirection.LeftAndRight:
                case ConnectionDirection.StartAndEnd:
                case ConnectionDirection.TopAndBottomOwnFaces:
                case ConnectionDirection.StartAndEndOwnFaces:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Lazily yields the single sides first and then the original value. Example: TopAndBottom
        /// gives Top, Bottom, TopAndBottom, and Left gives only Left. StartAndEndOwnFaces has no
        /// case in the switch, so only the value itself is yielded.
        /// </summary>
        public static IEnumerable<ConnectionDirection> GetLocationOrLocations(this ConnectionDirection location)
        {
            if (location.IsDoubleSidedDirection())
            {
                switch (location)
                {
                    case ConnectionDirection.TopAndBottom:
                        yield return ConnectionDirection.Top;
                        yield return ConnectionDirection.Bottom;
                        break;
                    case ConnectionDirection.LeftAndRight:
                        yield return ConnectionDirection.Left;
                        yield return ConnectionDirection.Right;
                        break;
                    case ConnectionDirection.StartAndEnd:
                        yield return ConnectionDirection.Start;
                        yield return ConnectionDirection.End;
                        break;
                    case ConnectionDirection.TopAndBottomOwnFaces:
                        yield return ConnectionDirection.TopOwnFaces;
                        yield return ConnectionDirection.BottomOwnFaces;
                        break;
                }
            }

            yield return location;
        }
    }
}
