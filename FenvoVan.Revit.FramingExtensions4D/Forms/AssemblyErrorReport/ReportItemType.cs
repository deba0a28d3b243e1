namespace FenvoVan.Revit.FramingExtensions4D.Forms.AssemblyErrorReport
{
    /// <summary>
    /// The kind of an entry of the assembly error report.
    /// </summary>
    public enum ReportItemType
    {
        _4_Error
    }
}
