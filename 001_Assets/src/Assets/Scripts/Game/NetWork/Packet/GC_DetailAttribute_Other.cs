/*
 * Fills the OtherPlayerData record held by GameManager from a server message describing another
 * player's detailed attributes, then opens an inspection window. The record is cleaned first and
 * each attribute is copied only when the message marks it specified, so one message can carry any
 * subset. A few fields (avatar color list, partner name, hair id) are written regardless. The
 * team-member and guild-member request flags pick the window. The plain player-detail window gets
 * the message through a load callback that fires the target-info event and positions the panel,
 * and a further block of attributes is written after the window calls.
 */
using System;
using Games.EquipModle;
using Games.GlobeDefine;
using Shark;
using UnityEngine;

/// <summary>
/// Static handler with no state of its own; every result lands in
/// GameManager.gameManager.OtherPlayerData, so each message works on the same record the previous
/// one filled.
/// </summary>
public class GCDetailAttrib_OtherHandler
{
	/// <summary>
	/// Takes the message as object like the other packet handlers here; anything that is not a
	/// GC_DetailAttribute_Other returns without touching the record or the UI.
	/// </summary>
	public static void Execute(object msg)
	{
		GC_DetailAttribute_Other gcdetailAttribute_Other = msg as GC_DetailAttribute_Other;
		if (gcdetailAttribute_Other == null)
		{
			return;
		}
		// CleanUp is called before any field is copied. Because each later field is written only
		// when its Specified flag is set, whatever CleanUp leaves in the record is what an
		// unspecified field keeps.
		GameManager.gameManager.OtherPlayerData.CleanUp();
		// Pattern for the rest of the method: the Specified flag guards each value, so an unset
		// field never writes its default. A message carrying only Level and UserName changes just
		// those two, besides the few unconditional fields.
		if (gcdetailAttribute_Other.SexSpecified)
		{
			GameManager.gameManager.OtherPlayerData.Sex = gcdetailAttribute_Other.Sex;
		}
		if (gcdetailAttribute_Other.HpMaxSpecified)
		{
			GameManager.gameManager.OtherPlayerData.HpMax = gcdetailAttribute_Other.HpMax;
		}
		if (gcdetailAttribute_Other.PAttackSpecified)
		{
			GameManager.gameManager.OtherPlayerData.PAttack = gcdetailAttribute_Other.PAttack;
		}
		if (gcdetailAttribute_Other.MAttackSpecified)
		{
			GameManager.gameManager.OtherPlayerData.MAttack = gcdetailAttribute_Other.MAttack;
		}
		if (gcdetailAttribute_Other.PMDefenceSpecified)
		{
			GameManager.gameManager.OtherPlayerData.PMDefence = gcdetailAttribute_Other.PMDefence;
		}
		if (gcdetailAttribute_Other.CriticalSpecified)
		{
			GameManager.gameManager.OtherPlayerData.Critical = gcdetailAttribute_Other.Critical;
		}
		if (gcdetailAttribute_Other.HitSpecified)
		{
			GameManager.gameManager.OtherPlayerData.Hit = gcdetailAttribute_Other.Hit;
		}
		if (gcdetailAttribute_Other.MissSpecified)
		{
			GameManager.gameManager.OtherPlayerData.Miss = gcdetailAttribute_Other.Miss;
		}
		if (gcdetailAttribute_Other.AttackSpeedSpecified)
		{
			GameManager.gameManager.OtherPlayerData.AttackSpeed = gcdetailAttribute_Other.AttackSpeed;
		}
		if (gcdetailAttribute_Other.MoveSpeedSpecified)
		{
			GameManager.gameManager.OtherPlayerData.MoveSpeed = gcdetailAttribute_Other.MoveSpeed;
		}
		if (gcdetailAttribute_Other.ElemAttackSpecified)
		{
			GameManager.gameManager.OtherPlayerData.ElemAttack = gcdetailAttribute_Other.ElemAttack;
		}
		if (gcdetailAttribute_Other.ElemDefenceSpecified)
		{
			GameManager.gameManager.OtherPlayerData.ElemDefence = gcdetailAttribute_Other.ElemDefence;
		}
		if (gcdetailAttribute_Other.DamageIncPercentSpecified)
		{
			GameManager.gameManager.OtherPlayerData.DamageIncPercent = gcdetailAttribute_Other.DamageIncPercent;
		}
		if (gcdetailAttribute_Other.PMDamageDecPercentSpecified)
		{
			GameManager.gameManager.OtherPlayerData.PMDamageDecPercent = gcdetailAttribute_Other.PMDamageDecPercent;
		}
		if (gcdetailAttribute_Other.CritDamIncSpecified)
		{
			GameManager.gameManager.OtherPlayerData.CritDamInc = gcdetailAttribute_Other.CritDamInc;
		}
		if (gcdetailAttribute_Other.CritDamDecSpecified)
		{
			GameManager.gameManager.OtherPlayerData.CritDamDec = gcdetailAttribute_Other.CritDamDec;
		}
		if (gcdetailAttribute_Other.HuiXinHitRateSpecified)
		{
			GameManager.gameManager.OtherPlayerData.HuiXinHitRate = gcdetailAttribute_Other.HuiXinHitRate;
		}
		if (gcdetailAttribute_Other.HXDamageIncPercentSpecified)
		{
			GameManager.gameManager.OtherPlayerData.HXDamageIncPercent = gcdetailAttribute_Other.HXDamageIncPercent;
		}
		// MenPai, name, level and ObjId are set before the window branch; the team-member path
		// reads Name, Level and ObjId back from the record for its event.
		if (gcdetailAttribute_Other.MenPaiSpecified)
		{
			GameManager.gameManager.OtherPlayerData.MenPai = gcdetailAttribute_Other.MenPai;
		}
		if (gcdetailAttribute_Other.UserNameSpecified)
		{
			GameManager.gameManager.OtherPlayerData.Name = gcdetailAttribute_Other.UserName;
		}
		if (gcdetailAttribute_Other.LevelSpecified)
		{
			GameManager.gameManager.OtherPlayerData.Level = gcdetailAttribute_Other.Level;
		}
		if (gcdetailAttribute_Other.HuaShenLevelSpecified)
		{
			GameManager.gameManager.OtherPlayerData.HuaShenLevel = gcdetailAttribute_Other.HuaShenLevel;
		}
		if (gcdetailAttribute_Other.ObjIdSpecified)
		{
			GameManager.gameManager.OtherPlayerData.ObjId = gcdetailAttribute_Other.ObjId;
		}
		if (gcdetailAttribute_Other.GuidSpecified)
		{
			GameManager.gameManager.OtherPlayerData.Guid = gcdetailAttribute_Other.Guid;
		}
		if (gcdetailAttribute_Other.TeamIdSpecified)
		{
			GameManager.gameManager.OtherPlayerData.TeamId = gcdetailAttribute_Other.TeamId;
		}
		if (gcdetailAttribute_Other.TeamMemberCountSpecified)
		{
			GameManager.gameManager.OtherPlayerData.TeamMemberCount = gcdetailAttribute_Other.TeamMemberCount;
		}
		if (gcdetailAttribute_Other.CurrentTitleSpecified)
		{
			GameManager.gameManager.OtherPlayerData.CurrentTitle = gcdetailAttribute_Other.CurrentTitle;
		}
		if (gcdetailAttribute_Other.AvatarColorChangeSpecified)
		{
			GameManager.gameManager.OtherPlayerData.AvatarColorChange = gcdetailAttribute_Other.AvatarColorChange;
		}
		// AvatarColorInfos has no Specified guard and always takes whatever list the message
		// carries, unlike the AvatarColorChange value above it.
		GameManager.gameManager.OtherPlayerData.AvatarColorInfos = gcdetailAttribute_Other.AvatarColorInfo;
		if (gcdetailAttribute_Other.GuildNameSpecified)
		{
			GameManager.gameManager.OtherPlayerData.GuildName = gcdetailAttribute_Other.GuildName;
		}
		if (gcdetailAttribute_Other.GuildPositionSpecified)
		{
			// The record's property is GuildPostition while the message's is GuildPosition.
			GameManager.gameManager.OtherPlayerData.GuildPostition = gcdetailAttribute_Other.GuildPosition;
		}
		if (gcdetailAttribute_Other.ClothModelIdSpecified)
		{
			GameManager.gameManager.OtherPlayerData.ClothModelId = gcdetailAttribute_Other.ClothModelId;
		}
		if (gcdetailAttribute_Other.WeaponModelIdSpecified)
		{
			GameManager.gameManager.OtherPlayerData.WeaponModelId = gcdetailAttribute_Other.WeaponModelId;
		}
		if (gcdetailAttribute_Other.BigLevelSpecified)
		{
			GameManager.gameManager.OtherPlayerData.BigLevel = gcdetailAttribute_Other.BigLevel;
		}
		if (gcdetailAttribute_Other.SmallLevelSpecified)
		{
			GameManager.gameManager.OtherPlayerData.SmallLevel = gcdetailAttribute_Other.SmallLevel;
		}
		if (gcdetailAttribute_Other.ChangeJobLevelSpecified)
		{
			GameManager.gameManager.OtherPlayerData.ChangeJobLevel = gcdetailAttribute_Other.ChangeJobLevel;
		}
		if (gcdetailAttribute_Other.CombatPowerSpecified)
		{
			GameManager.gameManager.OtherPlayerData.CombatPower = gcdetailAttribute_Other.CombatPower;
		}
		// FillOtherEquips is called only for a non-null list with at least one entry; a null or
		// empty list leaves the record's equipment as CleanUp left it.
		if (gcdetailAttribute_Other.OtherEquipList != null && gcdetailAttribute_Other.OtherEquipList.Count > 0)
		{
			GameManager.gameManager.OtherPlayerData.FillOtherEquips(gcdetailAttribute_Other.OtherEquipList);
		}
		if (gcdetailAttribute_Other.PMAttackSpecified)
		{
			GameManager.gameManager.OtherPlayerData.PMAttack = gcdetailAttribute_Other.PMAttack;
		}
		if (gcdetailAttribute_Other.WingIdSpecified)
		{
			GameManager.gameManager.OtherPlayerData.WingId = gcdetailAttribute_Other.WingId;
		}
		if (gcdetailAttribute_Other.PenetrateSpecified)
		{
			GameManager.gameManager.OtherPlayerData.Penetrate = gcdetailAttribute_Other.Penetrate;
		}
		if (gcdetailAttribute_Other.TenacitySpecified)
		{
			GameManager.gameManager.OtherPlayerData.Tenacity = gcdetailAttribute_Other.Tenacity;
		}
		if (gcdetailAttribute_Other.DamageDecSpecified)
		{
			GameManager.gameManager.OtherPlayerData.DamageDec = gcdetailAttribute_Other.DamageDec;
		}
		if (gcdetailAttribute_Other.DamageIncSpecified)
		{
			GameManager.gameManager.OtherPlayerData.DamageInc = gcdetailAttribute_Other.DamageInc;
		}
		if (gcdetailAttribute_Other.ShanBiLvSpecified)
		{
			GameManager.gameManager.OtherPlayerData.ShanBiLv = gcdetailAttribute_Other.ShanBiLv;
		}
		// DamageIncPercent1 to 8 and PMDamageDecPercent1 to 7 map one-to-one onto same-numbered
		// record fields; the two groups hold eight and seven slots.
		if (gcdetailAttribute_Other.DamageIncPercent1Specified)
		{
			GameManager.gameManager.OtherPlayerData.DamageIncPercent1 = gcdetailAttribute_Other.DamageIncPercent1;
		}
		if (gcdetailAttribute_Other.DamageIncPercent2Specified)
		{
			GameManager.gameManager.OtherPlayerData.DamageIncPercent2 = gcdetailAttribute_Other.DamageIncPercent2;
		}
		if (gcdetailAttribute_Other.DamageIncPercent3Specified)
		{
			GameManager.gameManager.OtherPlayerData.DamageIncPercent3 = gcdetailAttribute_Other.DamageIncPercent3;
		}
		if (gcdetailAttribute_Other.DamageIncPercent4Specified)
		{
			GameManager.gameManager.OtherPlayerData.DamageIncPercent4 = gcdetailAttribute_Other.DamageIncPercent4;
		}
		if (gcdetailAttribute_Other.DamageIncPercent5Specified)
		{
			GameManager.gameManager.OtherPlayerData.DamageIncPercent5 = gcdetailAttribute_Other.DamageIncPercent5;
		}
		if (gcdetailAttribute_Other.DamageIncPercent6Specified)
		{
			GameManager.gameManager.OtherPlayerData.DamageIncPercent6 = gcdetailAttribute_Other.DamageIncPercent6;
		}
		if (gcdetailAttribute_Other.DamageIncPercent7Specified)
		{
			GameManager.gameManager.OtherPlayerData.DamageIncPercent7 = gcdetailAttribute_Other.DamageIncPercent7;
		}
		if (gcdetailAttribute_Other.DamageIncPercent8Specified)
		{
			GameManager.gameManager.OtherPlayerData.DamageIncPercent8 = gcdetailAttribute_Other.DamageIncPercent8;
		}
		if (gcdetailAttribute_Other.PMDamageDecPercent1Specified)
		{
			GameManager.gameManager.OtherPlayerData.PMDamageDecPercent1 = gcdetailAttribute_Other.PMDamageDecPercent1;
		}
		if (gcdetailAttribute_Other.PMDamageDecPercent2Specified)
		{
			GameManager.gameManager.OtherPlayerData.PMDamageDecPercent2 = gcdetailAttribute_Other.PMDamageDecPercent2;
		}
		if (gcdetailAttribute_Other.PMDamageDecPercent3Specified)
		{
			GameManager.gameManager.OtherPlayerData.PMDamageDecPercent3 = gcdetailAttribute_Other.PMDamageDecPercent3;
		}
		if (gcdetailAttribute_Other.PMDamageDecPercent4Specified)
		{
			GameManager.gameManager.OtherPlayerData.PMDamageDecPercent4 = gcdetailAttribute_Other.PMDamageDecPercent4;
		}
		if (gcdetailAttribute_Other.PMDamageDecPercent5Specified)
		{
			GameManager.gameManager.OtherPlayerData.PMDamageDecPercent5 = gcdetailAttribute_Other.PMDamageDecPercent5;
		}
		if (gcdetailAttribute_Other.PMDamageDecPercent6Specified)
		{
			GameManager.gameManager.OtherPlayerData.PMDamageDecPercent6 = gcdetailAttribute_Other.PMDamageDecPercent6;
		}
		if (gcdetailAttribute_Other.PMDamageDecPercent7Specified)
		{
			GameManager.gameManager.OtherPlayerData.PMDamageDecPercent7 = gcdetailAttribute_Other.PMDamageDecPercent7;
		}
		if (gcdetailAttribute_Other.BlockPercentSpecified)
		{
			GameManager.gameManager.OtherPlayerData.BlockPercent = gcdetailAttribute_Other.BlockPercent;
		}
		if (gcdetailAttribute_Other.BlockIncPerentSpecified)
		{
			GameManager.gameManager.OtherPlayerData.BlockIncPerent = gcdetailAttribute_Other.BlockIncPerent;
		}
		if (gcdetailAttribute_Other.BlockDecPercentSpecified)
		{
			GameManager.gameManager.OtherPlayerData.BlockDecPercent = gcdetailAttribute_Other.BlockDecPercent;
		}
		if (gcdetailAttribute_Other.PenetrationPercentSpecified)
		{
			GameManager.gameManager.OtherPlayerData.PenetrationPercent = gcdetailAttribute_Other.PenetrationPercent;
		}
		// The message spells this ActivityAvatarId and the record spells it ActivityAvatarID.
		if (gcdetailAttribute_Other.ActivityAvatarIdSpecified)
		{
			GameManager.gameManager.OtherPlayerData.ActivityAvatarID = gcdetailAttribute_Other.ActivityAvatarId;
		}
		if (gcdetailAttribute_Other.NormalBattleHealingSpecified)
		{
			GameManager.gameManager.OtherPlayerData.NormalBattleHealing = gcdetailAttribute_Other.NormalBattleHealing;
		}
		if (gcdetailAttribute_Other.SkillDamageDelPercentSpecified)
		{
			GameManager.gameManager.OtherPlayerData.SkillDamageDelPercent = gcdetailAttribute_Other.SkillDamageDelPercent;
		}
		// PartnerName is reset to an empty string before the check, so a message without a partner
		// name leaves it empty whatever CleanUp did.
		GameManager.gameManager.OtherPlayerData.PartnerName = "";
		if (gcdetailAttribute_Other.PartnerNameSpecified)
		{
			GameManager.gameManager.OtherPlayerData.PartnerName = gcdetailAttribute_Other.PartnerName;
		}
		if (gcdetailAttribute_Other.DeCriticalSpecified)
		{
			GameManager.gameManager.OtherPlayerData.DeCritical = gcdetailAttribute_Other.DeCritical;
		}
		if (gcdetailAttribute_Other.SkillDamageIncPercentSpecified)
		{
			GameManager.gameManager.OtherPlayerData.SkillDamageIncPercent = gcdetailAttribute_Other.SkillDamageIncPercent;
		}
		if (gcdetailAttribute_Other.AttackRecoverHpSpecified)
		{
			GameManager.gameManager.OtherPlayerData.AttackRecoverHp = gcdetailAttribute_Other.AttackRecoverHp;
		}
		if (gcdetailAttribute_Other.XuanMingAttackSpecified)
		{
			GameManager.gameManager.OtherPlayerData.XuanMingAttack = gcdetailAttribute_Other.XuanMingAttack;
		}
		if (gcdetailAttribute_Other.XuanMingDefenceSpecified)
		{
			GameManager.gameManager.OtherPlayerData.XuanMingDefence = gcdetailAttribute_Other.XuanMingDefence;
		}
		if (gcdetailAttribute_Other.ChunYangAttackSpecified)
		{
			GameManager.gameManager.OtherPlayerData.ChunYangAttack = gcdetailAttribute_Other.ChunYangAttack;
		}
		if (gcdetailAttribute_Other.ChunYangDefenceSpecified)
		{
			GameManager.gameManager.OtherPlayerData.ChunYangDefence = gcdetailAttribute_Other.ChunYangDefence;
		}
		if (gcdetailAttribute_Other.WuJiAttackSpecified)
		{
			GameManager.gameManager.OtherPlayerData.WuJiAttack = gcdetailAttribute_Other.WuJiAttack;
		}
		if (gcdetailAttribute_Other.WuJiDefenceSpecified)
		{
			GameManager.gameManager.OtherPlayerData.WuJiDefence = gcdetailAttribute_Other.WuJiDefence;
		}
		if (gcdetailAttribute_Other.HeadPeiShiIdSpecified)
		{
			GameManager.gameManager.OtherPlayerData.HeadPeiShiId = gcdetailAttribute_Other.HeadPeiShiId;
		}
		if (gcdetailAttribute_Other.XingHunSelectIdSpecified)
		{
			GameManager.gameManager.OtherPlayerData.XingHunSelectId = gcdetailAttribute_Other.XingHunSelectId;
		}
		if (gcdetailAttribute_Other.BasePMDefenceSpecified)
		{
			GameManager.gameManager.OtherPlayerData.BasePMDefence = gcdetailAttribute_Other.BasePMDefence;
		}
		// The message's KneadFaceFinalData is stored in the record's KneadFaceData.
		if (gcdetailAttribute_Other.KneadFaceFinalDataSpecified)
		{
			GameManager.gameManager.OtherPlayerData.KneadFaceData = gcdetailAttribute_Other.KneadFaceFinalData;
		}
		// HairId has no Specified guard and is always copied, so an unset field writes the
		// message's default value.
		GameManager.gameManager.OtherPlayerData.HairId = gcdetailAttribute_Other.HairId;
		// Exactly one window path runs. A team-member request takes precedence over a guild-member
		// request, and with neither flag both set and true the PlayerDetail window opens. A flag
		// that is specified but false counts as unset.
		if (gcdetailAttribute_Other.TeamMemberRequestSpecified && gcdetailAttribute_Other.TeamMemberRequest)
		{
			UIManager.ShowUI(UIInfo.OtherPlayerSummolPartnerUI, null, Array.Empty<object>());
			// Name, Level and ObjId come from the record rather than the message, so an
			// unspecified one sends the value the record already held.
			OtherPlayerData otherPlayerData = GameManager.gameManager.OtherPlayerData;
			CEventManager.Instance.FireEvent<string, int, int>(EEventType.Event_LookTargetInfo_Other, otherPlayerData.Name, otherPlayerData.Level, otherPlayerData.ObjId);
		}
		else if (gcdetailAttribute_Other.GuildMemberRequestSpecified && gcdetailAttribute_Other.GuildMemberRequest)
		{
			// The guild member detail window is closed before the partner window is shown.
			UIManager.CloseUI(UIInfo.GuildMemberDetailInfo, true, false, null, Array.Empty<object>());
			UIManager.ShowUI(UIInfo.OtherPlayerSummolPartnerUI, null, Array.Empty<object>());
		}
		else
		{
			// The message itself is the only parameter handed to ShowUI; OpenUIOnCall_PlayerDetail
			// takes it back out of vParam[0] when the window is ready.
			UIManager.ShowUI(UIInfo.PlayerDetail, OpenUIOnCall_PlayerDetail, new object[]
			{
				gcdetailAttribute_Other
			});
		}
		// The fields from here on are written after the window calls above. Anything ShowUI runs
		// before returning would see their earlier record values, not this message's.
		if (gcdetailAttribute_Other.ShenTongPVPSpecified)
		{
			// ShenTongPVP is stored as ShenTongPVPDamageIncPercent, and ShenTongPVE1 and
			// ShenTongPVE2 as ShenTongPVEDamageIncPercent1 and 2.
			GameManager.gameManager.OtherPlayerData.ShenTongPVPDamageIncPercent = gcdetailAttribute_Other.ShenTongPVP;
		}
		if (gcdetailAttribute_Other.ShenTongPVE1Specified)
		{
			GameManager.gameManager.OtherPlayerData.ShenTongPVEDamageIncPercent1 = gcdetailAttribute_Other.ShenTongPVE1;
		}
		if (gcdetailAttribute_Other.ShenTongPVE2Specified)
		{
			GameManager.gameManager.OtherPlayerData.ShenTongPVEDamageIncPercent2 = gcdetailAttribute_Other.ShenTongPVE2;
		}
		if (gcdetailAttribute_Other.RealmSuppressPercentSpecified)
		{
			GameManager.gameManager.OtherPlayerData.RealmSuppressPercent = gcdetailAttribute_Other.RealmSuppressPercent;
		}
		if (gcdetailAttribute_Other.RealmResistPercentSpecified)
		{
			GameManager.gameManager.OtherPlayerData.RealmResistPercent = gcdetailAttribute_Other.RealmResistPercent;
		}
		if (gcdetailAttribute_Other.PVPDamageIncPercentSpecified)
		{
			GameManager.gameManager.OtherPlayerData.PVPDamageIncPercent = gcdetailAttribute_Other.PVPDamageIncPercent;
		}
		if (gcdetailAttribute_Other.PVPDamageDecPercentSpecified)
		{
			GameManager.gameManager.OtherPlayerData.PVPDamageDecPercent = gcdetailAttribute_Other.PVPDamageDecPercent;
		}
		// The XingHuo, XingHui and XingHun groups each carry attack, defense and an increase
		// percent: nine guarded fields copied under unchanged names.
		if (gcdetailAttribute_Other.XingHuoAttackSpecified)
		{
			GameManager.gameManager.OtherPlayerData.XingHuoAttack = gcdetailAttribute_Other.XingHuoAttack;
		}
		if (gcdetailAttribute_Other.XingHuoDefenseSpecified)
		{
			GameManager.gameManager.OtherPlayerData.XingHuoDefense = gcdetailAttribute_Other.XingHuoDefense;
		}
		if (gcdetailAttribute_Other.XingHuiAttackSpecified)
		{
			GameManager.gameManager.OtherPlayerData.XingHuiAttack = gcdetailAttribute_Other.XingHuiAttack;
		}
		if (gcdetailAttribute_Other.XingHuiDefenseSpecified)
		{
			GameManager.gameManager.OtherPlayerData.XingHuiDefense = gcdetailAttribute_Other.XingHuiDefense;
		}
		if (gcdetailAttribute_Other.XingHunAttackSpecified)
		{
			GameManager.gameManager.OtherPlayerData.XingHunAttack = gcdetailAttribute_Other.XingHunAttack;
		}
		if (gcdetailAttribute_Other.XingHunDefenseSpecified)
		{
			GameManager.gameManager.OtherPlayerData.XingHunDefense = gcdetailAttribute_Other.XingHunDefense;
		}
		if (gcdetailAttribute_Other.XingHuoIncPercentSpecified)
		{
			GameManager.gameManager.OtherPlayerData.XingHuoIncPercent = gcdetailAttribute_Other.XingHuoIncPercent;
		}
		if (gcdetailAttribute_Other.XingHuiIncPercentSpecified)
		{
			GameManager.gameManager.OtherPlayerData.XingHuiIncPercent = gcdetailAttribute_Other.XingHuiIncPercent;
		}
		if (gcdetailAttribute_Other.XingHunIncPercentSpecified)
		{
			GameManager.gameManager.OtherPlayerData.XingHunIncPercent = gcdetailAttribute_Other.XingHunIncPercent;
		}
		// Gold attack and defence pairs cover Electric, Forst, Snow, Ice, Fire and Thunder: twelve
		// guarded fields copied under unchanged names.
		if (gcdetailAttribute_Other.GoldAttackElectricSpecified)
		{
			GameManager.gameManager.OtherPlayerData.GoldAttackElectric = gcdetailAttribute_Other.GoldAttackElectric;
		}
		if (gcdetailAttribute_Other.GoldDefenceElectricSpecified)
		{
			GameManager.gameManager.OtherPlayerData.GoldDefenceElectric = gcdetailAttribute_Other.GoldDefenceElectric;
		}
		if (gcdetailAttribute_Other.GoldAttackForstSpecified)
		{
			GameManager.gameManager.OtherPlayerData.GoldAttackForst = gcdetailAttribute_Other.GoldAttackForst;
		}
		if (gcdetailAttribute_Other.GoldDefenceForstSpecified)
		{
			GameManager.gameManager.OtherPlayerData.GoldDefenceForst = gcdetailAttribute_Other.GoldDefenceForst;
		}
		if (gcdetailAttribute_Other.GoldAttackSnowSpecified)
		{
			GameManager.gameManager.OtherPlayerData.GoldAttackSnow = gcdetailAttribute_Other.GoldAttackSnow;
		}
		if (gcdetailAttribute_Other.GoldDefenceSnowSpecified)
		{
			GameManager.gameManager.OtherPlayerData.GoldDefenceSnow = gcdetailAttribute_Other.GoldDefenceSnow;
		}
		if (gcdetailAttribute_Other.GoldAttackIceSpecified)
		{
			GameManager.gameManager.OtherPlayerData.GoldAttackIce = gcdetailAttribute_Other.GoldAttackIce;
		}
		if (gcdetailAttribute_Other.GoldDefenceIceSpecified)
		{
			GameManager.gameManager.OtherPlayerData.GoldDefenceIce = gcdetailAttribute_Other.GoldDefenceIce;
		}
		if (gcdetailAttribute_Other.GoldAttackFireSpecified)
		{
			GameManager.gameManager.OtherPlayerData.GoldAttackFire = gcdetailAttribute_Other.GoldAttackFire;
		}
		if (gcdetailAttribute_Other.GoldDefenceFireSpecified)
		{
			GameManager.gameManager.OtherPlayerData.GoldDefenceFire = gcdetailAttribute_Other.GoldDefenceFire;
		}
		if (gcdetailAttribute_Other.GoldAttackThunderSpecified)
		{
			GameManager.gameManager.OtherPlayerData.GoldAttackThunder = gcdetailAttribute_Other.GoldAttackThunder;
		}
		if (gcdetailAttribute_Other.GoldDefenceThunderSpecified)
		{
			GameManager.gameManager.OtherPlayerData.GoldDefenceThunder = gcdetailAttribute_Other.GoldDefenceThunder;
		}
		if (gcdetailAttribute_Other.HuiXinHitDecRateSpecified)
		{
			GameManager.gameManager.OtherPlayerData.HuiXinHitDecRate = gcdetailAttribute_Other.HuiXinHitDecRate;
		}
		if (gcdetailAttribute_Other.HuiXinDamageDecPercentSpecified)
		{
			GameManager.gameManager.OtherPlayerData.HuiXinDamageDecPercent = gcdetailAttribute_Other.HuiXinDamageDecPercent;
		}
		// Four ShenYu and four ShenJi values close the method. No event follows them, so this
		// handler announces none of these later writes.
		if (gcdetailAttribute_Other.ShenYuHitPercentSpecified)
		{
			GameManager.gameManager.OtherPlayerData.ShenYuHitPercent = gcdetailAttribute_Other.ShenYuHitPercent;
		}
		if (gcdetailAttribute_Other.ShenYuMissPercentSpecified)
		{
			GameManager.gameManager.OtherPlayerData.ShenYuMissPercent = gcdetailAttribute_Other.ShenYuMissPercent;
		}
		if (gcdetailAttribute_Other.ShenYuPercentSpecified)
		{
			GameManager.gameManager.OtherPlayerData.ShenYuPercent = gcdetailAttribute_Other.ShenYuPercent;
		}
		if (gcdetailAttribute_Other.ShenYuIncPercentSpecified)
		{
			GameManager.gameManager.OtherPlayerData.ShenYuIncPercent = gcdetailAttribute_Other.ShenYuIncPercent;
		}
		if (gcdetailAttribute_Other.ShenJiPercentSpecified)
		{
			GameManager.gameManager.OtherPlayerData.ShenJiPercent = gcdetailAttribute_Other.ShenJiPercent;
		}
		if (gcdetailAttribute_Other.ShenJiDelPercentSpecified)
		{
			GameManager.gameManager.OtherPlayerData.ShenJiDelPercent = gcdetailAttribute_Other.ShenJiDelPercent;
		}
		if (gcdetailAttribute_Other.ShenJiDamIncPercentSpecified)
		{
			GameManager.gameManager.OtherPlayerData.ShenJiDamIncPercent = gcdetailAttribute_Other.ShenJiDamIncPercent;
		}
		if (gcdetailAttribute_Other.ShenJiDamDelPercentSpecified)
		{
			GameManager.gameManager.OtherPlayerData.ShenJiDamDelPercent = gcdetailAttribute_Other.ShenJiDamDelPercent;
		}
	}

