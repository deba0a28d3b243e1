namespace FenvoVan.Geometry
{
    /// <summary>
    /// An end of a curve: its start point (index 0) or its end point (index 1).
    /// </summary>
    public enum CurveEndEnum
    {
        START = 0,
        END = 1
    }
}
