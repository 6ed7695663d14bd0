/*
 * Holds one viewed player's attributes, looks, guild and team, plus the equipment on show, as
 * public fields that callers set one by one. CleanUp puts the attribute fields back to their
 * starting values so one instance can be reused for the next player viewed. FillOtherEquips swaps
 * in a new equipment list, and GetShowItemByComponent finds an equipment entry by slot in
 * ShowItemList. ShowModel and ShowWeapon pass the cloth and weapon model ids on to the display
 * model.
 */
using System.Collections.Generic;
using Games.Item;
using Shark;

/// <summary>
/// 查看的其他玩家的信息（GameManager.OtherPlayerData）：查看详细属性的回包（GC_DetailAttribute_Other、天梯的 GC_DetailAttribute_Ladder）
/// 先 CleanUp 再逐项填写，查看界面和物品提示读取。
/// </summary>
public class OtherPlayerData
{
	/// <summary>
	/// Each field that CleanUp resets starts at the same value CleanUp gives it, so a new instance
	/// and a cleaned one read alike.
	/// </summary>
	public int ActivityAvatarID = 0;
	public int AttackRecoverHp = 0;
	public float AttackSpeed = 0f;
	public bool AvatarColorChange = false;
	public List<AvatarColorInfo> AvatarColorInfos = new List<AvatarColorInfo>();
	public int BasePMDefence = 0;
	public int BigLevel = 0;
	public int BlockDecPercent = 0;
	public int BlockIncPerent = 0;
	public int BlockPercent = 0;
	public int ChangeJobLevel = 0;
	public int ChunYangAttack = 0;
	public int ChunYangDefence = 0;
	public int ClothModelId = 0;
	/// <summary>
	/// CombatPower, HpMax and Guid are the only long fields here; the other stats are int, apart
	/// from the two float speeds.
	/// </summary>
	public long CombatPower = 0;
	public int CritDamDec = 0;
	public int CritDamInc = 0;
	public int Critical = 0;
	public int CurrentTitle = 0;
	public int DamageDec = 0;
	public int DamageInc = 0;
	public int DamageIncPercent = 0;
	public int DamageIncPercent1 = 0;
	public int DamageIncPercent2 = 0;
	public int DamageIncPercent3 = 0;
	public int DamageIncPercent4 = 0;
	public int DamageIncPercent5 = 0;
	public int DamageIncPercent6 = 0;
	public int DamageIncPercent7 = 0;
	public int DamageIncPercent8 = 0;
	public int DeCritical = 0;
	public int ElemAttack = 0;
	public int ElemDefence = 0;
	public int GoldAttackElectric = 0;
	public int GoldAttackFire = 0;
	public int GoldAttackForst = 0;
	public int GoldAttackIce = 0;
	public int GoldAttackSnow = 0;
	public int GoldAttackThunder = 0;
	public int GoldDefenceElectric = 0;
	public int GoldDefenceFire = 0;
	public int GoldDefenceForst = 0;
	public int GoldDefenceIce = 0;
	public int GoldDefenceSnow = 0;
	public int GoldDefenceThunder = 0;
	public long Guid = 0;
	/// <summary>
	/// GuildName, Name and PartnerName start as string.Empty and go back to it on CleanUp, so they
	/// are not null unless a caller sets null.
	/// </summary>
	public string GuildName = string.Empty;
	public int GuildPostition = 0;
	public int HXDamageIncPercent = 0;
	public int HairId = 0;
	public int HeadPeiShiId = 0;
	public int Hit = 0;
	public long HpMax = 0;
	public int HuaShenLevel = 0;
	public int HuiXinDamageDecPercent = 0;
	public int HuiXinHitDecRate = 0;
	public int HuiXinHitRate = 0;
	/// <summary>
	/// Null until something sets it, and null again after CleanUp, so readers must handle null.
	/// </summary>
	public SMDKneadFaceFinalData KneadFaceData = null;
	public int Level = 0;
	public int MAttack = 0;
	public int MenPai = 0;
	public int Miss = 0;
	public float MoveSpeed = 0f;
	public string Name = string.Empty;
	public int NormalBattleHealing = 0;
	public int ObjId = 0;
	public int PAttack = 0;
	public int PMAttack = 0;
	public int PMDamageDecPercent = 0;
	public int PMDamageDecPercent1 = 0;
	public int PMDamageDecPercent2 = 0;
	public int PMDamageDecPercent3 = 0;
	public int PMDamageDecPercent4 = 0;
	public int PMDamageDecPercent5 = 0;
	public int PMDamageDecPercent6 = 0;
	public int PMDamageDecPercent7 = 0;
	public int PMDefence = 0;
	public int PVPDamageDecPercent = 0;
	public int PVPDamageIncPercent = 0;
	public string PartnerName = string.Empty;
	public int Penetrate = 0;
	public int PenetrationPercent = 0;
	public int RealmResistPercent = 0;
	public int RealmSuppressPercent = 0;
	public int Sex = 0;
	public int ShanBiLv = 0;
	public int ShenJiDamDelPercent = 0;
	public int ShenJiDamIncPercent = 0;
	public int ShenJiDelPercent = 0;
	public int ShenJiPercent = 0;
	public int ShenTongPVEDamageIncPercent1 = 0;
	public int ShenTongPVEDamageIncPercent2 = 0;
	public int ShenTongPVPDamageIncPercent = 0;
	public int ShenYuHitPercent = 0;
	public int ShenYuIncPercent = 0;
	public int ShenYuMissPercent = 0;
	public int ShenYuPercent = 0;
	public int SkillDamageDelPercent = 0;
	public int SkillDamageIncPercent = 0;
	public int SmallLevel = 0;
	public int TeamId = 0;
	public int TeamMemberCount = 0;
	public int Tenacity = 0;
	public int WeaponModelId = 0;
	public int WingId = 0;
	public int WuJiAttack = 0;
	public int WuJiDefence = 0;
	public int XingHuiAttack = 0;
	public int XingHuiDefense = 0;
	public int XingHuiIncPercent = 0;
	public int XingHunAttack = 0;
	public int XingHunDefense = 0;
	public int XingHunIncPercent = 0;
	public int XingHunSelectId = 0;
	public int XingHuoAttack = 0;
	public int XingHuoDefense = 0;
	public int XingHuoIncPercent = 0;
	public int XuanMingAttack = 0;
	public int XuanMingDefence = 0;

