/*
 * Classifies CNC elements; none is value zero and so the default.
 */
namespace FenvoVan.ElementUtils.StorageClasses
{
	public enum CNCElementType
	{
		none,
		chord,
		web,
		plate,
		hole,
		stud,
		log,
		frameBeam,
		detail,
		panel,
		sheathing
	}
}
