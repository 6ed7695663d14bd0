// EClientConfig: enum, written from its uses in 6 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest). MonthYueKaItemId (the month card's
// four item rows from it) stands clear of FB_ClientConfig 9, which the buff handlers read as the death-PK buff.

namespace Shark
{
	public enum EClientConfig
	{
		CLIENT_CONFIG_OPEN_RANK_DAYS = 0,
		ECC_YuanBaoInvestPlusOpenLevel = 1,
		EClientConfig_EffectNumHigh = 2,
		EClientConfig_EffectNumLow = 3,
		EClientConfig_EffectNumMiddle = 4,
		EffectNum_High = 5,
		EffectNum_Low = 6,
		EffectNum_Mid = 7,
		FriendGoupLvLimite = 8,
		MonthYueKaItemId = 3460,
	}
}
