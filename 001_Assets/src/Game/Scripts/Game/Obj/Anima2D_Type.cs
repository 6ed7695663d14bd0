// Anima2D_Type: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum Anima2D_Type
	{
		Anima2D_Idle = 0,
		Anima2D_Run = 1,
		Anima2D_Sleep = 2,
	}
}
