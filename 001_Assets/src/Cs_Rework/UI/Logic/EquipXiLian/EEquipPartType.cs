// EEquipPartType: enum, written from its uses in 1 file of the tree.
// The XiLian page takes the parts HEAD .. WEAPON - 1 (FB_FunctionBase 71 + part opens each): the eleven parts of the
// equipment data (0 the weapon, 1 the cloth, 3 the helmet, 8 the ring, 10 the guard ...).

namespace Shark
{
	public enum EEquipPartType
	{
		HEAD = 0,
		WEAPON = 11,
	}
}
