/*
 * Finds which layer of a framing host's parent structure holds a part by binding all parent layers
 * to that part and taking the first layer that has any part bound; failures give null.
 */
using FenvoVan.CompoundStructureExtensions.Classes;
using FenvoVan.CompoundStructureExtensions.Utilities;
using FenvoVan.Revit.FramingExtensions4D.Classes.Framing.FramingServices;
using System.Collections.Generic;
using System.Linq;

namespace FenvoVan.Revit.FramingExtensions4D.Classes.Framing.Host
{
    public static class FramingPartUtils
    {
        public static CompoundStructureLayerInfo GetPartLayer(FramingHost frameHost)
        {
            // Uses the host's DirectFrameHost as the part.
            return GetPartLayer(frameHost, frameHost.DirectFrameHost);
        }

        public static CompoundStructureLayerInfo GetPartLayer(FramingHost frameHost, Autodesk.Revit.DB.Part part)
        {
            try
            {
                // Only this one part is bound, so at most it matches layers containing it; layer
                // order follows the BottomToTop flag.
                var layersWithParts = HostObjectProfileUtilities.BindLayersWithParts(
                    HostObjectProfileUtilities.GetAllLayers(frameHost.ParentHost), new List<Autodesk.Revit.DB.Part> { part }, frameHost.Fv.BottomToTop);
                if (layersWithParts != null && layersWithParts.Any())
                {
                    return layersWithParts.Find(x => x.Item2.Any()).Item1;
                }
            }
            catch { }
            // Reached when binding returns null or empty, or when any step throws.
            return null;
        }
    }
}
