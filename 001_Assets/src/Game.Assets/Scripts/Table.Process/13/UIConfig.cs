// UIConfig: static class of constants, written from its uses in 11 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public static class UIConfig
	{
		public const int CopySceneEnter = 0;
		public const int Find = 1;
		public const int GameSetUpLogic = 2;
		public const int GaoJiPingBiLogic = 3;
		public const int GuildWarehouseMustItem = 4;
		public const int JiLingUISubPanel_Base = 5;
		public const int JL_QiLingDecompose = 6;
		public const int JL_TianMingDecompose = 7;
		public const int Level2PwdForceLock1Panel = 8;
		public const int ShenWangEquipOptTips = 9;
		public const int TeamCreate = 10;
		public const int TeamInfoUI = 11;
	}
}
