namespace FenvoVan.Revit.FramingExtensions4D.Forms.SmartAssemblies.ViewModel
{
    /// <summary>
    /// The choices of saving a smart assembly under another name.
    /// </summary>
    public class SaveAsViewModel
    {
    }
}
