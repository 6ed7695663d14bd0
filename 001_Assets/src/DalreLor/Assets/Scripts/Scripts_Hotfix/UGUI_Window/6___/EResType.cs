// EResType: enum, written from its uses in 4 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum EResType
	{
		Guild_Donation = 0,
		Guild_Guild_Creat = 1,
		Guild_Guild_Main = 2,
		Guild_GuildMainPanel = 3,
		UI_UnBindMoneyPanel = 4,
		WarBoss = 5,
	}
}
