// ItemShowType: static class of constants, written from its uses in 24 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public static class ItemShowType
	{
		public const int NoneBtnAndNoneGetPath = 0;
		public const int BackPack = 1;
		public const int Blue = 2;
		public const int CSSCOPE_INFO = 3;
		public const int CSSCOPE_PERVIEW = 4;
		public const int EquipRing = 5;
		public const int ForShengLing = 6;
		public const int ForSpecialReward = 7;
		public const int Green = 8;
		public const int Highlight = 9;
		public const int ISHOWTYPE_TASK = 10;
		public const int ITEM_SHOWTYPE_BASE = 11;
		public const int itemFontType = 12;
		public const int ItemShowTypeGalaxyTemper = 13;
		public const int JieSoulStone = 14;
		public const int LADDER_REWARD = 15;
		public const int MailAttachItem = 16;
		public const int MapChgHightLightTobBag = 17;
		public const int MenPiaoCompundPanel_Left = 18;
		public const int MenPiaoCompundPanel_Right = 19;
		public const int MenPiaoCompundPanel_Target = 20;
		public const int NAME = 21;
		public const int Orange = 22;
		public const int Scene = 23;
		public const int ShenWang = 24;
		public const int ShenWangDianConsume = 25;
		public const int Shop = 26;
		public const int ShowType_ClickTip = 27;
		public const int ShowType_FastTip = 28;
		public const int ST_Compose = 29;
		public const int TIPS = 30;
		public const int TowerFontTypePanel = 31;
		public const int Yellow = 32;
	}
}
