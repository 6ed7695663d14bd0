/*
 * Carries a set of optional numeric balances and one bool as a protobuf-net message, with one wire
 * field per value numbered 1 through 68. Each value sits in a public backing field next to a
 * private has-value flag. The property setter writes both, and a matching read-only ...Specified
 * property reports the flag, which protobuf-net checks to decide whether to write that field. A
 * value counts as present once it is assigned through its property, even if the value is zero, and
 * it stays present because nothing in the class clears the flag. Reading a value that was never
 * set returns the type's default, so callers can tell absent from zero only through the Specified
 * property.
 */
using ProtoBuf;

namespace Shark
{
	/// <summary>
	/// The number given to MessageAttribute is attached to the class as a whole and is separate
	/// from the ProtoMember field numbers below, which start again at 1.
	/// </summary>
	[MessageAttribute(142)]
	[ProtoContract]
	public class GC_Sync_Coin
	{
		/// <summary>
		/// Each value uses a pair: a private flag that records whether the value was assigned
		/// through its property, and a public backing field that holds it. Because the backing
		/// field is public, code can write _m_YuanBao directly. That changes the stored number but
		/// leaves the flag false, so m_YuanBaoSpecified stays false and the value is left out when
		/// the message is serialized. Assign through the property when the value must be sent.
		/// </summary>
		private bool m_YuanBaoHasVal;
		public int _m_YuanBao;
		private bool m_MoneyHasVal;
		/// <summary>
		/// Money and BindMoney are long, unlike most values here, so they can hold amounts beyond
		/// the int range. For example, 3,000,000,000 fits in _m_Money but is larger than
		/// int.MaxValue (2,147,483,647), so it could not be stored in one of the int fields.
		/// </summary>
		public long _m_Money;
		private bool m_BindMoneyHasVal;
		public long _m_BindMoney;
		private bool m_SenseHasVal;
		public int _m_Sense;
		private bool m_VitalityHasVal;
		public int _m_Vitality;
		private bool m_ArenaHasVal;
		public int _m_Arena;
		private bool m_PvpMoneyHasVal;
		public int _m_PvpMoney;
		private bool m_ChivalrousHasVal;
		public int _m_Chivalrous;
		private bool m_TeamMoneyHasVal;
		public int _m_TeamMoney;
		private bool m_CardScoreHasVal;
		public int _m_CardScore;
		private bool m_LeaderValueHasVal;
		public int _m_LeaderValue;
		/// <summary>
		/// This is the only bool value in the message. Its default of false cannot be told apart
		/// from an explicit false unless m_IsNoTipSpecified is checked.
		/// </summary>
		private bool m_IsNoTipHasVal;
		public bool _m_IsNoTip;
		private bool m_VipLvlHasVal;
		public int _m_VipLvl;
		private bool m_PkValueHasVal;
		public int _m_PkValue;
		private bool m_ObjIdHasVal;
		public int _m_ObjId;
		private bool m_PetPointHasVal;
		public int _m_PetPoint;
		private bool m_GuildMoneyHasVal;
		public int _m_GuildMoney;
		/// <summary>
		/// m_BindYuanBao is int like m_YuanBao, whereas m_BindMoney is long like m_Money; each Bind
		/// member keeps the type of its name without the Bind part.
		/// </summary>
		private bool m_BindYuanBaoHasVal;
		public int _m_BindYuanBao;
		private bool m_RuneSparHasVal;
		public int _m_RuneSpar;
		private bool m_RuneExpHasVal;
		public int _m_RuneExp;
		private bool m_JuHunExpHasVal;
		public int _m_JuHunExp;
		private bool m_JuHunStoneHasVal;
		public int _m_JuHunStone;
		private bool m_JuHunSparHasVal;
		public int _m_JuHunSpar;
		private bool m_CopySceneScoreHasVal;
		public int _m_CopySceneScore;
		private bool m_WorldCupPointHasVal;
		public int _m_WorldCupPoint;
		/// <summary>
		/// Fields from _m_LingGongPoint through _m_JieYuanPoint form a run of seven 64-bit values
		/// in the middle of the int fields. Their properties use the same long type under wire
		/// numbers 26 to 32.
		/// </summary>
		private bool m_LingGongPointHasVal;
		public long _m_LingGongPoint;
		private bool m_LingYuPointHasVal;
		public long _m_LingYuPoint;
		private bool m_LingBaoPointPurpleHasVal;
		public long _m_LingBaoPointPurple;
		private bool m_LingBaoPointOrangeHasVal;
		public long _m_LingBaoPointOrange;
		private bool m_LingBaoPointRedHasVal;
		public long _m_LingBaoPointRed;
		private bool m_LingBaoPointGoldHasVal;
		public long _m_LingBaoPointGold;
		private bool m_JieYuanPointHasVal;
		public long _m_JieYuanPoint;
		private bool m_ZhuanJingPointHasVal;
		public int _m_ZhuanJingPoint;
		private bool m_TeZhiPointHasVal;
		public int _m_TeZhiPoint;
		private bool m_GongChengPointHasVal;
		public int _m_GongChengPoint;
		private bool m_ChiJiPointHasVal;
		public int _m_ChiJiPoint;
		private bool m_ShiLiShopHasVal;
		public int _m_ShiLiShop;
		private bool m_BossMoneyHasVal;
		public int _m_BossMoney;
		private bool m_YiLuoZhanJingPointHasVal;
		public int _m_YiLuoZhanJingPoint;
		private bool m_ZhanJiaMoneyHasVal;
		public int _m_ZhanJiaMoney;
		private bool m_BattlefieldMoneyHasVal;
		public int _m_BattlefieldMoney;
		/// <summary>
		/// The five SoulPower values are separate members with their own flags, so one can be
		/// present while the others are absent. Setting only m_SoulPowerFire through its property
		/// writes field 45 but none of 42, 43, 44 or 46.
		/// </summary>
		private bool m_SoulPowerGoldHasVal;
		public int _m_SoulPowerGold;
		private bool m_SoulPowerWoodHasVal;
		public int _m_SoulPowerWood;
		private bool m_SoulPowerWaterHasVal;
		public int _m_SoulPowerWater;
		private bool m_SoulPowerFireHasVal;
		public int _m_SoulPowerFire;
		private bool m_SoulPowerSoilHasVal;
		public int _m_SoulPowerSoil;
		private bool m_XianYuZhiYi1HasVal;
		public int _m_XianYuZhiYi1;
		private bool m_XianYuZhiYi2HasVal;
		public int _m_XianYuZhiYi2;
		private bool m_XianYuZhiYi3HasVal;
		public int _m_XianYuZhiYi3;
		private bool m_XianYuZhiYi4HasVal;
		public int _m_XianYuZhiYi4;
		private bool m_JiLingWuHunLevelUpPointHasVal;
		public int _m_JiLingWuHunLevelUpPoint;
		private bool m_JiLingWuHunNingHunPointHasVal;
		public int _m_JiLingWuHunNingHunPoint;
		private bool m_JiLingQiLingWuQiHasVal;
		public int _m_JiLingQiLingWuQi;
		private bool m_JiLingQiLingFangJuHasVal;
		public int _m_JiLingQiLingFangJu;
		private bool m_JiLingQiLingShouShiHasVal;
		public int _m_JiLingQiLingShouShi;
		private bool m_JiLingDestinyHasVal;
		public int _m_JiLingDestiny;
		private bool m_JiLingJingJieHasVal;
		public int _m_JiLingJingJie;
		/// <summary>
		/// From here on, the flag and backing field names drop the m_ prefix that the earlier
		/// members use. The pairing is otherwise the same: ShenZhuangPointHasVal guards
		/// _ShenZhuangPoint.
		/// </summary>
		private bool ShenZhuangPointHasVal;
		public int _ShenZhuangPoint;
		private bool ShenKuMoneyHasVal;
		public int _ShenKuMoney;
		private bool JiLingWuHunNewPointHasVal;
		public int _JiLingWuHunNewPoint;
		private bool ShenYuMoneyHasVal;
		public int _ShenYuMoney;
		private bool ShenYuPVPPointHasVal;
		public int _ShenYuPVPPoint;
		private bool StarCraftMenPiaoHasVal;
		public int _StarCraftMenPiao;
		private bool CangLingJingShiHasVal;
		public int _CangLingJingShi;
		private bool OldGodItemPointHasVal;
		public int _OldGodItemPoint;
		private bool OldGodDiamondPointHasVal;
		public int _OldGodDiamondPoint;
		/// <summary>
		/// _TianYuMoney is the only 64-bit backing field among the unprefixed members. Every other
		/// value declared after the JieYuan field is an int.
		/// </summary>
		private bool TianYuMoneyHasVal;
		public long _TianYuMoney;
		private bool PrayPointHasVal;
		public int _PrayPoint;
		/// <summary>
		/// ProtoMember gives this value wire field number 1. The number, not the property name,
		/// identifies the value in encoded data. Renaming the property keeps the encoding
		/// compatible, but changing the number breaks it with any peer that still uses the old
		/// number. IsRequired = false marks the field as optional.
		/// </summary>
		[ProtoBuf.ProtoMember(1, IsRequired = false)]
		public int m_YuanBao
		{
			get { return _m_YuanBao; }
			// Assigning sets the flag as well as the value, and nothing in the class clears it
			// again. After m_YuanBao = 50 and then m_YuanBao = 0, m_YuanBaoSpecified is still
			// true, so a zero is sent rather than the field being left out. protobuf-net assigns
			// through this setter when it reads field 1, so a received value also marks itself as
			// present.
			set { _m_YuanBao = value; m_YuanBaoHasVal = true; }
		}
		/// <summary>
		/// protobuf-net looks for a bool property named after a member with Specified appended, and
		/// when it returns false that member is skipped during serialization. Renaming m_YuanBao
		/// without renaming this property to match breaks the link, and the field is then written
		/// regardless of the flag.
		/// </summary>
		public bool m_YuanBaoSpecified
		{
			get
			{
				var dummy = this.m_YuanBao;
				return this.m_YuanBaoHasVal;
			}
		}
		[ProtoBuf.ProtoMember(2, IsRequired = false)]
		public long m_Money
		{
			get { return _m_Money; }
			// This follows the same set-and-flag rule on a 64-bit value. A long assigned here,
			// such as 5,000,000,000, is kept whole, since no int conversion happens in the
			// property.
			set { _m_Money = value; m_MoneyHasVal = true; }
		}
		public bool m_MoneySpecified
		{
			get
			{
				var dummy = this.m_Money;
				return this.m_MoneyHasVal;
			}
		}
		[ProtoBuf.ProtoMember(3, IsRequired = false)]
		public long m_BindMoney
		{
			get { return _m_BindMoney; }
			set { _m_BindMoney = value; m_BindMoneyHasVal = true; }
		}
		public bool m_BindMoneySpecified
		{
			get
			{
				var dummy = this.m_BindMoney;
				return this.m_BindMoneyHasVal;
			}
		}
		[ProtoBuf.ProtoMember(4, IsRequired = false)]
		public int m_Sense
		{
			get { return _m_Sense; }
			set { _m_Sense = value; m_SenseHasVal = true; }
		}
		public bool m_SenseSpecified
		{
			get
			{
				var dummy = this.m_Sense;
				return this.m_SenseHasVal;
			}
		}
		[ProtoBuf.ProtoMember(5, IsRequired = false)]
		public int m_Vitality
		{
			get { return _m_Vitality; }
			set { _m_Vitality = value; m_VitalityHasVal = true; }
		}
		public bool m_VitalitySpecified
		{
			get
			{
				var dummy = this.m_Vitality;
				return this.m_VitalityHasVal;
			}
		}
		[ProtoBuf.ProtoMember(6, IsRequired = false)]
		public int m_Arena
		{
			get { return _m_Arena; }
			set { _m_Arena = value; m_ArenaHasVal = true; }
		}
		public bool m_ArenaSpecified
		{
			get
			{
				var dummy = this.m_Arena;
				return this.m_ArenaHasVal;
			}
		}
		[ProtoBuf.ProtoMember(7, IsRequired = false)]
		public int m_PvpMoney
		{
			get { return _m_PvpMoney; }
			set { _m_PvpMoney = value; m_PvpMoneyHasVal = true; }
		}
		public bool m_PvpMoneySpecified
		{
			get
			{
				var dummy = this.m_PvpMoney;
				return this.m_PvpMoneyHasVal;
			}
		}
		[ProtoBuf.ProtoMember(8, IsRequired = false)]
		public int m_Chivalrous
		{
			get { return _m_Chivalrous; }
			set { _m_Chivalrous = value; m_ChivalrousHasVal = true; }
		}
		public bool m_ChivalrousSpecified
		{
			get
			{
				var dummy = this.m_Chivalrous;
				return this.m_ChivalrousHasVal;
			}
		}
		[ProtoBuf.ProtoMember(9, IsRequired = false)]
		public int m_TeamMoney
		{
			get { return _m_TeamMoney; }
			set { _m_TeamMoney = value; m_TeamMoneyHasVal = true; }
		}
		public bool m_TeamMoneySpecified
		{
			get
			{
				var dummy = this.m_TeamMoney;
				return this.m_TeamMoneyHasVal;
			}
		}
		[ProtoBuf.ProtoMember(10, IsRequired = false)]
		public int m_CardScore
		{
			get { return _m_CardScore; }
			set { _m_CardScore = value; m_CardScoreHasVal = true; }
		}
		public bool m_CardScoreSpecified
		{
			get
			{
				var dummy = this.m_CardScore;
				return this.m_CardScoreHasVal;
			}
		}
		[ProtoBuf.ProtoMember(11, IsRequired = false)]
		public int m_LeaderValue
		{
			get { return _m_LeaderValue; }
			set { _m_LeaderValue = value; m_LeaderValueHasVal = true; }
		}
		public bool m_LeaderValueSpecified
		{
			get
			{
				var dummy = this.m_LeaderValue;
				return this.m_LeaderValueHasVal;
			}
		}
		/// <summary>
		/// m_IsNoTip is the only member marked IsRequired = true; every other ProtoMember in the
		/// class is optional. Its flag still starts false and becomes true only through the setter
		/// below, just as for the others.
		/// </summary>
		[ProtoBuf.ProtoMember(12, IsRequired = true)]
		public bool m_IsNoTip
		{
			get { return _m_IsNoTip; }
			// Assigning false still sets m_IsNoTipHasVal to true. An explicit false is therefore
			// recorded as present, which is different from never having been set.
			set { _m_IsNoTip = value; m_IsNoTipHasVal = true; }
		}
		public bool m_IsNoTipSpecified
		{
			get
			{
				var dummy = this.m_IsNoTip;
				return this.m_IsNoTipHasVal;
			}
		}
		[ProtoBuf.ProtoMember(13, IsRequired = false)]
		public int m_VipLvl
		{
			get { return _m_VipLvl; }
			set { _m_VipLvl = value; m_VipLvlHasVal = true; }
		}
		public bool m_VipLvlSpecified
		{
			get
			{
				var dummy = this.m_VipLvl;
				return this.m_VipLvlHasVal;
			}
		}
		[ProtoBuf.ProtoMember(14, IsRequired = false)]
		public int m_PkValue
		{
			get { return _m_PkValue; }
			set { _m_PkValue = value; m_PkValueHasVal = true; }
		}
		public bool m_PkValueSpecified
		{
			get
			{
				var dummy = this.m_PkValue;
				return this.m_PkValueHasVal;
			}
		}
		[ProtoBuf.ProtoMember(15, IsRequired = false)]
		public int m_ObjId
		{
			get { return _m_ObjId; }
			set { _m_ObjId = value; m_ObjIdHasVal = true; }
		}
		public bool m_ObjIdSpecified
		{
			get
			{
				var dummy = this.m_ObjId;
				return this.m_ObjIdHasVal;
			}
		}
		[ProtoBuf.ProtoMember(16, IsRequired = false)]
		public int m_PetPoint
		{
			get { return _m_PetPoint; }
			set { _m_PetPoint = value; m_PetPointHasVal = true; }
		}
		public bool m_PetPointSpecified
		{
			get
			{
				var dummy = this.m_PetPoint;
				return this.m_PetPointHasVal;
			}
		}
		[ProtoBuf.ProtoMember(17, IsRequired = false)]
		public int m_GuildMoney
		{
			get { return _m_GuildMoney; }
			set { _m_GuildMoney = value; m_GuildMoneyHasVal = true; }
		}
		public bool m_GuildMoneySpecified
		{
			get
			{
				var dummy = this.m_GuildMoney;
				return this.m_GuildMoneyHasVal;
			}
		}
		[ProtoBuf.ProtoMember(18, IsRequired = false)]
		public int m_BindYuanBao
		{
			get { return _m_BindYuanBao; }
			set { _m_BindYuanBao = value; m_BindYuanBaoHasVal = true; }
		}
		public bool m_BindYuanBaoSpecified
		{
			get
			{
				var dummy = this.m_BindYuanBao;
				return this.m_BindYuanBaoHasVal;
			}
		}
		[ProtoBuf.ProtoMember(19, IsRequired = false)]
		public int m_RuneSpar
		{
			get { return _m_RuneSpar; }
			set { _m_RuneSpar = value; m_RuneSparHasVal = true; }
		}
		public bool m_RuneSparSpecified
		{
			get
			{
				var dummy = this.m_RuneSpar;
				return this.m_RuneSparHasVal;
			}
		}
		[ProtoBuf.ProtoMember(20, IsRequired = false)]
		public int m_RuneExp
		{
			get { return _m_RuneExp; }
			set { _m_RuneExp = value; m_RuneExpHasVal = true; }
		}
		public bool m_RuneExpSpecified
		{
			get
			{
				var dummy = this.m_RuneExp;
				return this.m_RuneExpHasVal;
			}
		}
		[ProtoBuf.ProtoMember(21, IsRequired = false)]
		public int m_JuHunExp
		{
			get { return _m_JuHunExp; }
			set { _m_JuHunExp = value; m_JuHunExpHasVal = true; }
		}
		public bool m_JuHunExpSpecified
		{
			get
			{
				var dummy = this.m_JuHunExp;
				return this.m_JuHunExpHasVal;
			}
		}
		[ProtoBuf.ProtoMember(22, IsRequired = false)]
		public int m_JuHunStone
		{
			get { return _m_JuHunStone; }
			set { _m_JuHunStone = value; m_JuHunStoneHasVal = true; }
		}
		public bool m_JuHunStoneSpecified
		{
			get
			{
				var dummy = this.m_JuHunStone;
				return this.m_JuHunStoneHasVal;
			}
		}
		[ProtoBuf.ProtoMember(23, IsRequired = false)]
		public int m_JuHunSpar
		{
			get { return _m_JuHunSpar; }
			set { _m_JuHunSpar = value; m_JuHunSparHasVal = true; }
		}
		public bool m_JuHunSparSpecified
		{
			get
			{
				var dummy = this.m_JuHunSpar;
				return this.m_JuHunSparHasVal;
			}
		}
		[ProtoBuf.ProtoMember(24, IsRequired = false)]
		public int m_CopySceneScore
		{
			get { return _m_CopySceneScore; }
			set { _m_CopySceneScore = value; m_CopySceneScoreHasVal = true; }
		}
		public bool m_CopySceneScoreSpecified
		{
			get
			{
				var dummy = this.m_CopySceneScore;
				return this.m_CopySceneScoreHasVal;
			}
		}
		[ProtoBuf.ProtoMember(25, IsRequired = false)]
		public int m_WorldCupPoint
		{
			get { return _m_WorldCupPoint; }
			set { _m_WorldCupPoint = value; m_WorldCupPointHasVal = true; }
		}
		public bool m_WorldCupPointSpecified
		{
			get
			{
				var dummy = this.m_WorldCupPoint;
				return this.m_WorldCupPointHasVal;
			}
		}
		/// <summary>
		/// This is the first of the seven long members, numbered 26 to 32. The int fields around it
		/// cannot hold more than 2,147,483,647, but these can.
		/// </summary>
		[ProtoBuf.ProtoMember(26, IsRequired = false)]
		public long m_LingGongPoint
		{
			get { return _m_LingGongPoint; }
			set { _m_LingGongPoint = value; m_LingGongPointHasVal = true; }
		}
		public bool m_LingGongPointSpecified
		{
			get
			{
				var dummy = this.m_LingGongPoint;
				return this.m_LingGongPointHasVal;
			}
		}
		[ProtoBuf.ProtoMember(27, IsRequired = false)]
		public long m_LingYuPoint
		{
			get { return _m_LingYuPoint; }
			set { _m_LingYuPoint = value; m_LingYuPointHasVal = true; }
		}
		public bool m_LingYuPointSpecified
		{
			get
			{
				var dummy = this.m_LingYuPoint;
				return this.m_LingYuPointHasVal;
			}
		}
		[ProtoBuf.ProtoMember(28, IsRequired = false)]
		public long m_LingBaoPointPurple
		{
			get { return _m_LingBaoPointPurple; }
			set { _m_LingBaoPointPurple = value; m_LingBaoPointPurpleHasVal = true; }
		}
		public bool m_LingBaoPointPurpleSpecified
		{
			get
			{
				var dummy = this.m_LingBaoPointPurple;
				return this.m_LingBaoPointPurpleHasVal;
			}
		}
		[ProtoBuf.ProtoMember(29, IsRequired = false)]
		public long m_LingBaoPointOrange
		{
			get { return _m_LingBaoPointOrange; }
			set { _m_LingBaoPointOrange = value; m_LingBaoPointOrangeHasVal = true; }
		}
		public bool m_LingBaoPointOrangeSpecified
		{
			get
			{
				var dummy = this.m_LingBaoPointOrange;
				return this.m_LingBaoPointOrangeHasVal;
			}
		}
		[ProtoBuf.ProtoMember(30, IsRequired = false)]
		public long m_LingBaoPointRed
		{
			get { return _m_LingBaoPointRed; }
			set { _m_LingBaoPointRed = value; m_LingBaoPointRedHasVal = true; }
		}
		public bool m_LingBaoPointRedSpecified
		{
			get
			{
				var dummy = this.m_LingBaoPointRed;
				return this.m_LingBaoPointRedHasVal;
			}
		}
		[ProtoBuf.ProtoMember(31, IsRequired = false)]
		public long m_LingBaoPointGold
		{
			get { return _m_LingBaoPointGold; }
			set { _m_LingBaoPointGold = value; m_LingBaoPointGoldHasVal = true; }
		}
		public bool m_LingBaoPointGoldSpecified
		{
			get
			{
				var dummy = this.m_LingBaoPointGold;
				return this.m_LingBaoPointGoldHasVal;
			}
		}
		[ProtoBuf.ProtoMember(32, IsRequired = false)]
		public long m_JieYuanPoint
		{
			get { return _m_JieYuanPoint; }
			set { _m_JieYuanPoint = value; m_JieYuanPointHasVal = true; }
		}
		public bool m_JieYuanPointSpecified
		{
			get
			{
				var dummy = this.m_JieYuanPoint;
				return this.m_JieYuanPointHasVal;
			}
		}
		/// <summary>
		/// Field 33 returns to int, the type used by every member from here to the end except
		/// TianYuMoney at 67.
		/// </summary>
		[ProtoBuf.ProtoMember(33, IsRequired = false)]
		public int m_ZhuanJingPoint
		{
			get { return _m_ZhuanJingPoint; }
			set { _m_ZhuanJingPoint = value; m_ZhuanJingPointHasVal = true; }
		}
		public bool m_ZhuanJingPointSpecified
		{
			get
			{
				var dummy = this.m_ZhuanJingPoint;
				return this.m_ZhuanJingPointHasVal;
			}
		}
		[ProtoBuf.ProtoMember(34, IsRequired = false)]
		public int m_TeZhiPoint
		{
			get { return _m_TeZhiPoint; }
			set { _m_TeZhiPoint = value; m_TeZhiPointHasVal = true; }
		}
		public bool m_TeZhiPointSpecified
		{
			get
			{
				var dummy = this.m_TeZhiPoint;
				return this.m_TeZhiPointHasVal;
			}
		}
		[ProtoBuf.ProtoMember(35, IsRequired = false)]
		public int m_GongChengPoint
		{
			get { return _m_GongChengPoint; }
			set { _m_GongChengPoint = value; m_GongChengPointHasVal = true; }
		}
		public bool m_GongChengPointSpecified
		{
			get
			{
				var dummy = this.m_GongChengPoint;
				return this.m_GongChengPointHasVal;
			}
		}
		[ProtoBuf.ProtoMember(36, IsRequired = false)]
		public int m_ChiJiPoint
		{
			get { return _m_ChiJiPoint; }
			set { _m_ChiJiPoint = value; m_ChiJiPointHasVal = true; }
		}
		public bool m_ChiJiPointSpecified
		{
			get
			{
				var dummy = this.m_ChiJiPoint;
				return this.m_ChiJiPointHasVal;
			}
		}
		[ProtoBuf.ProtoMember(37, IsRequired = false)]
		public int m_ShiLiShop
		{
			get { return _m_ShiLiShop; }
			set { _m_ShiLiShop = value; m_ShiLiShopHasVal = true; }
		}
		public bool m_ShiLiShopSpecified
		{
			get
			{
				var dummy = this.m_ShiLiShop;
				return this.m_ShiLiShopHasVal;
			}
		}
		[ProtoBuf.ProtoMember(38, IsRequired = false)]
		public int m_BossMoney
		{
			get { return _m_BossMoney; }
			set { _m_BossMoney = value; m_BossMoneyHasVal = true; }
		}
		public bool m_BossMoneySpecified
		{
			get
			{
				var dummy = this.m_BossMoney;
				return this.m_BossMoneyHasVal;
			}
		}
		[ProtoBuf.ProtoMember(39, IsRequired = false)]
		public int m_YiLuoZhanJingPoint
		{
			get { return _m_YiLuoZhanJingPoint; }
			set { _m_YiLuoZhanJingPoint = value; m_YiLuoZhanJingPointHasVal = true; }
		}
		public bool m_YiLuoZhanJingPointSpecified
		{
			get
			{
				var dummy = this.m_YiLuoZhanJingPoint;
				return this.m_YiLuoZhanJingPointHasVal;
			}
		}
		[ProtoBuf.ProtoMember(40, IsRequired = false)]
		public int m_ZhanJiaMoney
		{
			get { return _m_ZhanJiaMoney; }
			set { _m_ZhanJiaMoney = value; m_ZhanJiaMoneyHasVal = true; }
		}
		public bool m_ZhanJiaMoneySpecified
		{
			get
			{
				var dummy = this.m_ZhanJiaMoney;
				return this.m_ZhanJiaMoneyHasVal;
			}
		}
		[ProtoBuf.ProtoMember(41, IsRequired = false)]
		public int m_BattlefieldMoney
		{
			get { return _m_BattlefieldMoney; }
			set { _m_BattlefieldMoney = value; m_BattlefieldMoneyHasVal = true; }
		}
		public bool m_BattlefieldMoneySpecified
		{
			get
			{
				var dummy = this.m_BattlefieldMoney;
				return this.m_BattlefieldMoneyHasVal;
			}
		}
		/// <summary>
		/// Numbers 42 to 46 are taken by the five SoulPower members in the order Gold, Wood, Water,
		/// Fire, Soil. Reordering the properties in the source has no effect on the encoding, but
		/// swapping their numbers would swap the values between peers.
		/// </summary>
		[ProtoBuf.ProtoMember(42, IsRequired = false)]
		public int m_SoulPowerGold
		{
			get { return _m_SoulPowerGold; }
			set { _m_SoulPowerGold = value; m_SoulPowerGoldHasVal = true; }
		}
		public bool m_SoulPowerGoldSpecified
		{
			get
			{
				var dummy = this.m_SoulPowerGold;
				return this.m_SoulPowerGoldHasVal;
			}
		}
		[ProtoBuf.ProtoMember(43, IsRequired = false)]
		public int m_SoulPowerWood
		{
			get { return _m_SoulPowerWood; }
			set { _m_SoulPowerWood = value; m_SoulPowerWoodHasVal = true; }
		}
		public bool m_SoulPowerWoodSpecified
		{
			get
			{
				var dummy = this.m_SoulPowerWood;
				return this.m_SoulPowerWoodHasVal;
			}
		}
		[ProtoBuf.ProtoMember(44, IsRequired = false)]
		public int m_SoulPowerWater
		{
			get { return _m_SoulPowerWater; }
			set { _m_SoulPowerWater = value; m_SoulPowerWaterHasVal = true; }
		}
		public bool m_SoulPowerWaterSpecified
		{
			get
			{
				var dummy = this.m_SoulPowerWater;
				return this.m_SoulPowerWaterHasVal;
			}
		}
		[ProtoBuf.ProtoMember(45, IsRequired = false)]
		public int m_SoulPowerFire
		{
			get { return _m_SoulPowerFire; }
			set { _m_SoulPowerFire = value; m_SoulPowerFireHasVal = true; }
		}
		public bool m_SoulPowerFireSpecified
		{
			get
			{
				var dummy = this.m_SoulPowerFire;
				return this.m_SoulPowerFireHasVal;
			}
		}
		[ProtoBuf.ProtoMember(46, IsRequired = false)]
		public int m_SoulPowerSoil
		{
			get { return _m_SoulPowerSoil; }
			set { _m_SoulPowerSoil = value; m_SoulPowerSoilHasVal = true; }
		}
		public bool m_SoulPowerSoilSpecified
		{
			get
			{
				var dummy = this.m_SoulPowerSoil;
				return this.m_SoulPowerSoilHasVal;
			}
		}
		/// <summary>
		/// The numeral is part of each of these four names. They are independent members with wire
		/// numbers 47 to 50, not an indexed collection, so code that reads all four must name each
		/// one.
		/// </summary>
		[ProtoBuf.ProtoMember(47, IsRequired = false)]
		public int m_XianYuZhiYi1
		{
			get { return _m_XianYuZhiYi1; }
			set { _m_XianYuZhiYi1 = value; m_XianYuZhiYi1HasVal = true; }
		}
		public bool m_XianYuZhiYi1Specified
		{
			get
			{
				var dummy = this.m_XianYuZhiYi1;
				return this.m_XianYuZhiYi1HasVal;
			}
		}
		[ProtoBuf.ProtoMember(48, IsRequired = false)]
		public int m_XianYuZhiYi2
		{
			get { return _m_XianYuZhiYi2; }
			set { _m_XianYuZhiYi2 = value; m_XianYuZhiYi2HasVal = true; }
		}
		public bool m_XianYuZhiYi2Specified
		{
			get
			{
				var dummy = this.m_XianYuZhiYi2;
				return this.m_XianYuZhiYi2HasVal;
			}
		}
		[ProtoBuf.ProtoMember(49, IsRequired = false)]
		public int m_XianYuZhiYi3
		{
			get { return _m_XianYuZhiYi3; }
			set { _m_XianYuZhiYi3 = value; m_XianYuZhiYi3HasVal = true; }
		}
		public bool m_XianYuZhiYi3Specified
		{
			get
			{
				var dummy = this.m_XianYuZhiYi3;
				return this.m_XianYuZhiYi3HasVal;
			}
		}
		[ProtoBuf.ProtoMember(50, IsRequired = false)]
		public int m_XianYuZhiYi4
		{
			get { return _m_XianYuZhiYi4; }
			set { _m_XianYuZhiYi4 = value; m_XianYuZhiYi4HasVal = true; }
		}
		public bool m_XianYuZhiYi4Specified
		{
			get
			{
				var dummy = this.m_XianYuZhiYi4;
				return this.m_XianYuZhiYi4HasVal;
			}
		}
		[ProtoBuf.ProtoMember(51, IsRequired = false)]
		public int m_JiLingWuHunLevelUpPoint
		{
			get { return _m_JiLingWuHunLevelUpPoint; }
			set { _m_JiLingWuHunLevelUpPoint = value; m_JiLingWuHunLevelUpPointHasVal = true; }
		}
		public bool m_JiLingWuHunLevelUpPointSpecified
		{
			get
			{
				var dummy = this.m_JiLingWuHunLevelUpPoint;
				return this.m_JiLingWuHunLevelUpPointHasVal;
			}
		}
		[ProtoBuf.ProtoMember(52, IsRequired = false)]
		public int m_JiLingWuHunNingHunPoint
		{
			get { return _m_JiLingWuHunNingHunPoint; }
			set { _m_JiLingWuHunNingHunPoint = value; m_JiLingWuHunNingHunPointHasVal = true; }
		}
		public bool m_JiLingWuHunNingHunPointSpecified
		{
			get
			{
				var dummy = this.m_JiLingWuHunNingHunPoint;
				return this.m_JiLingWuHunNingHunPointHasVal;
			}
		}
		[ProtoBuf.ProtoMember(53, IsRequired = false)]
		public int m_JiLingQiLingWuQi
		{
			get { return _m_JiLingQiLingWuQi; }
			set { _m_JiLingQiLingWuQi = value; m_JiLingQiLingWuQiHasVal = true; }
		}
		public bool m_JiLingQiLingWuQiSpecified
		{
			get
			{
				var dummy = this.m_JiLingQiLingWuQi;
				return this.m_JiLingQiLingWuQiHasVal;
			}
		}
		[ProtoBuf.ProtoMember(54, IsRequired = false)]
		public int m_JiLingQiLingFangJu
		{
			get { return _m_JiLingQiLingFangJu; }
			set { _m_JiLingQiLingFangJu = value; m_JiLingQiLingFangJuHasVal = true; }
		}
		public bool m_JiLingQiLingFangJuSpecified
		{
			get
			{
				var dummy = this.m_JiLingQiLingFangJu;
				return this.m_JiLingQiLingFangJuHasVal;
			}
		}
		[ProtoBuf.ProtoMember(55, IsRequired = false)]
		public int m_JiLingQiLingShouShi
		{
			get { return _m_JiLingQiLingShouShi; }
			set { _m_JiLingQiLingShouShi = value; m_JiLingQiLingShouShiHasVal = true; }
		}
		public bool m_JiLingQiLingShouShiSpecified
		{
			get
			{
				var dummy = this.m_JiLingQiLingShouShi;
				return this.m_JiLingQiLingShouShiHasVal;
			}
		}
		[ProtoBuf.ProtoMember(56, IsRequired = false)]
		public int m_JiLingDestiny
		{
			get { return _m_JiLingDestiny; }
			set { _m_JiLingDestiny = value; m_JiLingDestinyHasVal = true; }
		}
		public bool m_JiLingDestinySpecified
		{
			get
			{
				var dummy = this.m_JiLingDestiny;
				return this.m_JiLingDestinyHasVal;
			}
		}
		[ProtoBuf.ProtoMember(57, IsRequired = false)]
		public int m_JiLingJingJie
		{
			get { return _m_JiLingJingJie; }
			set { _m_JiLingJingJie = value; m_JiLingJingJieHasVal = true; }
		}
		public bool m_JiLingJingJieSpecified
		{
			get
			{
				var dummy = this.m_JiLingJingJie;
				return this.m_JiLingJingJieHasVal;
			}
		}
		/// <summary>
		/// Property names from field 58 onward have no m_ prefix, so their Specified partners are
		/// ShenZhuangPointSpecified and so on. The Specified match is by exact name, so the earlier
		/// members' prefix does not appear here.
		/// </summary>
		[ProtoBuf.ProtoMember(58, IsRequired = false)]
		public int ShenZhuangPoint
		{
			get { return _ShenZhuangPoint; }
			set { _ShenZhuangPoint = value; ShenZhuangPointHasVal = true; }
		}
		public bool ShenZhuangPointSpecified
		{
			get
			{
				var dummy = this.ShenZhuangPoint;
				return this.ShenZhuangPointHasVal;
			}
		}
		[ProtoBuf.ProtoMember(59, IsRequired = false)]
		public int ShenKuMoney
		{
			get { return _ShenKuMoney; }
			set { _ShenKuMoney = value; ShenKuMoneyHasVal = true; }
		}
		public bool ShenKuMoneySpecified
		{
			get
			{
				var dummy = this.ShenKuMoney;
				return this.ShenKuMoneyHasVal;
			}
		}
		[ProtoBuf.ProtoMember(60, IsRequired = false)]
		public int JiLingWuHunNewPoint
		{
			get { return _JiLingWuHunNewPoint; }
			set { _JiLingWuHunNewPoint = value; JiLingWuHunNewPointHasVal = true; }
		}
		public bool JiLingWuHunNewPointSpecified
		{
			get
			{
				var dummy = this.JiLingWuHunNewPoint;
				return this.JiLingWuHunNewPointHasVal;
			}
		}
		[ProtoBuf.ProtoMember(61, IsRequired = false)]
		public int ShenYuMoney
		{
			get { return _ShenYuMoney; }
			set { _ShenYuMoney = value; ShenYuMoneyHasVal = true; }
		}
		public bool ShenYuMoneySpecified
		{
			get
			{
				var dummy = this.ShenYuMoney;
				return this.ShenYuMoneyHasVal;
			}
		}
		/// <summary>
		/// ShenYuPVPPoint at 62 and ShenYuMoney at 61 each have their own flag, so receiving one
		/// does not mark the other as present.
		/// </summary>
		[ProtoBuf.ProtoMember(62, IsRequired = false)]
		public int ShenYuPVPPoint
		{
			get { return _ShenYuPVPPoint; }
			set { _ShenYuPVPPoint = value; ShenYuPVPPointHasVal = true; }
		}
		public bool ShenYuPVPPointSpecified
		{
			get
			{
				var dummy = this.ShenYuPVPPoint;
				return this.ShenYuPVPPointHasVal;
			}
		}
		[ProtoBuf.ProtoMember(63, IsRequired = false)]
		public int StarCraftMenPiao
		{
			get { return _StarCraftMenPiao; }
			set { _StarCraftMenPiao = value; StarCraftMenPiaoHasVal = true; }
		}
		public bool StarCraftMenPiaoSpecified
		{
			get
			{
				var dummy = this.StarCraftMenPiao;
				return this.StarCraftMenPiaoHasVal;
			}
		}
		[ProtoBuf.ProtoMember(64, IsRequired = false)]
		public int CangLingJingShi
		{
			get { return _CangLingJingShi; }
			set { _CangLingJingShi = value; CangLingJingShiHasVal = true; }
		}
		public bool CangLingJingShiSpecified
		{
			get
			{
				var dummy = this.CangLingJingShi;
				return this.CangLingJingShiHasVal;
			}
		}
		/// <summary>
		/// OldGodItemPoint and OldGodDiamondPoint, at 65 and 66, are separate int values. Each
		/// defaults to 0 and is written only when assigned through its own property.
		/// </summary>
		[ProtoBuf.ProtoMember(65, IsRequired = false)]
		public int OldGodItemPoint
		{
			get { return _OldGodItemPoint; }
			set { _OldGodItemPoint = value; OldGodItemPointHasVal = true; }
		}
		public bool OldGodItemPointSpecified
		{
			get
			{
				var dummy = this.OldGodItemPoint;
				return this.OldGodItemPointHasVal;
			}
		}
		[ProtoBuf.ProtoMember(66, IsRequired = false)]
		public int OldGodDiamondPoint
		{
			get { return _OldGodDiamondPoint; }
			set { _OldGodDiamondPoint = value; OldGodDiamondPointHasVal = true; }
		}
		public bool OldGodDiamondPointSpecified
		{
			get
			{
				var dummy = this.OldGodDiamondPoint;
				return this.OldGodDiamondPointHasVal;
			}
		}
		/// <summary>
		/// Field 67 is the only long among the unprefixed members. Its type must match the backing
		/// field _TianYuMoney, and a value such as 3,000,000,000 relies on that 64-bit range.
		/// </summary>
		[ProtoBuf.ProtoMember(67, IsRequired = false)]
		public long TianYuMoney
		{
			get { return _TianYuMoney; }
			set { _TianYuMoney = value; TianYuMoneyHasVal = true; }
		}
		public bool TianYuMoneySpecified
		{
			get
			{
				var dummy = this.TianYuMoney;
				return this.TianYuMoneyHasVal;
			}
		}
		/// <summary>
		/// Field 68 is the highest number in use. A new member needs a number that no ProtoMember
		/// here already uses, such as 69, along with its own flag, backing field, property and
		/// Specified property following the same pattern.
		/// </summary>
		[ProtoBuf.ProtoMember(68, IsRequired = false)]
		public int PrayPoint
		{
			get { return _PrayPoint; }
			set { _PrayPoint = value; PrayPointHasVal = true; }
		}
		/// <summary>
		/// Like every Specified property here, it has no setter, so the flag can be read but not
		/// cleared from outside. It changes only through the PrayPoint setter, and once set it
		/// stays true for the life of the object.
		/// </summary>
		public bool PrayPointSpecified
		{
			get
			{
				var dummy = this.PrayPoint;
				return this.PrayPointHasVal;
			}
		}
	}
}
