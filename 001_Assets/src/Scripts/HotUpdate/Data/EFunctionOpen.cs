// EFunctionOpen: enum, written from its uses in 8 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum EFunctionOpen
	{
		Daily_Award = 0,
		Decoration_Awake_List = 1,
		Decoration_Suit_List = 2,
		E_FUNC_VIP_GIVE = 3,
		Edt_Boss = 4,
		Edt_WorldBoss = 5,
		EFO_CHANGESEX = 6,
		EFUNCTIONOPEN_EQUIPMENTS = 7,
		EFUNCTIONOPEN_PILLANDPOWDER = 8,
		EFunctionOpen_Start = 9,
		ShenWuPKTuiJianOpenBit = 10,
		UI_FUNC_DIAMONDCUILIAN = 11,
	}
}
