// EMission_LootItem_Type: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum EMission_LootItem_Type
	{
		API_FROM_MONSTER = 0,
		API_FROM_PICK = 1,
		API_FROM_STROE = 2,
	}
}
