namespace FenvoVan.Revit.FramingExtensions4D.FramingJoins
{
    /// <summary>
    /// How a frame ends where it joins another one.
    /// </summary>
    public enum FrameEndType
    {
        _0Y2X
    }
}
