/*
 * Roof beam kinds as bit flags; Hip | Valley combines to 6.
 */
using System;

namespace FenvoVan.ElementUtils
{
	[Flags]
	public enum RoofBeamType
	{
		Undefined = 0,
		Rafter = 1 << 0,
		Hip = 1 << 1,
		Valley = 1 << 2,
		Ridge = 1 << 3,
		Trimer = 1 << 4,
		Girder = 1 << 5,
		Sleeper = 1 << 6
	}
}
