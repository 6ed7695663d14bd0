// EJuLingCsMinFloor: enum, written from its uses in 1 file of the tree.
// The first floors of the two towers, as the copy scenes' stage and end panels read them (101001 attack, 201001 defence).

namespace Shark
{
	public enum EJuLingCsMinFloor
	{
		JULING_CS11_MINFLOOR = 201001,
		JULING_CS_MINFLOOR = 101001,
	}
}
