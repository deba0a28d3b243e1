/*
 * Picks the family symbol for one custom join item and wraps it as dimension data; a rotated item
 * whose depth follows the joining element is sized by the connecting layer width, and every other
 * item by the core layer width.
 */
using FenvoVan.Revit.FramingExtensions4D.Classes.Framing.Symbols;
using FenvoVan.Revit.FramingExtensions4D.Classes.Framing.Types;
using FenvoVan.Revit.FramingExtensions4D.Classes.Joins.CustomFramingJoins.Model;
using FenvoVan.Utilities;
using Autodesk.Revit.DB;

namespace FenvoVan.Revit.FramingExtensions4D.Classes.Framing.CustomJoins
{
    public class FamilySymbolAndDimensionDataProvider : IFamilySymbolAndDimensionDataProvider
    {
        public FamilySymbolAndDimensionData GetCustomItemSymbol(CustomJoinItemWithType groupItem, Document doc, double coreLayerWidth, double connectingLayerWidth)
        {
            // A connecting width equal to zero drops through to the core width below.
            if (groupItem.JoinItemDefinition.Rotate90 && groupItem.JoinItemDefinition.RotatedPosition == JoinItemRotatedPositionType.AutomaticDepthByJoining && !connectingLayerWidth.IsDoublesEqual(0)) {
                bool wasDepthDefinedByExternalSources = groupItem.TypeDefinition.IsDepthDefinedByExternalSources;
                // The depth flag is forced on only for this lookup and then restored, because it
                // lives on the shared type definition.
                groupItem.TypeDefinition.IsDepthDefinedByExternalSources = true;
                var symbolAndDimensionData=new FamilySymbolAndDimensionData(groupItem.TypeDefinition.GetSymbol(doc, connectingLayerWidth));
                groupItem.TypeDefinition.IsDepthDefinedByExternalSources = wasDepthDefinedByExternalSources;
                return symbolAndDimensionData;
            }
            return new FamilySymbolAndDimensionData(groupItem.TypeDefinition.GetSymbol(doc, coreLayerWidth));
        }
    }
}
