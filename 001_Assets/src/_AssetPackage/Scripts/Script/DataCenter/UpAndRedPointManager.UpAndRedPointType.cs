/*
 * Gives each kind of stronger-point an int constant, so code that stores or switches on plain ints
 * can name the kinds. The first block copies EUpAndRedPointType values through an int cast; the
 * second block counts on from Type_Destiny_Galaxy_Total, one step per constant. Being const, these
 * values are copied into the code that uses them when it compiles, so a change here or in the enum
 * needs that code rebuilt.
 */
using Games.GlobeDefine;

public partial class UpAndRedPointManager
{
	/// <summary>
	/// The kinds of "can get stronger" points, as the tip list (TipUILogic) switches on the ints of UpAndRedPointList.
	/// Each is the EUpAndRedPointType value that AddUpAndRedPoint stores for it; the kinds that no check adds yet
	/// follow after the last EUpAndRedPointType value.
	/// </summary>
	public static class UpAndRedPointType
	{
		/// <summary>
		/// Each cast keeps the constant equal to its enum member, so renumbering EUpAndRedPointType
		/// changes these values with no edit here.
		/// </summary>
		public const int BenYuanEquip = (int)EUpAndRedPointType.Type_BenYuanEquip;
		public const int BenYuanLevelUp = (int)EUpAndRedPointType.Type_BenYuanLevelUp;
		public const int BenYuanStepUp = (int)EUpAndRedPointType.Type_BenYuanStepUp;
		/// <summary>
		/// Constant names do not always match their enum members: Card_Show is Type_CardActive, and
		/// Qianghua below is Type_EquipQH. Search by the right-hand side when tracing where a point
		/// is added.
		/// </summary>
		public const int Card_Show = (int)EUpAndRedPointType.Type_CardActive;
		public const int Card_Fetter = (int)EUpAndRedPointType.Type_CardFetter;
		public const int ChangeEquip = (int)EUpAndRedPointType.Type_ChangeEquip;
		public const int Destiny_BloodUp = (int)EUpAndRedPointType.Type_Destiny_BloodUp;
		public const int Destiny_CuiLian = (int)EUpAndRedPointType.Type_Destiny_CuiLian;
		public const int Destiny_CuiYuan = (int)EUpAndRedPointType.Type_Destiny_CuiYuan;
		public const int Destiny_GalaxyCuiLian = (int)EUpAndRedPointType.Type_Destiny_Galaxy_CuiLian;
		public const int Destiny_GalaxyCuiYuan = (int)EUpAndRedPointType.Type_Destiny_Galaxy_CuiYuan;
		public const int Destiny_GalaxyLvUp = (int)EUpAndRedPointType.Type_Destiny_Galaxy_LvUp;
		public const int Destiny_LvUp = (int)EUpAndRedPointType.Type_Destiny_LvUp;
		public const int Diamond = (int)EUpAndRedPointType.Type_Diamond;
		public const int EquipGhost = (int)EUpAndRedPointType.Type_EquipGhost;
		public const int Qianghua = (int)EUpAndRedPointType.Type_EquipQH;
		public const int Tunshi = (int)EUpAndRedPointType.Type_EquipTunShi;
		public const int JieYuanEquip = (int)EUpAndRedPointType.Type_JieYuanEquip;
		public const int JieYuanLevelUp = (int)EUpAndRedPointType.Type_JieYuanLevelUp;
		public const int JieYuanSoul = (int)EUpAndRedPointType.Type_JieYuanSoul;
		public const int JuHunEquiped = (int)EUpAndRedPointType.Type_JuHunEquiped;
		public const int LevelGift = (int)EUpAndRedPointType.Type_LevelGift;
		public const int LingBaoLevelUp = (int)EUpAndRedPointType.Type_LingBaoLevelUp;
		public const int LingBaoQiLing = (int)EUpAndRedPointType.Type_LingBaoQiLing;
		public const int LingGang_Level = (int)EUpAndRedPointType.Type_LingGangLevel;
		public const int LingGang_Skill = (int)EUpAndRedPointType.Type_LingGangSkill;
		public const int LingGang_Step = (int)EUpAndRedPointType.Type_LingGangStep;
		public const int Realm = (int)EUpAndRedPointType.Type_RealmLevelUp;
		public const int Shenbing = (int)EUpAndRedPointType.Type_ShenBing;
		public const int ShenPuJihua = (int)EUpAndRedPointType.Type_ShenPuJinHua;
		public const int ShenPuShenPo = (int)EUpAndRedPointType.Type_ShenPuShenPo;
		public const int Shentong = (int)EUpAndRedPointType.Type_ShenTong;
		public const int Shenwen = (int)EUpAndRedPointType.Type_ShenWen;
		public const int Zhanzhen = (int)EUpAndRedPointType.Type_ShiLiZhanZhen;
		public const int Tianfu = (int)EUpAndRedPointType.Type_TianFu;
		public const int WarPet_EquipUnLock = (int)EUpAndRedPointType.Type_WarPetEquip;
		public const int WarPet_EquipSJQH = (int)EUpAndRedPointType.Type_WarPetEquipStarUpgrade;
		public const int WarPet_EquipQH = (int)EUpAndRedPointType.Type_WarPetEquipStrengthen;
		public const int WarPet_LvUp = (int)EUpAndRedPointType.Type_WarPetLevelUp;
		public const int WarPet_Tactical = (int)EUpAndRedPointType.Type_WarPetTactical;
		public const int WarPet_TacticIng = (int)EUpAndRedPointType.Type_WarPetTacticalLevelUp;
		public const int WarPet_TacticUnLock = (int)EUpAndRedPointType.Type_WarPetTacticalUnLock;
		public const int WingLevelUp = (int)EUpAndRedPointType.Type_WingLevelUp;
		public const int Xilian = (int)EUpAndRedPointType.Type_XiLian;
		public const int Zhanshouqianghua = (int)EUpAndRedPointType.Type_ZhanShouQiangHua;
		public const int Zhanshouzhuzhan = (int)EUpAndRedPointType.Type_ZhanShouZhuZhuan;
		public const int Shouhun = (int)EUpAndRedPointType.Type_ZuoQiShouHun;
		public const int Xunyang = (int)EUpAndRedPointType.Type_ZuoQiXunYang;
		/// <summary>
		/// The two totals are copied like the rest; Type_Destiny_Galaxy_Total is also the base that
		/// every later constant counts from.
		/// </summary>
		public const int Destiny_Total = (int)EUpAndRedPointType.Type_Destiny_Total;
		public const int Destiny_GalaxyTotal = (int)EUpAndRedPointType.Type_Destiny_Galaxy_Total;
		/// <summary>
		/// From here each value is the one before plus one, starting at Type_Destiny_Galaxy_Total +
		/// 1. If that total were 60, Destiny_MapDust would be 61 and Analyze 62. These values stay
		/// apart from the copied ones only while Type_Destiny_Galaxy_Total is the enum's largest
		/// member.
		/// </summary>
		public const int Destiny_MapDust = (int)EUpAndRedPointType.Type_Destiny_Galaxy_Total + 1;
		public const int Analyze = Destiny_MapDust + 1;
		public const int Auction = Analyze + 1;
		/// <summary>
		/// Each link names the one before it, so inserting a constant mid-chain shifts every later
		/// value by one; appending after WarPet_UnLock leaves existing values unchanged.
		/// </summary>
		public const int Equipment = Auction + 1;
		public const int ExpCopy = Equipment + 1;
		public const int Guaji = ExpCopy + 1;
		public const int GuildWarehouse = Guaji + 1;
		public const int MissionSkip = GuildWarehouse + 1;
		public const int Qiyuan = MissionSkip + 1;
		public const int Richang = Qiyuan + 1;
		public const int ShenqiQianghua = Richang + 1;
		public const int WarPet_Exchange = ShenqiQianghua + 1;
		/// <summary>
		/// The end of the chain, at Type_Destiny_Galaxy_Total + 13.
		/// </summary>
		public const int WarPet_UnLock = WarPet_Exchange + 1;
	}
}
