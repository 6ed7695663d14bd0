/*
 * Holds the main player's attribute values as public fields, all starting at zero except m_MenPai
 * at -1. Several members are paired names for one value: m_nLevel forwards to Level, and MenPai,
 * Sex and the two ShenWangZhanJia values are properties over public m_ fields, so writing either
 * name changes the same storage. MaxExp is the only derived value, read from the level-exp table
 * on every access. The Get methods return their fields unchanged.
 */
using Shark;

/// <summary>
/// 主角属性（PlayerDataPool.AttrData）：等级、门派、性别、经验、血量和各项战斗属性，
/// 由属性同步消息的处理器写入，属性界面读取。Ex 开头的是额外加成的属性。
/// </summary>
public class RoleAttrData
{
	/// <summary>
	/// The real level storage; MaxExp builds its table id from it directly.
	/// </summary>
	public int Level = 0;
	// 等级（m_nLevel 是 Level 的另一个名字）
	public int m_nLevel
	{
		// An alias with no field of its own, so it can never differ from Level.
		get { return Level; }
		set { Level = value; }
	}
	/// <summary>
	/// -1 is the starting value, before a sect is set.
	/// </summary>
	public int m_MenPai = -1;
	public int MenPai
	{
		get { return m_MenPai; }
		set { m_MenPai = value; }
	}
	public int m_Sex = 0;
	public int Sex
	{
		get { return m_Sex; }
		set { m_Sex = value; }
	}

	// 战斗力
	public long CombatValue = 0;

	// 经验（MaxExp：当前等级升级所需的经验，取自升级经验表 LevelExp，Id 为 10000+等级）
	public long CurExp = 0;
	public long MaxExp
	{
		get
		{
			// Looked up on each read rather than cached, so it follows Level at once; e.g. Level
			// 45 reads row 10045.
			FB_LevelExp row = FB_LevelExpProvider.Instance.GetDataById(10000 + Level);
			// A missing row gives 0, so a ratio such as CurExp / MaxExp must guard against
			// dividing by zero.
			return row != null ? row.Exp : 0;
		}
	}

	// 血量
	public long CurHp = 0;
	/// <summary>
	/// MaxHP and BaseMaxHp are separate values; nothing here keeps CurHp within either of them.
	/// </summary>
	public long MaxHP = 0;
	public long BaseMaxHp = 0;

	public float AttackSpeed = 0f;
	// 移动速度（界面上按 x20 显示）
	public float MoveSpeed = 0f;

	// 神王战甲
	public int m_ShenWangZhanJiaAttack = 0;
	/// <summary>
	/// A property over the public m_ field above; both names reach the same int.
	/// </summary>
	public int ShenWangZhanJiaAttack
	{
		get { return m_ShenWangZhanJiaAttack; }
		set { m_ShenWangZhanJiaAttack = value; }
	}
	public int m_ShenWangZhanJiaDefence = 0;
	public int ShenWangZhanJiaDefence
	{
		get { return m_ShenWangZhanJiaDefence; }
		set { m_ShenWangZhanJiaDefence = value; }
	}

	// 基础战斗属性
	public int PAttack = 0;
	public int MAttack = 0;
	public int PMDefence = 0;
	public int Critical = 0;
	public int Hit = 0;
	public int Miss = 0;
	public int ElemAttack = 0;
	public int ElemDefence = 0;
	public int DamageIncPercent = 0;
	public int PMDamageDecPercent = 0;
	public int CritDamInc = 0;
	public int CritDamDec = 0;
	public int HuiXinHitRate = 0;
	public int HXDamageIncPercent = 0;
	public int PMAttack = 0;
	public int Penetrate = 0;
	public int Tenacity = 0;
	public int DamageDec = 0;
	public int DamageInc = 0;
	public int ShanBiLv = 0;
	public int BlockPercent = 0;
	/// <summary>
	/// BlockIncPerent and BlockIncPercent further down are two separate fields, so writing one
	/// leaves the other unchanged.
	/// </summary>
	public int BlockIncPerent = 0;
	public int BlockDecPercent = 0;
	public int PenetrationPercent = 0;
	public int NormalBattleHealing = 0;
	public int SkillDamageDelPercent = 0;
	public int DeCritical = 0;
	public int SkillDamageIncPercent = 0;
	public int AttackRecoverHp = 0;
	public int XuanMingAttack = 0;
	public int XuanMingDefence = 0;
	public int ChunYangAttack = 0;
	public int ChunYangDefence = 0;
	public int WuJiAttack = 0;
	public int WuJiDefence = 0;
	public int BasePMDefence = 0;
	public int RealmSuppressPercent = 0;
	public int RealmResistPercent = 0;
	public int PVPDamageIncPercent = 0;
	public int PVPDamageDecPercent = 0;
	public int GoldAttackIce = 0;
	public int GoldDefenceIce = 0;
	public int GoldAttackFire = 0;
	public int GoldDefenceFire = 0;
	public int GoldAttackThunder = 0;
	public int GoldDefenceThunder = 0;
	public int GoldAttackElectric = 0;
	public int GoldDefenceElectric = 0;
	public int GoldAttackForst = 0;
	public int GoldDefenceForst = 0;
	public int GoldAttackSnow = 0;
	public int GoldDefenceSnow = 0;
	public int ShenYuHitPercent = 0;
	public int ShenYuMissPercent = 0;
	public int ShenYuPercent = 0;
	public int ShenYuIncPercent = 0;
	public int ShenJiPercent = 0;
	public int ShenJiDelPercent = 0;
	public int ShenJiDamIncPercent = 0;
	public int ShenJiDamDelPercent = 0;
	public int HuiXinHitDecRate = 0;
	public int HuiXinDamageDecPercent = 0;
	/// <summary>
	/// Separate from DamageIncPercent; GetDamageIncPercent returns only that other field.
	/// </summary>
	public int DamageIncPercent1 = 0;
	/// <summary>
	/// Not the same field as BlockIncPerent above.
	/// </summary>
	public int BlockIncPercent = 0;
	public int DamageUpPercent = 0;
	public int PMDamageDownPercent = 0;

