// Gfx_ModifyType: enum, written from its uses in 3 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum Gfx_ModifyType
	{
		ScaleX = 0,
		ScaleY = 1,
		ScaleZ = 2,
		X = 3,
		Y = 4,
		Z = 5,
	}
}
