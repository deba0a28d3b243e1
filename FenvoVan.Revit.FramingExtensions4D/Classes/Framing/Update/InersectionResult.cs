using Autodesk.Revit.DB;

namespace FenvoVan.Revit.FramingExtensions4D.Classes.Framing.Update
{
    /// <summary>
    /// Pairs an intersection point of framing members with a flag saying whether an element at that
    /// point must be kept.
    /// </summary>
    public class InersectionResult
    {
        public XYZ Point;
        public bool DoNotDeleteElementCreatedInThisPositionByOpeningProtectionBoxes;//проверка на то, что элемент был создан в том месте, где стоял короб

        public InersectionResult(XYZ point, bool doNotDeleteElementCreatedInThisPositionByOpeningProtectionBoxes)
        {
            Point = point;
            DoNotDeleteElementCreatedInThisPositionByOpeningProtectionBoxes = doNotDeleteElementCreatedInThisPositionByOpeningProtectionBoxes;
        }
    }
}