	// 神通伤害加成
	public int ShenTongPVPDamageIncPercent = 0;
	/// <summary>
	/// The two PVE variants are kept as separate fields and are not combined with the PVP one here.
	/// </summary>
	public int ShenTongPVEDamageIncPercent1 = 0;
	public int ShenTongPVEDamageIncPercent2 = 0;

	// 星火、星辉、星魂的攻防
	public int XingHuoAttack = 0;
	public int XingHuoDefense = 0;
	public int XingHuiAttack = 0;
	public int XingHuiDefense = 0;
	public int XingHunAttack = 0;
	public int XingHunDefense = 0;

	// 其它
	public int PVPDamDelPercent1 = 0;
	public int PVPDamIncPercent1 = 0;
	public int ShenWangZhanJiaDamInc = 0;
	public int SoulRingAttack = 0;
	public int SoulRingDamInc = 0;
	/// <summary>
	/// Stored beside Miss and Hit; no code here derives one from the other.
	/// </summary>
	public int BaseMiss = 0;
	public int BaseHit = 0;
	public int YuanShenAddExpRate = 0;
	public int MaxLingGangValue = 0;
	public int AutoPickUp = 0;
	public int CurAp = 0;
	public int MaxAp = 0;
	public int OffLineExp = 0;

	// 额外加成属性
	public int ExAbsoluteHitPercent = 0;
	public int ExAbsoluteMissPercent = 0;
	public int ExBlockDecPercent = 0;
	public int ExBlockIncPercent = 0;
	public int ExBlockPercent = 0;
	public int ExCritDamDec = 0;
	public int ExCritDamInc = 0;
	public int ExCritical = 0;
	public int ExDamageDec = 0;
	public int ExDamageDecBuffPercent = 0;
	public int ExDamageDecPercent = 0;
	public int ExDamageInc = 0;
	public int ExDamageIncBuffPercent = 0;
	public int ExDamageIncPercent = 0;
	public int ExDeCritical = 0;
	public int ExDefenceDecAntiPercent = 0;
	public int ExDefenceDecPercent = 0;
	public int ExHXDamageIncPercent = 0;
	public int ExHit = 0;
	public int ExHpDecAntiMaxPercent = 0;
	public int ExHpDecMaxPercent = 0;
	public int ExHpMax = 0;
	public int ExHuiXinDamageDecPrecent = 0;
	public int ExHuiXinHitDecRate = 0;
	public int ExHuiXinHitRate = 0;
	public int ExIgnoreDefAntiPercent = 0;
	public int ExIgnoreDefPercent = 0;
	public int ExMiss = 0;
	public int ExPMAttack = 0;
	public int ExPMDefence = 0;
	public int ExPVPDamageDecBuffPercent = 0;
	public int ExPVPDamageDecPercent = 0;
	public int ExPVPDamageIncBuffPercent = 0;
	public int ExPVPDamageIncPercent = 0;
	public int ExPenetrationPercent = 0;
	public int ExSkillDamageDelPercent = 0;
	public int ExSkillDamageIncPercent = 0;
	public int ExSkillDecPercent = 0;
	public int ExSkillIncPercent = 0;

	// 伤害加深百分比
	public int GetDamageIncPercent()
	{
		// Returns the field with no adjustment; Ex bonuses such as ExDamageIncPercent are not
		// added in.
		return DamageIncPercent;
	}

	// 伤害减免百分比
	public int GetPMDamageDecPercent()
	{
		// Returns PMDamageDecPercent alone; ExDamageDecPercent is not added in.
		return PMDamageDecPercent;
	}

	// 伤害提升百分比
	public int GetDamageUpPercent()
	{
		// Plain read of DamageUpPercent, which is a different field from DamageIncPercent.
		return DamageUpPercent;
	}

	// 伤害降低百分比
	public int GetPMDamageDownPercent()
	{
		// Plain read of PMDamageDownPercent, which is a different field from PMDamageDecPercent.
		return PMDamageDownPercent;
	}
}
