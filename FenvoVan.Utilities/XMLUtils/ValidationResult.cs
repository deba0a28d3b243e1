namespace FenvoVan.Utilities.XMLUtils
{
    /// <summary>
    /// Enum ValidationResult.
    /// </summary>
    public enum ValidationResult
    {
        /// <summary>
        /// The success
        /// </summary>
        Success,
        /// <summary>
        /// The failed
        /// </summary>
        Failed
    }
}
