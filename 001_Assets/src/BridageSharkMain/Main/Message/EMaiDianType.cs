// EMaiDianType: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum EMaiDianType
	{
		MaiDian_GuiZeLingYu = 0,
		MaiDian_StarSoul = 1,
	}
}