	// 他身上展示的装备
	public List<ChatShowEquip> ShowEquipList = new List<ChatShowEquip>();

	// 物品提示：当前看的是别人的物品（没有操作按钮）
	public bool IsOtherTips = false;
	/// <summary>
	/// CleanUp does not touch PopItem and ItemCtrl, so they keep the last values set until they are
	/// overwritten.
	/// </summary>
	public CItem PopItem = null;
	public UIItemCtrl ItemCtrl = null;

	// 副本商店提示
	public bool m_bCopySceneShopTip = false;
	public int m_bCopySceneShopCombatValue = 0;

	/// <summary>
	/// Resets every attribute, appearance, guild and team field. ShowItemList, IsOtherTips,
	/// PopItem, ItemCtrl and the two copy scene shop fields keep their values across this call.
	/// </summary>
	public void CleanUp()
	{
		ActivityAvatarID = 0;
		AttackRecoverHp = 0;
		AttackSpeed = 0f;
		AvatarColorChange = false;
		// A new list object replaces the old one instead of being cleared, so a list a caller got
		// earlier still holds the previous player's colors.
		AvatarColorInfos = new List<AvatarColorInfo>();
		BasePMDefence = 0;
		BigLevel = 0;
		BlockDecPercent = 0;
		BlockIncPerent = 0;
		BlockPercent = 0;
		ChangeJobLevel = 0;
		ChunYangAttack = 0;
		ChunYangDefence = 0;
		ClothModelId = 0;
		CombatPower = 0;
		CritDamDec = 0;
		CritDamInc = 0;
		Critical = 0;
		CurrentTitle = 0;
		DamageDec = 0;
		DamageInc = 0;
		DamageIncPercent = 0;
		DamageIncPercent1 = 0;
		DamageIncPercent2 = 0;
		DamageIncPercent3 = 0;
		DamageIncPercent4 = 0;
		DamageIncPercent5 = 0;
		DamageIncPercent6 = 0;
		DamageIncPercent7 = 0;
		DamageIncPercent8 = 0;
		DeCritical = 0;
		ElemAttack = 0;
		ElemDefence = 0;
		GoldAttackElectric = 0;
		GoldAttackFire = 0;
		GoldAttackForst = 0;
		GoldAttackIce = 0;
		GoldAttackSnow = 0;
		GoldAttackThunder = 0;
		GoldDefenceElectric = 0;
		GoldDefenceFire = 0;
		GoldDefenceForst = 0;
		GoldDefenceIce = 0;
		GoldDefenceSnow = 0;
		GoldDefenceThunder = 0;
		Guid = 0;
		GuildName = string.Empty;
		GuildPostition = 0;
		HXDamageIncPercent = 0;
		HairId = 0;
		HeadPeiShiId = 0;
		Hit = 0;
		HpMax = 0;
		HuaShenLevel = 0;
		HuiXinDamageDecPercent = 0;
		HuiXinHitDecRate = 0;
		HuiXinHitRate = 0;
		KneadFaceData = null;
		Level = 0;
		MAttack = 0;
		MenPai = 0;
		Miss = 0;
		MoveSpeed = 0f;
		Name = string.Empty;
		NormalBattleHealing = 0;
		ObjId = 0;
		PAttack = 0;
		PMAttack = 0;
		PMDamageDecPercent = 0;
		PMDamageDecPercent1 = 0;
		PMDamageDecPercent2 = 0;
		PMDamageDecPercent3 = 0;
		PMDamageDecPercent4 = 0;
		PMDamageDecPercent5 = 0;
		PMDamageDecPercent6 = 0;
		PMDamageDecPercent7 = 0;
		PMDefence = 0;
		PVPDamageDecPercent = 0;
		PVPDamageIncPercent = 0;
		PartnerName = string.Empty;
		Penetrate = 0;
		PenetrationPercent = 0;
		RealmResistPercent = 0;
		RealmSuppressPercent = 0;
		Sex = 0;
		ShanBiLv = 0;
		ShenJiDamDelPercent = 0;
		ShenJiDamIncPercent = 0;
		ShenJiDelPercent = 0;
		ShenJiPercent = 0;
		ShenTongPVEDamageIncPercent1 = 0;
		ShenTongPVEDamageIncPercent2 = 0;
		ShenTongPVPDamageIncPercent = 0;
		ShenYuHitPercent = 0;
		ShenYuIncPercent = 0;
		ShenYuMissPercent = 0;
		ShenYuPercent = 0;
		SkillDamageDelPercent = 0;
		SkillDamageIncPercent = 0;
		SmallLevel = 0;
		TeamId = 0;
		TeamMemberCount = 0;
		Tenacity = 0;
		WeaponModelId = 0;
		WingId = 0;
		WuJiAttack = 0;
		WuJiDefence = 0;
		XingHuiAttack = 0;
		XingHuiDefense = 0;
		XingHuiIncPercent = 0;
		XingHunAttack = 0;
		XingHunDefense = 0;
		XingHunIncPercent = 0;
		XingHunSelectId = 0;
		XingHuoAttack = 0;
		XingHuoDefense = 0;
		XingHuoIncPercent = 0;
		XuanMingAttack = 0;
		XuanMingDefence = 0;
		// Unlike AvatarColorInfos, the equipment list is emptied in place, so anyone holding
		// ShowEquipList sees it become empty.
		ShowEquipList.Clear();
	}

