// ItemShowType: static class of constants, written from its uses in 24 files of the tree.
// Values fixed by the code: NAME, TIPS, Blue, Green, Highlight, Yellow and Orange are or-ed together into one show-type mask, so each is its own bit (1..64).
// The others are only ordered (as their names suggest), numbered from 128 so that they stay clear of those bits.

namespace Shark
{
	public static class ItemShowType
	{
		public const int NAME = 1;
		public const int TIPS = 2;
		public const int Blue = 4;
		public const int Green = 8;
		public const int Highlight = 16;
		public const int Yellow = 32;
		public const int Orange = 64;
		public const int NoneBtnAndNoneGetPath = 128;
		public const int BackPack = 129;
		public const int CSSCOPE_INFO = 130;
		public const int CSSCOPE_PERVIEW = 131;
		public const int EquipRing = 132;
		public const int ForShengLing = 133;
		public const int ForSpecialReward = 134;
		public const int ISHOWTYPE_TASK = 135;
		public const int ITEM_SHOWTYPE_BASE = 136;
		public const int itemFontType = 137;
		public const int ItemShowTypeGalaxyTemper = 138;
		public const int JieSoulStone = 139;
		public const int LADDER_REWARD = 140;
		public const int MailAttachItem = 141;
		public const int MapChgHightLightTobBag = 142;
		public const int MenPiaoCompundPanel_Left = 143;
		public const int MenPiaoCompundPanel_Right = 144;
		public const int MenPiaoCompundPanel_Target = 145;
		public const int Scene = 146;
		public const int ShenWang = 147;
		public const int ShenWangDianConsume = 148;
		public const int Shop = 149;
		public const int ShowType_ClickTip = 150;
		public const int ShowType_FastTip = 151;
		public const int ST_Compose = 152;
		public const int TowerFontTypePanel = 153;
	}
}
