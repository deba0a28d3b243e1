/*
 * Lists rebar orientations; the default value is Horizontal, because None equals two.
 */
namespace FenvoVan.ElementUtils
{
	public enum RebarOrientation
	{
		Horizontal,
		Vertical,
		None
	}
}