	/// <summary>
	/// Load callback for the PlayerDetail window, registered by Execute; vParam[0] must be the
	/// GC_DetailAttribute_Other passed to ShowUI.
	/// </summary>
	private static void OpenUIOnCall_PlayerDetail(bool bSync, object[] vParam)
	{
		GC_DetailAttribute_Other gc_DetailAttribute_Other = vParam[0] as GC_DetailAttribute_Other;
		// The event fires before the window lookup, so listeners get the message even when the
		// window object is not found.
		CEventManager.Instance.FireEvent<GC_DetailAttribute_Other>(EEventType.Event_CheckTargetInfo_Other, gc_DetailAttribute_Other);
		// A missing PlayerDetail object ends the callback after the event and skips positioning.
		GameObject uibyUIInfo = UIManager.GetUIByUIInfo(UIInfo.PlayerDetail);
		if (uibyUIInfo == null)
		{
			return;
		}
		// IsRight defaults to true when unspecified: an unset flag and an explicit true both pass
		// true to UpdatePosition, and only an explicit false passes false.
		ComponentFactory.Inst.GetComponent<PlayerDetailLogic>(uibyUIInfo, null).UpdatePosition(gc_DetailAttribute_Other.IsRightSpecified ? gc_DetailAttribute_Other.IsRight : true);
	}
}
