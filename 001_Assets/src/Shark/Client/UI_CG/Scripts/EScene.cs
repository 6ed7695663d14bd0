// EScene: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum EScene
	{
		Dungeon_PeaceMijing_Begin = 0,
		Dungeon_PeaceMijing_Hold = 1,
		Dungeon_PeaceMijing_StageNotice = 2,
		Dungeon_PeaceMijing_WaitToStart = 3,
	}
}
