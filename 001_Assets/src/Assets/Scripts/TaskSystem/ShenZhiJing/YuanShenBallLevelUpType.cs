// YuanShenBallLevelUpType: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum YuanShenBallLevelUpType
	{
		YuanShenBallLevelUpType_ChaosLevel = 0,
		YuanShenBallLevelUpType_HuaShenLevel = 1,
		YuanShenBallLevelUpType_Level = 2,
		YuanShenBallLevelUpType_NeedItem = 3,
	}
}
