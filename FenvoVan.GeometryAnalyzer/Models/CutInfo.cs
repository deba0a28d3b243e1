namespace FenvoVan.GeometryAnalyzer.Models
{
    /// <summary>
    /// A cut found on an element.
    /// </summary>
    public class CutInfo
    {
    }

    /// <summary>
    /// A face found on an element.
    /// </summary>
    public class FaceInfo
    {
    }
}
