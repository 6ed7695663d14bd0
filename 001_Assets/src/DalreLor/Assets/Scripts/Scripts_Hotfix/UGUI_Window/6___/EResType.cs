// EResType: enum, written from its uses in 4 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).
// The members the code gives UIManager as UI ids take the number of the window they mean (UIInfo), as noted on each.

namespace Shark
{
	public enum EResType
	{
		Guild_Donation = UIInfo.DonationPanel,
		Guild_Guild_Creat = 99, // logic CreatGuildPanel
		Guild_Guild_Main = UIInfo.GuildMain,
		Guild_GuildMainPanel = UIInfo.GuildMain,
		UI_UnBindMoneyPanel = UIInfo.UI_UnBindMoneyPanel,
		WarBoss = 5,
	}
}
