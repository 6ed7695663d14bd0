// EItemShowType: static class of constants, written from its uses in 31 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public static class EItemShowType
	{
		public const int Activity = 0;
		public const int ArtifacItenCtrlShow = 1;
		public const int Bit_itemCactch = 2;
		public const int Bit_TipShow = 3;
		public const int BoxShow = 4;
		public const int Courage = 5;
		public const int DynamicUI = 6;
		public const int eEquipStrong = 7;
		public const int EIS_WorldBossInfoPanel = 8;
		public const int EIST_Model = 9;
		public const int EItemShowType_cardtips = 10;
		public const int EItemShowType_Embed = 11;
		public const int EItemShowType_Tips = 12;
		public const int EItemShowType_VipDailyGift = 13;
		public const int EItemShowType_VipEnjoyGift = 14;
		public const int EItemShowType_VipGift = 15;
		public const int eShowNum = 16;
		public const int EST_BAG_RUNE = 17;
		public const int EST_RUNE_COMPOSE = 18;
		public const int EST_RUNE_COMPOSERESULT = 19;
		public const int EST_RUNE_GOLD = 20;
		public const int Instance = 21;
		public const int ItemColorBit = 22;
		public const int OtherPlayerInfo = 23;
		public const int PniaoConst = 24;
		public const int RoundMiddle = 25;
		public const int ShowItemStatistics = 26;
		public const int Type_ActivityItemIcon = 27;
		public const int Type_ItemIconWith2Frame = 28;
		public const int VIPInvest = 29;
		public const int YueKa = 30;
	}
}