	// 查看的玩家身上各部位的装备（装备提示用），按部位取
	public List<ShowItem> ShowItemList = new List<ShowItem>();

	/// <summary>
	/// Searches ShowItemList in order and skips null entries. It returns the first entry whose
	/// Componet equals nComponent, or null if none does. For example, with [null, entry with
	/// Componet 3], asking for 3 returns the second entry and asking for 5 returns null.
	/// </summary>
	public ShowItem GetShowItemByComponent(int nComponent)
	{
		for (int i = 0; i < ShowItemList.Count; i++)
		{
			if (ShowItemList[i] != null && ShowItemList[i].Componet == nComponent)
			{
				return ShowItemList[i];
			}
		}
		return null;
	}

	// 假模型显示的身体模型与武器模型：穿的外观
	public int ShowModel
	{
		// Returns ClothModelId as it is, so after CleanUp the display model id reads 0.
		get { return ClothModelId; }
	}

	public int ShowWeapon
	{
		get { return WeaponModelId; }
	}

	/// <summary>
	/// The list is cleared first, so a null equipList leaves it empty rather than keeping the
	/// previous player's equipment. The list object itself stays the same.
	/// </summary>
	public void FillOtherEquips(List<ChatShowEquip> equipList)
	{
		ShowEquipList.Clear();
		if (equipList != null)
		{
			ShowEquipList.AddRange(equipList);
		}
	}

	// 伤害加深百分比
	public int GetDamageIncPercent()
	{
		// Returns only the plain DamageIncPercent, not any of DamageIncPercent1 to
		// DamageIncPercent8.
		return DamageIncPercent;
	}

	// 伤害减免百分比
	public int GetPMDamageDecPercent()
	{
		// Likewise returns only PMDamageDecPercent, none of the numbered variants.
		return PMDamageDecPercent;
	}
}
