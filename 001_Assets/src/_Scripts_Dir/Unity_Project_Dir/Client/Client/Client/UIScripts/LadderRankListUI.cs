// LadderRankListUI: partial class holding ButtonEnum, GameObjEnum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public partial class LadderRankListUI
	{
		public enum ButtonEnum
		{
			ItemBtn = 0,
		}

		public enum GameObjEnum
		{
			BgIcon1 = 0,
			BgIcon2 = 1,
			BgIcon3 = 2,
			CombatPower = 3,
			DaWanKaIcon = 4,
			JingJieIcon = 5,
			LadderScore = 6,
			MenPai = 7,
			Num1Icon = 8,
			Num2Icon = 9,
			Num3Icon = 10,
			Num4Icon = 11,
			PlatformName = 12,
			PlayerName = 13,
			RankNum = 14,
			RankNumIcon = 15,
			ServerName = 16,
			VipLvl = 17,
		}
	}
}
