/*
 * Looks up a wall type's compound-structure layers and reports a layer's material name and id.
 * Both methods walk the layers in list order and resolve each layer's material id through
 * CollectorUtils.GetElement. The interior lookup keeps the last layer that resolves to a Material,
 * while the exterior lookup stops at the first.
 */
using FenvoVan.ElementUtils;
using FenvoVan.Utilities.Extensions;
using Autodesk.Revit.DB;
using System;
using System.Collections.Generic;

namespace FenvoVan.Revit.Extentions.Common.Controls.RoomData.HellperClasses
{
    class WallMaterials
    {
        /// <summary>
        /// The id argument is written only when a material is found; otherwise it keeps the
        /// caller's value and the method returns an empty string.
        /// </summary>
        public static string GetWallInteriorMaterial(ref Wall oWall, ref Int64 id)
        {
            Material material = null;
            if (oWall.WallType != null)
            {
                CompoundStructure structure = oWall.WallType.GetCompoundStructure();
                if (structure != null)
                {
                    var layers = structure.GetLayers();
                    if (layers != null)
                    {
                        System.Collections.IEnumerator layerenum = layers.GetEnumerator();
                        // There is no break here, so each later match overwrites the earlier one.
                        // For layers [Brick, a layer whose id resolves to no Material, Gypsum] the
                        // result is Gypsum.
                        while (layerenum.MoveNext())
                        {
                            CompoundStructureLayer layer = layerenum.Current as CompoundStructureLayer;
                            var layerElement = CollectorUtils.GetElement(oWall.Document, layer.MaterialId.IntOrLong());

                            // Layers whose id does not resolve to a Material are skipped and do
                            // not clear an earlier match.
                            if (layerElement is Material)
                            {
                                material = layerElement as Material;

                            }
                        }
                    }
                }
            }
            if (material == null)
            {
                return "";
            }
            id = material.Id.IntOrLong();
            return material.Name;
        }

        /// <summary>
        /// Same contract as the interior lookup: id changes only on success, and a miss returns an
        /// empty string.
        /// </summary>
        public static string GetWallExteriorMaterial(ref Wall oWall, ref Int64 id)
        {
            Material material = null;
            if (oWall.WallType != null)
            {
                CompoundStructure structure = oWall.WallType.GetCompoundStructure();
                if (structure != null)
                {
                    var layers = structure.GetLayers();
                    if (layers != null)
                    {
                        System.Collections.IEnumerator layerenum = layers.GetEnumerator();
                        while (layerenum.MoveNext())
                        {
                            CompoundStructureLayer layer = layerenum.Current as CompoundStructureLayer;
                            var layerElement = CollectorUtils.GetElement(oWall.Document, layer.MaterialId.IntOrLong());
                            if (layerElement is Material)
                            {
                                material = layerElement as Material;                               
                                // Stopping at the first match means that for [Brick, Insulation,
                                // Gypsum] the result is Brick.
                                break;
                            }
                        }
                    }
                }
            }
            if (material == null)
            {
                return "";
            }
            id = material.Id.IntOrLong();
            return material.Name;
        }
    }
}
