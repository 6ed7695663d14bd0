// EMission_Logic_Type: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum EMission_Logic_Type
	{
		Battle = 0,
		CollectItem = 1,
		ConfirmMessage = 2,
		CopyScene = 3,
		EnterArea = 4,
		FlyByBus = 5,
		Guide = 6,
		KillMonster = 7,
		LootItem = 8,
		Script = 9,
		TalkWithNpc = 10,
		UseItem = 11,
	}
}
