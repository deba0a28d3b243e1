namespace FenvoVan.Utilities.XMLUtils
{
	/// <summary>
	/// Enum ReadResult.
	/// </summary>
	public enum ReadResult
	{
		/// <summary>
		/// The success
		/// </summary>
		Success = 0,
		/// <summary>
		/// The failed
		/// </summary>
		Failed = 1
	}
}
