/*
 * Decides which EndConnections values a rule may offer. A rule whose
 * DetailSettings.ShowLaterVersion flag is set accepts eight named values. Any other rule accepts
 * only the zero value and TB.
 */
#region

using FenvoVan.Revit.FramingExtensions4D.Forms.SmartDetails.Model;
using Autodesk.Revit.DB;

#endregion

namespace FenvoVan.Revit.FramingExtensions4D.Forms.SmartDetails.WorkShop
{
    using VM.Rules;

    public static class ElementConnectionEnumUtils
    {
        public static bool IsConnectionAllowed(EndConnections endConnectionEnum, SDRule rule)
        {
            // Values outside the eight cases fall through to false.
            if (rule.DetailSettings.ShowLaterVersion)
            {
                switch (endConnectionEnum)
                {
                    case EndConnections.Free:
                    case EndConnections.T:
                    case EndConnections.TB:
                    case EndConnections.V:
                    case EndConnections.LI:
                    case EndConnections.LBI:
                    case EndConnections.LBO:
                    case EndConnections.LO:
                        return true;
                }

                return false;
            }

            return endConnectionEnum == 0 || endConnectionEnum == EndConnections.TB;
        }
    }
}
