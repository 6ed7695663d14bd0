// EGroupPointID: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum EGroupPointID
	{
		Mine_BigMine_CollectProgress = 0,
		Mine_SmallMine_CollectProgress = 1,
		Treasure_BigChest_CollectProgress = 2,
		Treasure_BigChest_CollectProgress2 = 3,
		Treasure_SmallChest_CollectProgress = 4,
		Treasure_SmallChest_CollectProgress2 = 5,
	}
}
