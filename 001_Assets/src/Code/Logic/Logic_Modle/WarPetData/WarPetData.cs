/*
 * Holds the client-side state of the player's battle pets: the pet records, the equipment bag, the
 * formation slots, the main skill cooldown and the fusion material ids. InitWarPetData fills
 * everything from one server snapshot, and the Set, Add and Remove methods then patch single
 * records found by Guid. Most other methods are read-only red-point checks. They join a pet record
 * with config rows fetched from FB_*Provider singletons and with backpack item counts, and many
 * rows are keyed as tableId * 1000 + level. GetDecomposeItemList, GetNotTacticalList and
 * SortingWarPetItem hand out shared or pooled lists, so callers must return them through the
 * matching Recycle method before calling again.
 */
using System.Collections.Generic;
using System.Text;
using Foundation;
using Games.GlobeDefine;
using Games.Item;
using Games.LogicObj;
using Games.SkillModle;
using Shark;

//斗宠主数据
public class WarPetData
{
    /// <summary>
    /// Set to true by AddWarPetLianData. Inside this class nothing sets it back to false, so
    /// whoever reads it owns clearing it.
    /// </summary>
    public bool UpdateRongLianData;

    /// <summary>
    /// Every owned pet, in server order. Lookups scan it linearly by Guid or TabId and take the
    /// first match.
    /// </summary>
    private List<SMDWarPetData> m_lstWarPet; //宠物数据

    public int CurrentItemId { get; set; } = -1;
    /// <summary>
    /// Formation state. warPetArrayList holds one long per slot: values above 0 are treated as pet
    /// Guids, the red-point checks treat 0 as an empty slot, and the unlock check tests slot 1 for
    /// -1. Several methods dereference it without a null check, so InitWarPetData or
    /// InitPetTacticalData must run first.
    /// </summary>
    private SMDWarPetArrayData m_TacticalData; //阵法数据
	
    /// <summary>
    /// Guid of the pet whose details are shown; -1 until set. IsSelect and IsHaveActiveSkill read
    /// it.
    /// </summary>
    private long m_SelectId;        //当前显示的宠物信息
    private long m_LevelUpdatGold;  //进阶丹数量

    private long m_MainSkillCdTime; //主动技能的倒计时的实际时间
	
    private bool m_WarpetSkillCding;// 宠物技能是否在cd中
    private int m_CdTimeDiff;       //宠物技能剩余cd时间
    /// <summary>
    /// Despite its comment, InitWarPetData stores the absolute server end time here, while
    /// CDTimeDiff holds the remaining seconds.
    /// </summary>
    private long m_CdTime;      //宠物技能剩余cd时间
    private int m_SelectLeftId;     //当前选择的宠物左浮动列表信息

    private const string ColorEnd = "[-]";
    private const string Green = "[5FFFB9FF]";
    /// <summary>
    /// Bag equipment not worn by any pet. CanTargetWarPetEquip compares these against the chosen
    /// pet's EquipedList.
    /// </summary>
    private List<SMDWarPetEquipData> m_bagEquipList; // 装备背包数据（注意，当前页面的宠物装备数据不在背包数据里。。。）
    /// <summary>
    /// Shared strengthening points that CanShowWarPetEquipStrengthenRedPoint compares against each
    /// equipped item's next-level cost.
    /// </summary>
    private int                      m_equipStrengthenScore;

    private int m_CurTacticalExp; // 当前阵法培养值

    public int CurTacticalExp
    {
        get { return m_CurTacticalExp; }
        set { m_CurTacticalExp = value; }
    }
    
    public int EquipStrengthenScore
    {
        get { return m_equipStrengthenScore; }
        set { m_equipStrengthenScore = value; }
    }

    public List<SMDWarPetEquipData> BagEquipList
    {
        get { return m_bagEquipList; }
        set { m_bagEquipList = value; }
    }

    public int SelectLeftId
    {
        get { return m_SelectLeftId; }
        set { m_SelectLeftId = value; }
    }

    public long CDTime
    {
        get { return m_CdTime; }
        set { m_CdTime = value; }
    }
    
    public int CDTimeDiff
    {
        get { return m_CdTimeDiff; }
        set { m_CdTimeDiff = value; }
    }

    public bool WarpetSkillCding
    {
        get { return m_WarpetSkillCding; }
        set { m_WarpetSkillCding = value; }
    }

    public long LevelUpdatGold
    {
        get { return m_LevelUpdatGold; }
        set { m_LevelUpdatGold = value; }
    }
    
    public long MainSkillCdTime
    {
        get { return m_MainSkillCdTime; }
        set { m_MainSkillCdTime = value; }
    }

    public List<SMDWarPetData> WarPetList
    {
        get {return m_lstWarPet; }
        set { m_lstWarPet = value; }
    }

    public long SelectId
    {
        get {return m_SelectId; }
        set { m_SelectId = value; }
    }

    /// <summary>
    /// Creates the lists that other members call Add and Clear on without a null check.
    /// m_TacticalData stays null until one of the init methods runs.
    /// </summary>
    public WarPetData()
    {
        m_lstWarPet            = new List<SMDWarPetData>();
        m_SelectId             = -1;
        m_LevelUpdatGold       = 0;
        m_bagEquipList         = new List<SMDWarPetEquipData>();
        m_lstRongLianItemID    = new List<int>();
        m_equipStrengthenScore = 0;
    }

    //初始化精灵数据，人物每次上线下发
    public void InitWarPetData(SMDWarPetBaseData warPetBaseData)
    {
        // Clears and refills the lists rather than replacing them, so a reference held from
        // WarPetList or BagEquipList before a re-login still sees the new contents.
        m_lstWarPet.Clear();
        m_lstWarPet.AddRange(warPetBaseData.WarPetData);
        
        m_bagEquipList.Clear();
        m_bagEquipList.AddRange(warPetBaseData.BagList);
        m_equipStrengthenScore = warPetBaseData.warPetEquipExp;
        
        LevelUpdatGold   = warPetBaseData.CurrIntegral;
        MainSkillCdTime  = warPetBaseData.SkillCdEndTime;
        m_TacticalData = warPetBaseData.WarPetArrayData;
        // Dereferences WarPetArrayData, so the snapshot must carry formation data.
        CurTacticalExp = warPetBaseData.WarPetArrayData.warPetArrayExp;

        // Only a cooldown that is still running sets the CD fields. For example, an end time of
        // 1000 with the server clock at 940 gives CDTimeDiff 60. If the end time has already
        // passed, the fields keep whatever they held before.
        if (ServerTimeHelper.CurServerTime < warPetBaseData.SkillCdEndTime)//上线判断
        {
            WarpetSkillCding = true;
            CDTime           = warPetBaseData.SkillCdEndTime;
            CDTimeDiff       = (int) (warPetBaseData.SkillCdEndTime - ServerTimeHelper.CurServerTime);
        }

        // Appends to the active and passive skill id lists, which are built from config rather
        // than from the snapshot.
        InitActiveSkillList();
    }

    //设置等级
    public void SetWarPetLevel(long Guid, int nLevel)
    {
        // Updates every record with that Guid and does nothing if none matches.
        for (int i = 0; i < m_lstWarPet.Count; i++)
        {
            if (m_lstWarPet[i].Guid == Guid)
                m_lstWarPet[i].Level = nLevel;
        }
    }
    
    //添加新宠物
    public void AddWarPetData(SMDWarPetData data)
    {
        // No duplicate check: adding a Guid that is already present leaves two records, and the
        // Guid lookups then return the first one.
        m_lstWarPet.Add(data);
    }
    
    public void SetWarPetData(long guid,SMDWarPetData data)
    {
        // Replaces the whole record object, so any reference to the old record held elsewhere no
        // longer reflects the list.
        for (int i = 0; i < m_lstWarPet.Count; i++)
        {
            if (m_lstWarPet[i].Guid == guid)
            {
                m_lstWarPet[i] = data;
            }
        }
    }
    
    //新增宠物
    public bool IsFirstGetWarPet()
    {
        // True only when no pet is owned.
        return m_lstWarPet.Count == 0;
    }

    //移除宠物
    public void RemoveWarPetData(long Guid)
    {
        for (int i = 0; i < m_lstWarPet.Count; i++)
        {
            if (m_lstWarPet[i].Guid == Guid)
            {
                m_lstWarPet.Remove(m_lstWarPet[i]);
            }
        }
    }

    /// <summary>
    /// The TabId, level, star-count and star-exp getters below all return the first record matching
    /// the Guid, or -1 when none matches. A real value of -1 therefore can't be told apart from
    /// "not owned".
    /// </summary>
    public int GetWarPetTabIdByGuid(long Guid)
    {
        for (int i = 0; i < m_lstWarPet.Count; i++)
        {
            if (m_lstWarPet[i].Guid == Guid)
            {
                return m_lstWarPet[i].TabId;
            }
        }
        return -1;
    }
    
    public int GetWarPetLevelByGuid(long Guid)
    {
        for (int i = 0; i < m_lstWarPet.Count; i++)
        {
            if (m_lstWarPet[i].Guid == Guid)
            {
                return m_lstWarPet[i].Level;
            }
        }
        return -1;
    }
    
    public int GetWarPetStarCountByGuid(long Guid)
    {
        for (int i = 0; i < m_lstWarPet.Count; i++)
        {
            if (m_lstWarPet[i].Guid == Guid)
            {
                return m_lstWarPet[i].warPetStarLevel;
            }
        }
        return -1;
    }
    
    public float GetWarPetStarExpByGuid(long Guid)
    {
        for (int i = 0; i < m_lstWarPet.Count; i++)
        {
            if (m_lstWarPet[i].Guid == Guid)
            {
                return m_lstWarPet[i].warPetStarExp;
            }
        }
        return -1;
    }

    //是否可以进阶
    public bool CanWarPetUnitLevelUp(long Guid)
    {
        // An unknown Guid gives TabId -1, which fails the base-row lookup, so the method returns
        // false.
        int warPetTabId = GetWarPetTabIdByGuid(Guid);
        FB_WarPetBase _WarPetBase = FB_WarPetBaseProvider.Instance.GetDataById(warPetTabId);
        if (_WarPetBase == null) return false;

        int nLevel = GetWarPetLevelByGuid(Guid);
        // A level of 0 or below, including -1 for an unknown Guid, cannot advance.
        if (nLevel <= 0) return false;


        if (nLevel >= _WarPetBase.MaxLevel) return false;

        // Both rows must exist: the current level's row (tabId 12 at level 5 gives 12005) and the
        // next level's row (12006), whose PetExp is the advancement cost.
        if (FB_WarPetLevelUpProvider.Instance.GetDataById(warPetTabId * 1000 + nLevel) == null) return false;

        //根据id和等级获取到表格信息
        FB_WarPetLevelUp _WarPetCost = FB_WarPetLevelUpProvider.Instance.GetDataById(warPetTabId * 1000 + nLevel + 1);
        if (_WarPetCost == null) return false;
        // Reads LevelUpdatGold through the global GameManager instance rather than this object's
        // own field.
        if (GameManager.gameManager.PlayerDataPool.WarPetData.LevelUpdatGold < _WarPetCost.PetExp)
            return false;

        //判断当前等级是否是最大等级
        int starCount = GetWarPetStarCountByGuid(Guid);
        if (starCount > 0)
        {
            // With stars, the level cap for starCount comes from index starCount - 1 of the
            // PetLevel row's star level list. For example, 2 stars reads index 1. Only an exact
            // match with the cap blocks advancement.
            int limitLevel = FB_WarPetRandomStarProvider.Instance.GetDataById((int)WarPetRandomStarType.PetLevel).GetStarLevelList(starCount-1);
            if (GetWarPetLevelByGuid(Guid) == limitLevel)
            {  
                return false;
            }
        }
        return true;
    }

    //是否可解锁精灵
    public bool CanUnLockWarPet()
    {
        // True as soon as any configured pet with a real unlock item (ItemId not -1) has enough of
        // that item in the backpack. Ownership is not checked here.
        List<FB_WarPetBase> warPets = FB_WarPetBaseProvider.Instance.ListData;
        for (int i = 0; i < warPets.Count; i++)
        {
            if (warPets[i].ItemId != -1)
            {
                if (GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(warPets[i].ItemId) >=
                    warPets[i].ItemNum)
                {
                    return true;
                }
            }
        }
        return false;
    }

    //是否可增加上阵宠物
    public bool CanAddCombatUpWarPet()
    {
        // Like CanUnLockWarPet, but the affordable pet must also not be owned yet, matched by its
        // table ID against each record's TabId.
        List<FB_WarPetBase> warPets = FB_WarPetBaseProvider.Instance.ListData;
        for (int i = 0; i < warPets.Count; i++)
        {
            if (GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(warPets[i].ItemId) >=
                warPets[i].ItemNum)
            {
                bool haveWarPet = false;
                for (int j = 0; j < m_lstWarPet.Count; j++)
                {
                    if (m_lstWarPet[j].TabId == warPets[i].ID)
                    {
                        haveWarPet = true;
                    }
                }
                if (!haveWarPet)
                    return true;
            }
        }
        return false;
    }
    //精灵培养tabs是否需要增加红点
	public bool WarPetLevelUpTabsCanShowRedPoint_Decomposes()
	{
	    // Uses the shared decompose list and clears it straight after, so the check leaves the
	    // cache empty.
	    List<CItem> equipItems = GetDecomposeItemList();
        bool equal = equipItems.Count != 0;
        RecycleDItemLst(equipItems);
        return equal;
	}
    /// <summary>
    /// Red point for the training tab: at least one owned pet passes every advancement check in
    /// CanWarPetUnitLevelUp.
    /// </summary>
    public bool WarPetLevelUpTabsCanShowRedPoint()
    {
        for (int i = 0; i < m_lstWarPet.Count; i++)
        {
	        if (CanWarPetUnitLevelUp(m_lstWarPet[i].Guid))
	        {
		        return true;
	        }
        }
        return false;
    }

    /// <summary>
    /// Can only become true for the pet currently shown with the main player, because
    /// WarPetSkillCanLevelUp rejects every other Guid.
    /// </summary>
    public bool WarPetSkillTabsCanShowRedPoint()
    {
        for (int i = 0; i < m_lstWarPet.Count; i++)
        {
            if (WarPetSkillCanLevelUp(m_lstWarPet[i].Guid))
            {
                return true;
            }
        }
        return false;
    }

    public bool WarPetSkillCanLevelUp(long Guid)
    {
        // Without a main player, or for any pet other than the shown one, the answer is false.
        if (Singleton<ObjManager>.GetInstance().MainPlayer == null) return false;
        if (Singleton<ObjManager>.GetInstance().MainPlayer.ShowWarPetId != Guid) return false;
        
        List<SMDWarPetSkillData> warPetSkillData = GetWarPetSkillData(Guid);
        if (warPetSkillData == null) return false;

        for (int i = 0; i < warPetSkillData.Count; i++)
        {
            FB_WarPetSkill _WarPetSkill = FB_WarPetSkillProvider.Instance.GetDataById(warPetSkillData[i].SkillTabId);
            if (_WarPetSkill != null)
            {
                if (warPetSkillData[i].Level < _WarPetSkill.MaxLevel)
                {
                    // The next-level row of a skill is skillTabId * 1000 + level + 1. For example,
                    // skill 30 at level 2 reads row 30003, and that row's cost item must be held
                    // in at least CostItemNum units.
                    FB_WarPetSkillLevelUp skillLevelUp = FB_WarPetSkillLevelUpProvider.Instance.GetDataById(warPetSkillData[i].SkillTabId * 1000 + warPetSkillData[i].Level + 1);
                    if (skillLevelUp != null && GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(skillLevelUp.CostItemId) >= skillLevelUp.CostItemNum)
                    {
                        return true;
                    }
                }
            }
        }
        return false;
    }
    
    /// <summary>
    /// Compares id against the table ID of the pet whose Guid is SelectId, not against a Guid. With
    /// no selection the base-row lookup fails and the result is false.
    /// </summary>
    public bool IsSelect(long id)
    {
        FB_WarPetBase tab = FB_WarPetBaseProvider.Instance.GetDataById(GetWarPetTabIdByGuid(SelectId));
        if (tab == null)
        {
            return false;
        }
        
        if (tab.ID != id)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Looks up the player's own skill list, not pet skills. It returns 0 when the skill id is
    /// absent, taking the first matching entry.
    /// </summary>
    public int  GetSkillLevel(int nSkillExId)
    {        
        OwnSkillData[] pOwnSkills = GameManager.gameManager.PlayerDataPool.OwnSkillInfo;
        
        int nOwnSkillLevel = 0;
        for (int i=0;i<pOwnSkills.Length;++i)
        {
            if (pOwnSkills[i].SkillId == nSkillExId)
            {
                nOwnSkillLevel = pOwnSkills[i].SkillLevel;
                break;
            }
        }
        return nOwnSkillLevel;
    }

    public SMDWarPetData GetWarPetUnitByTabId(int nId)
    {
        for (int i = 0; i < m_lstWarPet.Count; i++)
        {
            if (m_lstWarPet[i].TabId == nId)
            {
                return m_lstWarPet[i];
            }
        }
        return null;
    }

    public SMDWarPetData GetWarPetUnitByGuid(long guid)
    {
        for (int i = 0; i < m_lstWarPet.Count; i++)
        {
            if (m_lstWarPet[i].Guid == guid)
            {
                return m_lstWarPet[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Same test as CanUnLockWarPet, but for one table ID. An unknown id or an ItemId of -1 gives
    /// false.
    /// </summary>
    public bool WarPetCanUnLock(int nId)
    {
        FB_WarPetBase _FB_WarPet = FB_WarPetBaseProvider.Instance.GetDataById(nId);
        if (_FB_WarPet != null)
        {
            if (_FB_WarPet.ItemId != -1)
            {
                if (GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(_FB_WarPet.ItemId) >=
                    _FB_WarPet.ItemNum)
                {
                    return true;
                }
            }
        }
        return false;
    }

    //宠物技能
    public void SetWarPetSkillData(long guid,SMDWarPetSkillData data)
    {
        // isFind is declared once for the whole loop, so after one matching pet has been handled
        // it stays true for any later record with the same Guid.
        bool isFind = false;
        for(int i = 0;i < m_lstWarPet.Count;i++)
        {
            if(m_lstWarPet[i].Guid == guid)
            {
                for(int j = 0;j < m_lstWarPet[i].WarPetSkillData.Count;j++)
                {
                    // Skills are matched by Component (the slot index used by the index getters),
                    // so new data for an occupied slot replaces the old skill there.
                    if(m_lstWarPet[i].WarPetSkillData[j].Component == data.Component)
                    {
                        isFind = true;
                        m_lstWarPet[i].WarPetSkillData[j] = data;
                    }
                }
               
                if (!isFind)
                {
                    m_lstWarPet[i].WarPetSkillData.Add(data);
                }
            }
        }
    }
    
    public void SetWarPetSkillDataList(long guid,List<SMDWarPetSkillData> datas)
    {
        for (int i = 0; i < m_lstWarPet.Count; i++)
        {
            if (m_lstWarPet[i].Guid == guid)
            {
                // Stores the caller's list itself, so later changes to that list show through this
                // record.
                m_lstWarPet[i].WarPetSkillData = datas;
            }
        }
    }
    
    public void RemoveWarPetSkillData(long guid,int skillId)
    {
        for (int i = 0; i < m_lstWarPet.Count; i++)
        {
            if (m_lstWarPet[i].Guid == guid)
            {
                for(int j = 0;j < m_lstWarPet[i].WarPetSkillData.Count;j++)
                {
	                // Removing inside a forward loop shifts the later entries down by one.
	                if (m_lstWarPet[i].WarPetSkillData[j].SkillTabId == skillId)
	                {
		                m_lstWarPet[i].WarPetSkillData.Remove(m_lstWarPet[i].WarPetSkillData[j]);
	                }
                }
            }
        }
    }
    
    public void RemoveWarPetAllSkillData(long guid)
    {
        for (int i = 0; i < m_lstWarPet.Count; i++)
        {
            if (m_lstWarPet[i].Guid == guid)
            {
                m_lstWarPet[i].WarPetSkillData.Clear();
            }
        }
    }

    public List<SMDWarPetSkillData> GetWarPetSkillData(long guid)
    {
        for (int i = 0; i < m_lstWarPet.Count; i++)
        {
            if (m_lstWarPet[i].Guid == guid)
            {
                return m_lstWarPet[i].WarPetSkillData;
            }
        }

        return null;
    }

    /// <summary>
    /// Looks at the selected pet (SelectId) and reports whether it has a skill in Component 0,
    /// which the learn check treats as the active slot. It dereferences the result of
    /// GetWarPetSkillData without a null check, so SelectId must name an owned pet.
    /// </summary>
    public bool IsHaveActiveSkill()
    {
        List<SMDWarPetSkillData> skillDatas = GetWarPetSkillData(SelectId);
        for(int i = 0;i < skillDatas.Count;i++)
        {
            if (skillDatas[i].Component == 0)
            {
                return true;
            }
        }

        return false;
    }
    
    /// <summary>
    /// The scan keeps going after a match, so with duplicate Guids the last record wins here,
    /// unlike GetWarPetUnitByGuid. It returns -1 when the pet or the skill is missing, which the
    /// learn red points read as "not learned".
    /// </summary>
    public int GetWarPetSkillLevelBySkillId(long guid, int skillId)
    {
        List<SMDWarPetSkillData> skillDatas = null;
        for (int i = 0; i < m_lstWarPet.Count; i++)
        {
            if (m_lstWarPet[i].Guid == guid)
            {
                skillDatas = m_lstWarPet[i].WarPetSkillData;
            }
        }

        if (skillDatas != null)
        {
            for (int i = 0; i < skillDatas.Count; i++)
            {
                if (skillDatas[i].SkillTabId == skillId)
                {
                    return skillDatas[i].Level;
                }
            }
        }
        
        return -1;
    }

    //获取等级
	public int GetWarPetSkillLevelByIndex(long guid, int index)
	{
		// Finds the skill in slot (Component) index. It returns -1 if the pet is not owned or the
		// slot is empty.
		List<SMDWarPetSkillData> skillDatas = null;
		for (int i = 0; i < m_lstWarPet.Count; i++)
		{
			if (m_lstWarPet[i].Guid == guid)
			{
				skillDatas = m_lstWarPet[i].WarPetSkillData;
			}
		}
 
		if (skillDatas != null)
		{
			for (int i = 0; i < skillDatas.Count; i++)
			{
				if (skillDatas[i].Component == index)
				{
					// Only the pet shown with the main player gets TalentAddLevel added. For
					// example, a base level of 3 with a talent bonus of 1 reports 4 for the shown
					// pet and 3 for any other.
					if (Singleton<ObjManager>.GetInstance().MainPlayer.ShowWarPetId == guid)
					{
						return skillDatas[i].Level + skillDatas[i].TalentAddLevel;
					}
					
					return skillDatas[i].Level;
				}
			}
		}
        
		return -1;
	}
	
	//获取技能id
	public int GetWarPetSkillTabIdByIndex(long guid, int index)
	{
		// Same slot lookup as GetWarPetSkillLevelByIndex, but it returns the skill's table id, or
		// -1.
		List<SMDWarPetSkillData> skillDatas = null;
		for (int i = 0; i < m_lstWarPet.Count; i++)
		{
			if (m_lstWarPet[i].Guid == guid)
			{
				skillDatas = m_lstWarPet[i].WarPetSkillData;
			}
		}
 
		if (skillDatas != null)
		{
			for (int i = 0; i < skillDatas.Count; i++)
			{
				if (skillDatas[i].Component == index)
				{
					return skillDatas[i].SkillTabId;
				}
			}
		}
        
		return -1;
	}

	//是否有技能书
    public bool HaveSkillBook(int skillId)
    {
        // Treats a skill book as held when the backpack has at least one of the cost item from the
        // skill's level-1 row (skillId * 1000 + 1), whatever that row's CostItemNum is.
        FB_WarPetSkillLevelUp _WarPetSkillLevelUp = FB_WarPetSkillLevelUpProvider.Instance.GetDataById(skillId * 1000 + 1);
        if (_WarPetSkillLevelUp != null && GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(_WarPetSkillLevelUp.CostItemId) >=1)
        {
            return true;
        }
        
        return false;
    }
    
    //宠物天赋
    public List<SMDWarPetTalentData> GetTianFuList(long guid)
    {
        // Returns the record's own talent list, or null when the Guid is not owned.
        for(int i = 0; i < m_lstWarPet.Count; i++)
        {
            if(m_lstWarPet[i].Guid == guid)
            {
                return m_lstWarPet[i].WarPetTalentData;
            }
        }
        return null;
    }
    public void SetTianFuDatas(long guid,List<SMDWarPetTalentData> data)
    {
        for (int i = 0; i < m_lstWarPet.Count; i++)
        {
            if (m_lstWarPet[i].Guid == guid)
            {
                m_lstWarPet[i].WarPetTalentData = data;
            }
        }
    }


    //宠物传承

    public List<SMDWarPetData> GetChuanChengWarPetSeletList(long guid, long curSelectId = 0)
    {
        // Candidates are every owned pet except the given guid, the optional curSelectId (default
        // 0) and the pet shown with the main player. The result is a new list the caller owns.
        List<SMDWarPetData> selectPets = new List<SMDWarPetData>();
        for (int i = 0; i < m_lstWarPet.Count; i++)
        {
            if (m_lstWarPet[i].Guid != curSelectId
                && m_lstWarPet[i].Guid != guid
                && m_lstWarPet[i].Guid != Singleton<ObjManager>.GetInstance().MainPlayer.ShowWarPetId)
            {
                selectPets.Add(m_lstWarPet[i]);
            }
        }
        return selectPets;
    }

	/// <summary>
	/// Orders owned pets before pets without a record. Then it sorts by quality descending, then
	/// level descending, then TabId descending. For example, two quality-4 pets at levels 10 and 7
	/// put the level-10 pet first.
	/// </summary>
	public int CompareUnlockUnit3(SMDWarPetData x, SMDWarPetData y)
	{	
		SMDWarPetData warpetX = GetWarPetUnitByTabId(x.TabId);
		if (warpetX == null)
		{
			return 1;
		}
		
		SMDWarPetData warpetY = GetWarPetUnitByTabId(y.TabId);
		if (warpetY == null)
		{
			return -1;
		}

		FB_WarPetBase xdata = FB_WarPetBaseProvider.Instance.GetDataById(x.TabId);
		FB_WarPetBase ydata = FB_WarPetBaseProvider.Instance.GetDataById(y.TabId);
		if (xdata.Quality != ydata.Quality) //品质
		{
			return ydata.Quality - xdata.Quality;
		}
		else if (warpetX.Level != warpetY.Level) //等级
		{
			return warpetY.Level - warpetX.Level;
		}

		else //ID
		{
			return y.TabId - x.TabId;
		}
	}

	/// <summary>
	/// Sorts config rows by quality descending only; ties keep whatever order List.Sort leaves them
	/// in.
	/// </summary>
	public int CompareUnlockUnit2(FB_WarPetBase x, FB_WarPetBase y)
	{
		return y.Quality - x.Quality;
	}
    /// 分解

    // 回收自己缓存的Item List
    public void RecycleDItemLst(List<CItem> vLst)
    {
        vLst.Clear();
    }
    /// <summary>
    /// Returns the same cached list instance on every call, refilled with each backpack item that
    /// has a decompose row. A caller that holds a result across another call sees it overwritten.
    /// </summary>
    public List<CItem> GetDecomposeItemList()
    {
        if (m_ShowItemList == null)
        {
            m_ShowItemList = new List<CItem>();
        }

        m_ShowItemList.Clear();
        List<CItem> _items = GameManager.gameManager.PlayerDataPool.BackPack.GetList();

        if (_items != null)
        {
            for (int i = 0; i < _items.Count; i++)
            {
                if (FB_WarPetItemDecomposeProvider.Instance.GetDataById(_items[i].ItemId) != null)
                {
                    m_ShowItemList.Add(_items[i]);
                }
            }
        }
        return m_ShowItemList;
    }

    /// <summary>
    /// True when any decomposable backpack item has a decompose type of Exp. The shared list is
    /// cleared before returning.
    /// </summary>
    public bool HasWarPetJingYanDan()
    {
        List<CItem> itemList = GetDecomposeItemList();
        bool ret             = false;
        for (int i = 0; i < itemList.Count; i++)
        {
            FB_WarPetItemDecompose breakdownData = FB_WarPetItemDecomposeProvider.Instance.GetDataById(itemList[i].ItemId);
            if (breakdownData != null)
            {
                if (breakdownData.Type == (int) WarPetItemDecomposeType.Exp)
                {
                    ret = true;
                    break;
                }
            }
        }

        RecycleDItemLst(itemList);
        return ret;
    }

    public void SortFenJieItem(List<CItem> vList)
    {
        // Sorts in place using the private comparer below.
        vList.Sort(delegate(CItem x, CItem y)
        {
            return SortFenJieItem(x, y);
        });
    }

    /// <summary>
    /// Sorts higher decompose type values first, then higher item quality. Both items must have a
    /// decompose row, because the rows are dereferenced without a null check.
    /// </summary>
    private int SortFenJieItem(CItem FB_1, CItem FB_2)
    {
        FB_WarPetItemDecompose FB_Data1 = FB_WarPetItemDecomposeProvider.Instance.GetDataById(FB_1.ItemId);    //奖励类型                                                                                                 
        FB_WarPetItemDecompose FB_Data2 = FB_WarPetItemDecomposeProvider.Instance.GetDataById(FB_2.ItemId);
        if (FB_Data1.Type != FB_Data2.Type)
            return FB_Data2.Type - FB_Data1.Type;
        else
            return FB_2.GetCommonItemTab.Quality - FB_1.GetCommonItemTab.Quality;
    }


    //根据品质判断是否需要分割
    public bool HaveGoodQuality(List<UIItemCtrl> vList)
    {
        // True as soon as any shown item's quality reaches ItemQuality.PURPLE or higher.
        for (int i = 0; i < vList.Count; i++)
        {
            if (vList[i].Item.GetQuality() >= (int)ItemQuality.PURPLE)
            {
                return true;
            }
        }
        return false;
    }

    //组合高品质物品
    public string GetGoodItem(List<UIItemCtrl> vList)
    {
        // Collects the id and count of each item at purple quality or above, in list order, as two
        // parallel lists.
        List<int> tmpItemId = new List<int>();
        List<int> tmpItemCount = new List<int>();

        for (int i = 0; i < vList.Count; i++)
        {
            if (vList[i].Item.GetQuality() >= (int)ItemQuality.PURPLE)
            {
                tmpItemId.Add(vList[i].Item.ItemId);
                tmpItemCount.Add(vList[i].Item.ItemCount);
            }
        }
        string tmpColor = "";

        // The builder comes from MyStrBuilder and is handed back with Recycle after ToString, so
        // it must not be used after that call.
        StringBuilder strTemp = MyStrBuilder.Get();

        for (int i = 0; i < tmpItemId.Count; i++)
        {
            FB_CommonItem commonItem = FB_CommonItemProvider.Instance.GetDataById(tmpItemId[i]);
            if (commonItem != null)
            {
                tmpColor                           = Utils.GetFellowNameColor(commonItem.Quality);
                // Emits link markup for at most the first 10 collected items: colored name, then a
                // green "*count". At index 10 it appends one dictionary string and stops. With 12
                // items, 10 links are written followed by that string. The index also counts items
                // whose config row was missing.
                if (i < 10)
                {
                    strTemp.Append("[url=1_");
                    strTemp.Append(tmpItemId[i]);
                    strTemp.Append("]");
                    strTemp.Append(tmpColor);
                    strTemp.Append("[");
                    strTemp.Append(commonItem.Name);
                    strTemp.Append("]");
                    strTemp.Append(ColorEnd);
                    strTemp.Append("[/url]");
                    strTemp.Append(Green);
                    strTemp.Append("*");
                    strTemp.Append(tmpItemCount[i]);
                    strTemp.Append(ColorEnd);
                }
                else
                {
                    strTemp.Append(FB_StrDictionaryProvider.Instance.GetDataById(60000001).StrDictionary);
                    break;
                }


            }
        }
        string ret = strTemp.ToString();
        MyStrBuilder.Recycle(strTemp);
        return ret;
    }
    
    
    /// <summary>
    /// Filled from config by InitActiveSkillList and never cleared here, so each call to
    /// InitWarPetData appends another copy of every id.
    /// </summary>
    private List<int> activeSkillIds = new List<int>();
    private List<int> passiveSkillIds = new List<int>();
    void InitActiveSkillList()
    {
        List<FB_WarPetSkill> warPetSkills = FB_WarPetSkillProvider.Instance.ListData;
        for (int i = 0; i < warPetSkills.Count; i++)
        {
            // Type 1 counts as active; every other type goes to the passive list.
            if (warPetSkills[i].Type == 1)
            {
                activeSkillIds.Add(warPetSkills[i].ID);
            }
            else
            {
                passiveSkillIds.Add(warPetSkills[i].ID);
            }
        }
    }

    /// <summary>
    /// True when some active skill's level-1 row is affordable and the shown pet does not yet have
    /// that skill (its level lookup returns -1).
    /// </summary>
    public bool CanShowLearnActiveSkiiRedPoint()
    {
        if (activeSkillIds == null) return false;
        for (int i = 0; i < activeSkillIds.Count; i++)
        {
            FB_WarPetSkillLevelUp skillLevelUp = FB_WarPetSkillLevelUpProvider.Instance.GetDataById(activeSkillIds[i] * 1000 + 1);
            if (skillLevelUp != null && GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(skillLevelUp.CostItemId) >= skillLevelUp.CostItemNum)
            {
                if (GetWarPetSkillLevelBySkillId(Singleton<ObjManager>.GetInstance().MainPlayer.ShowWarPetId, activeSkillIds[i]) == -1)
                {
                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Same check as the active version, run over the passive skill ids.
    /// </summary>
    public bool CanShowLearnPassiveSkiiRedPoint()
    {
        if (passiveSkillIds == null) return false;
        for (int i = 0; i < passiveSkillIds.Count; i++)
        {
            FB_WarPetSkillLevelUp skillLevelUp = FB_WarPetSkillLevelUpProvider.Instance.GetDataById(passiveSkillIds[i] * 1000 + 1);
            if (skillLevelUp != null && GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(skillLevelUp.CostItemId) >= skillLevelUp.CostItemNum)
            {
                if (GetWarPetSkillLevelBySkillId(Singleton<ObjManager>.GetInstance().MainPlayer.ShowWarPetId, passiveSkillIds[i]) == -1)
                {
                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Looks up the skill in slot i of the shown pet. Below MaxLevel it tests the next row id *
    /// 1000 + 1 + level. For example, skill 30 at level 2 reads 30003. The skill row must exist,
    /// because MaxLevel is read without a null check.
    /// </summary>
    public bool CanShowLevelUpSkillRedPoint(int i)
    {
        int level = GetWarPetSkillLevelByIndex(Singleton<ObjManager>.GetInstance().MainPlayer.ShowWarPetId, i);
        int id = GetWarPetSkillTabIdByIndex(Singleton<ObjManager>.GetInstance().MainPlayer.ShowWarPetId, i);
        
        FB_WarPetSkill warPetSkill = FB_WarPetSkillProvider.Instance.GetDataById(id);
        if (level >= warPetSkill.MaxLevel) return false;
        FB_WarPetSkillLevelUp skillLevelUp = FB_WarPetSkillLevelUpProvider.Instance.GetDataById(id * 1000 + 1 + level);
        if (skillLevelUp == null) return false;
        if (GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(skillLevelUp.CostItemId) >=
            skillLevelUp.CostItemNum)
        {
            return true;
        }

        return false;
    }
    
    /// <summary>
    /// Walks six skill slots of the shown pet. A slot within the skill list with no skill in that
    /// Component asks the learn check (active for slot 0, passive otherwise), and a filled slot
    /// asks the level-up check. A slot past the end of the list asks the passive learn check once
    /// the pet's level reaches that slot's LimitLevel row.
    /// </summary>
    public bool CanShowRedPointOfShowWarPetLearnSkill()
    {
        if (Singleton<ObjManager>.GetInstance().MainPlayer == null)
            return false;
        long id = Singleton<ObjManager>.GetInstance().MainPlayer.ShowWarPetId;
        if (id <= 0)
            return false;
        List<SMDWarPetSkillData> skillDatas = GetWarPetSkillData(id);
        List<FB_WarPetSkillLimit> datas = FB_WarPetSkillLimitProvider.Instance.ListData;
        // Indexes the skill-limit config by slot, so the config needs at least as many rows as the
        // slots reached here.
        for (int i = 0; i < 6; i++)
        {
            if (i < skillDatas.Count)
            {
                if (GetWarPetSkillLevelByIndex(id, i) == -1)
                {
                    if (i == 0)
                    {
                        if (CanShowLearnActiveSkiiRedPoint())
                        {
                            return true;
                        }
                    }
                    else
                    {
                        if (CanShowLearnPassiveSkiiRedPoint())
                        {
                            return true;
                        }
                    }
                }
                else
                {
                    if (CanShowLevelUpSkillRedPoint(i))
                    {
                        return true;
                    }
                }
            }
            else
            {
                if (GetWarPetLevelByGuid(id) >= datas[i].LimitLevel)
                {
                    if (CanShowLearnPassiveSkiiRedPoint())
                    {
                        return true;
                    }
                }
            }
        }

        return false;
    }
    
    
	/// <summary>
	/// 设置宠物阵法
	/// </summary>
	/// <param name="warPetBaseData">宠物阵法状态数据</param> 
	public void InitPetTacticalData(SMDWarPetArrayData warPetBaseData)
	{
		// Replaces the formation object outright; CurTacticalExp is not updated here.
		m_TacticalData = warPetBaseData;
	}

	/// <summary>
	/// Both updaters write into the existing formation object, so one of the init methods must have
	/// set it first.
	/// </summary>
	public void UpdatePetTacticalData(List<long> data)
	{
		m_TacticalData.warPetArrayList = data;
	}

	public void InitPetTacticalLevel(int level)
	{
		m_TacticalData.warPetArrayLevel = level;
	}

	/// <summary>
	/// 获取精灵阵法状态数据
	/// </summary> 
	public List<long> GetWarPetTacticalStateData()
	{
		// Returns the live slot list, not a copy.
		if (m_TacticalData != null)
		{
			return m_TacticalData.warPetArrayList;
		}

		return null;
	}

	/// <summary>
	/// Only slots holding a value above 0 are compared with the guid, so 0 and negative markers
	/// never match.
	/// </summary>
	public bool InInTactical(long guid)
	{
		if (m_TacticalData == null)
		{
			return false;
		}

		for (int i = 0; i < m_TacticalData.warPetArrayList.Count; i++)
		{
			if (m_TacticalData.warPetArrayList[i] > 0)
			{
				if (guid == m_TacticalData.warPetArrayList[i])
					return true;
			}
		}

		return false;
	}

	
	// 回收自己缓存的Item List
	public void RecycleTacticallLst(List<long> notInts)
	{
		notInts.Clear();
	}

	/// <summary>
	/// 获取未上阵宠物的guid
	/// </summary>
	private List<long> notInts = null;
	/// <summary>
	/// Scratch list of the Guids already in formation, rebuilt and emptied within each
	/// GetNotTacticalList call.
	/// </summary>
	private List<long> alreadyList = null;

	/// <summary>
	/// Returns the shared notInts list: owned pets that are neither in a formation slot (value
	/// above 0) nor shown with the main player. Both lists are taken from MyListPool once and then
	/// reused on later calls.
	/// </summary>
	public List<long> GetNotTacticalList()
	{
		if (notInts == null)
		{
			notInts = MyListPool<long>.Get();
		}
		if (alreadyList == null)
		{
			alreadyList = MyListPool<long>.Get();
		}
		notInts.Clear();
		alreadyList.Clear();
		
		for (int i = 0; i < m_TacticalData.warPetArrayList.Count; i++)
		{
			if (m_TacticalData.warPetArrayList[i] > 0)
			{
				alreadyList.Add(m_TacticalData.warPetArrayList[i]);
			}
		}
		
		for (int i = 0; i < m_lstWarPet.Count; i++)
		{
			if (Singleton<ObjManager>.GetInstance().MainPlayer.ShowWarPetId != m_lstWarPet[i].Guid)
			{
				if (!alreadyList.Contains(m_lstWarPet[i].Guid))
				{
					notInts.Add(m_lstWarPet[i].Guid);
				}
			}
		}
		alreadyList.Clear();
		
		return notInts;
	}

	/// <summary>
	/// 是否可以解锁阵法卷
	/// </summary>
	public bool CanShowTacticalItemUnLockRedPoint()
	{
		if (m_TacticalData != null)
		{
			// Looks only at slot 1, so warPetArrayList must have at least two entries.
			if (m_TacticalData.warPetArrayList[1] == -1)
			{
				if (GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(109200006) >= 2)
				{
					return true;
				}
			}
		}

		return false;
	}

	public bool CanShowTacticalItemTabRedPoint()
	{
		// A red point needs an empty slot (value 0) plus at least one free pet. The free-pet check
		// is repeated for every empty slot found.
		for (int i = 0; i < m_TacticalData.warPetArrayList.Count; i++)
		{
			if (m_TacticalData.warPetArrayList[i] == 0 && CanShowTacticalItemRedPoint())
				return true;
		}

		return false;
	}

	/// <summary>
	/// 阵法可上阵宠物是否有宠物
	/// </summary>
	public bool CanShowTacticalItemRedPoint()
	{
		// GetNotTacticalList already leaves out the shown pet, so in practice this is true
		// whenever that list is non-empty. The shared list is cleared before returning.
		bool haveEmpty = false;
		List<long> notInTacticals = GetNotTacticalList();
		for (int i = 0; i < notInTacticals.Count; i++)
		{
			if (notInTacticals[i] != Singleton<ObjManager>.GetInstance().MainPlayer.ShowWarPetId)
			{
				haveEmpty = true;
				break;
			}
		}

		RecycleTacticallLst(notInTacticals);
		return haveEmpty;
	}

	//阵法选中宠物是否有空余宠物
	public bool CanShowTacticalTabRedPoint()
	{
		// Requires a main player with a shown pet above 0, then an empty slot and a free pet. On
		// the true path the shared list is cleared before returning; on the other paths it keeps
		// its contents.
		if (Singleton<ObjManager>.GetInstance().MainPlayer != null)
		{
			if (Singleton<ObjManager>.GetInstance().MainPlayer.ShowWarPetId > 0)
			{
				if (m_TacticalData != null)
				{
					for (int i = 0; i < m_TacticalData.warPetArrayList.Count; i++)
					{
						if (m_TacticalData.warPetArrayList[i] == 0)
						{
							List<long> notInTacticals = GetNotTacticalList();
							if (notInTacticals.Count > 0)
							{
								RecycleTacticallLst(notInTacticals);
								return true;
							}
						}
					}
				}
			}
		}

		return false;
	}

	/// <summary>
	/// 获取阵法等级
	/// </summary>
	public int GetTacticalLevel()
	{
		return m_TacticalData.warPetArrayLevel;
	}
	/// <summary>
	/// 阵法是否可以升级
	/// </summary>
	public bool CanShowTacticalLevelUpRedPoint()
	{
		if (m_TacticalData != null)
		{
			// The formation level must be below the row count of the level-up table, and the row
			// is fetched by the level itself as its id, so row ids are expected to start at 0 and
			// run contiguously.
			if (m_TacticalData.warPetArrayLevel < FB_WarPetArrayTechniqueLevelUpProvider.Instance.ListData.Count)
			{
				FB_WarPetArrayTechniqueLevelUp data = FB_WarPetArrayTechniqueLevelUpProvider.Instance.GetDataById(m_TacticalData.warPetArrayLevel);
				// A PetExp of 0 marks a level where this red point is off. The row is dereferenced
				// without a null check here, unlike in the advancement check below.
				if (data.PetExp != 0)
				{
					if (GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(109200004) >= (int)TacticalCost.CostInt)
					{
						return true;
					}
				}
			}
		}

		return false;
	}

	/// <summary>
	/// 阵法是否可以进阶
	/// </summary>
	public bool CanShowTacticalJinJieRedPoint()
	{
		if (m_TacticalData != null)
		{
			if (m_TacticalData.warPetArrayLevel < FB_WarPetArrayTechniqueLevelUpProvider.Instance.ListData.Count)
			{
				FB_WarPetArrayTechniqueLevelUp data = FB_WarPetArrayTechniqueLevelUpProvider.Instance.GetDataById(m_TacticalData.warPetArrayLevel);
				if (data != null)
				{
					// An UnLockItem of -1 means no advancement item is configured for this level.
					if (data.UnLockItem != -1)
					{
						if (GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(data.UnLockItem) >= data.UnLockItemNum)
						{
							return true;
						}
					}
				}
			}
		}

		return false;
	}
	
	//判断 宠物装备是否可以提升
	public bool CanShowWarPetEquipBagRedPoint(bool NeedSort = true)
	{
		// The number of pets checked is 1 (the shown pet) plus each formation slot holding a value
		// of 0 or above. For example, slots [123, 0, -1] give 1 + 2 = 3, so only the first three
		// pets in sorted order are examined.
		int warPetEquipBagCount = 1;
		List<long> lstWarPetTacticalData = GetWarPetTacticalStateData();
		bool haveWatPetCanShowEquip = false;
		if (lstWarPetTacticalData != null)
		{
			if (Singleton<ObjManager>.GetInstance().MainPlayer != null)
			{
				//阵法人数
				for (int i = 0; i < lstWarPetTacticalData.Count; i++)
				{
					if (lstWarPetTacticalData[i] >= 0)
					{
						warPetEquipBagCount += 1;
					}
				}

				//主角}
				List<SMDWarPetData> tempSortWarPet = SortingWarPetItem(NeedSort);
				for (int i = 0; i < tempSortWarPet.Count; i++)
				{
					if(i < warPetEquipBagCount)
					{
						if (CanTargetWarPetEquip(tempSortWarPet[i].Guid))
						{
							haveWatPetCanShowEquip = true;
							break;
						}
					}
				}
				
				// The sorted list came from MyListPool and goes back to it here.
				RecycleSMDWarPetData(tempSortWarPet);
			}
		}

		return haveWatPetCanShowEquip;
	}

	/// <summary>
	/// 是否可以穿戴更高等级装备
	/// </summary>
	/// <param name="guid"></param>
	public bool CanTargetWarPetEquip(long guid)
	{
		SMDWarPetData watPetData = GetWarPetUnitByGuid(guid);
		
		if (watPetData != null)
		{
			// First pass: when fewer than five items are worn, any bag item for a body part 1 to 5
			// that the pet lacks counts as an upgrade.
			if (watPetData.EquipedList.Count < 5)
			{
				for (int i = 1; i <= 5; i++)
				{
					if (!CurWatPetEquipedIsContainTargetComponent(watPetData,i))
					{
						for (int k = 0; k < BagEquipList.Count; k++)
						{
							if (BagEquipList[k].Component == i)
								return true;
						}
					}
				}
			}

			for (int k = 0; k < BagEquipList.Count; k++)
			{
				// Second pass: for each bag item, finds the worn item whose config Component
				// matches, then compares the two with GetEquipCombat. The worn item's own Guid
				// must differ from the pet's Guid for the comparison to run.
				SMDWarPetEquipData curEquipData = null;
				FB_WarPetEquip curEquip = null;
				for (int i = 0; i < watPetData.EquipedList.Count; i++)
				{
					curEquip = FB_WarPetEquipProvider.Instance.GetDataById(watPetData.EquipedList[i].TabId);
					if (curEquip != null)
					{
						if (curEquip.Component == BagEquipList[k].Component)
						{
							curEquipData = watPetData.EquipedList[i];
							break;
						}
					}
				}
					
				if(curEquipData != null)
				{
					if(curEquipData.Guid != watPetData.Guid)
					{
						if (GetEquipCombat(curEquipData) < GetEquipCombat(BagEquipList[k]))
						{
							return true;
						}
					}
				}
			}
		}
		
		return false;
	}

	// 回收自己缓存的Item List
	public void RecycleSMDWarPetData(List<SMDWarPetData> vLst)
	{
		// Only for lists obtained from MyListPool, such as the result of SortingWarPetItem.
		MyListPool<SMDWarPetData>.Recycle(vLst);
	}

	/// <summary>
	/// 精灵排序：先上阵，后未上阵；出战主宠排第一位
	/// </summary>
	/// <param name="NeedSort"></param>
	private List<SMDWarPetData> SortingWarPetItem(bool NeedSort = true)
	{
		// Splits pets into three groups: the shown pet, pets in formation, and the rest. Each
		// group is sorted only when NeedSort is set. The result is [shown, formation..., rest...],
		// or [formation..., rest...] with no shown pet. The caller owns the pooled result.
		List<SMDWarPetData> ret = MyListPool<SMDWarPetData>.Get();
		SMDWarPetData fightWatData = null;
		List<SMDWarPetData> tempTacticalWarPet = MyListPool<SMDWarPetData>.Get();

		for (int i = 0; i < WarPetList.Count; i++)
		{
			if (WarPetList[i].Guid == Singleton<ObjManager>.GetInstance().MainPlayer.ShowWarPetId)
			{
				fightWatData = WarPetList[i];
			}
			else if (InInTactical(WarPetList[i].Guid))
			{
				tempTacticalWarPet.Add(WarPetList[i]);
			}
			else
			{
				ret.Add(WarPetList[i]);
			}
		}

		if(NeedSort)
		{
			tempTacticalWarPet.Sort(CompareUnlockUnit);
			ret.Sort(CompareUnlockUnit);
		}

		//出战宠物插到第一个
		if (fightWatData != null)
		{
			ret.Insert(0, fightWatData);
			//上阵宠物插到出战宠物以后
			if (tempTacticalWarPet.Count > 0)
			{
				for (int i = 0; i < tempTacticalWarPet.Count; i++)
				{
					// Inserting at i + 1 (or at i) keeps the formation pets in their sorted order
					// right after the shown pet.
					ret.Insert(i + 1,tempTacticalWarPet[i]);
				}
			}
		}
		//上阵宠物插到前面
		else
		{
			if (tempTacticalWarPet.Count > 0)
			{
				for (int i = 0; i < tempTacticalWarPet.Count; i++)
				{
					ret.Insert(i, tempTacticalWarPet[i]);
				}
			}
		}

		MyListPool<SMDWarPetData>.Recycle(tempTacticalWarPet);
		return ret;
	}
	/// <summary>
	/// Sorts by level descending, then quality descending, then table ID descending. Both pets need
	/// base rows, because the Quality and ID fields are read without a null check.
	/// </summary>
	public int CompareUnlockUnit(SMDWarPetData x, SMDWarPetData y)
	{
		//按照等级，品质，id顺序
		FB_WarPetBase wpdata_x = FB_WarPetBaseProvider.Instance.GetDataById(x.TabId);
		FB_WarPetBase wpdata_y = FB_WarPetBaseProvider.Instance.GetDataById(y.TabId);

		int wpdata_x_level = GetWarPetLevelByGuid(x.Guid);
		int wpdata_y_level = GetWarPetLevelByGuid(y.Guid);

		if (wpdata_x_level != wpdata_y_level)
		{
			return wpdata_y_level - wpdata_x_level;
		}
		else if (wpdata_x.Quality != wpdata_y.Quality) //品质
		{
			return wpdata_y.Quality - wpdata_x.Quality;
		}
		else //ID
		{
			return wpdata_y.ID-wpdata_x.ID;
		}
	}
	
	/// <summary>
	/// 当前宠物是否包含部位指定装备
	/// </summary>
	private bool CurWatPetEquipedIsContainTargetComponent(SMDWarPetData data, int targetComponent)
	{
		for (int i = 0; i < data.EquipedList.Count; i++)
		{
			// Reads each worn item's own Component field, not its config row.
			if (data.EquipedList[i].Component == targetComponent)
			{
				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// 装备强化红点显示
	/// </summary>
	public bool CanShowWarPetEquipStrengthenRedPoint()
	{
		for (int i = 0; i < WarPetList.Count; i++)
		{
			for (int j = 0; j < WarPetList[i].EquipedList.Count; j++)
			{
				// The next strengthening row is Component * 1000 + StrengthenLevel + 1. For
				// example, part 3 at strengthen level 4 reads 3005. No row means the item is at
				// its maximum.
				FB_WarPetEquipLevelUp data = FB_WarPetEquipLevelUpProvider.Instance.GetDataById(WarPetList[i].EquipedList[j].Component *1000 + WarPetList[i].EquipedList[j].StrengthenLevel + 1);
				if (data != null)
				{
					if (m_equipStrengthenScore >= data.CostExp)
					{
						return true;
					}
				}

			}
		}

		return false;
	}
    
	/// <summary>
	/// 装备升星红点显示
	/// </summary>
	public bool CanShowWarPetEquipStarUpgradeRedPoint()
	{
		for (int i = 0; i < WarPetList.Count; i++)
		{
			for (int j = 0; j < WarPetList[i].EquipedList.Count; j++)
			{
				// The next star row is Component * 1000 + StarLevel + 1. Its cost lists hold
				// either one item or two.
				FB_WarPetEquipStarLevelUp data = FB_WarPetEquipStarLevelUpProvider.Instance.GetDataById(WarPetList[i].EquipedList[j].Component * 1000 + WarPetList[i].EquipedList[j].StarLevel + 1);
				if (data != null)
				{
					FB_WarPetEquip warPetEquip    = FB_WarPetEquipProvider.Instance.GetDataById(WarPetList[i].EquipedList[j].TabId);
					int itemCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(data.GetCostItemIdList(0));
					// A negative second cost id means only the first cost item is needed.
					if (data.GetCostItemIdList(1) < 0) //只有1种道具
					{
						if (itemCount >= data.GetCostItemNumList(0) && WarPetList[i].EquipedList[j].StarLevel < warPetEquip.MaxStar)
						{
							return true;
						}
					}
					else
					{
						int itemCount1 = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(data.GetCostItemIdList(1));
						// With two cost items, the second item's count must be strictly greater
						// than its required amount, while the first needs only to be equal or
						// greater.
						if (itemCount >= data.GetCostItemNumList(0) && itemCount1 > data.GetCostItemNumList(1) && WarPetList[i].EquipedList[j].StarLevel < warPetEquip.MaxStar)
						{
							return true;
						}
					}
				}
			}
		}

		return false;
	}
		
    //数据修改
    //修改宠物装备信息
    public void AddWarPetEquipData(SMDWarPetEquipData data)
    {
        // Appends to the bag without checking for duplicates.
        m_bagEquipList.Add(data);
    }

    /// <summary>
    /// Equipment combat power is the sum of attribute value times that attribute's power ratio,
    /// taken over the base row, the strengthening row (Component * 1000 + StrengthenLevel) and the
    /// star row (Component * 1000 + StarLevel). Attribute ids below 0 are skipped. For example,
    /// value 100 at ratio 1.5 adds 150.
    /// </summary>
    public int GetEquipCombat(SMDWarPetEquipData vItem)
    {
        if (vItem == null)
            return 0;
        FB_WarPetEquip tempData = FB_WarPetEquipProvider.Instance.GetDataById(vItem.TabId);
        if (tempData == null)
            return 0;

        float fCombarPower = 0;

        //计算基础属性战力
        for (int i = 0; i < tempData.AttrIdListLength; i++)
        {
            int tempAttrId = tempData.GetAttrIdList(i);

            if (tempAttrId < 0)
                continue;

            fCombarPower += (float) tempData.GetAttrValueList(i)
		                            * FB_AttrPowerBaseProvider.Instance.GetDataById(tempAttrId).Ratio;
        }

        //强化属性
        if (vItem.StrengthenLevel > 0)
        {
            // Only looked up when the level is above 0. The row must then exist, because it is
            // used without a null check.
            FB_WarPetEquipLevelUp equipLevelUp = FB_WarPetEquipLevelUpProvider.Instance.GetDataById(vItem.Component * 1000 + vItem.StrengthenLevel);
            for (int i = 0; i < equipLevelUp.AttrIdListLength; i++)
            {
                int tempAttrId = equipLevelUp.GetAttrIdList(i);

                if (tempAttrId < 0)
                    continue;

                fCombarPower += (float)equipLevelUp.GetAttrValList(i)
                                * FB_AttrPowerBaseProvider.Instance.GetDataById(tempAttrId).Ratio;
            }
        }
        
        //升星属性
        if (vItem.StarLevel > 0)
        {
            FB_WarPetEquipStarLevelUp equipStarLevelUp = FB_WarPetEquipStarLevelUpProvider.Instance.GetDataById(vItem.Component * 1000 + vItem.StarLevel);
            for (int i = 0; i < equipStarLevelUp.AttrIdListLength; i++)
            {
                int tempAttrId = equipStarLevelUp.GetAttrIdList(i);

                if (tempAttrId < 0)
                    continue;

                fCombarPower += (float)equipStarLevelUp.GetAttrValList(i)
                                * FB_AttrPowerBaseProvider.Instance.GetDataById(tempAttrId).Ratio;
            }
        }
        
        // Convert.ToInt32 on a float rounds to the nearest integer, with halves going to the even
        // value, rather than truncating.
        return System.Convert.ToInt32(fCombarPower);
    }
    
    /// <summary>
    /// Formats the pet-score currency by testing the largest unit first. Integer division
    /// truncates, so 350000000 gives 350000000 / 100000000 = 3, which is formatted with Utils.Yi.
    /// Small amounts fall through to plain digits.
    /// </summary>
    public string SetMoneyCount()
    {
	    long moneyCount = GameManager.gameManager.PlayerDataPool.Money.GetMoneyByType((int) PlayerMoney.WARPETSCORE);
	    if (moneyCount/10000000000000000 > 0)
		{
			moneyCount = moneyCount / 10000000000000000; 
            return string.Format(Utils.YiYi, moneyCount);
        }

        if (moneyCount/1000000000000 > 0)
        {
            moneyCount = moneyCount / 1000000000000;
            return string.Format(Utils.WanYi, moneyCount);
        }

        if (moneyCount/100000000 > 0)
        {
            moneyCount = moneyCount / 100000000;
            return string.Format(Utils.Yi, moneyCount);
        }

        if (moneyCount/1000000 > 0)
        {
            moneyCount = moneyCount / 10000;
            return string.Format(Utils.Wan, moneyCount);
        }

        return moneyCount.ToString();
    }


//宠物镶炼属性
    public List<int> RongLianItemID
	{
		// Returns the live list, so callers see later additions and clears.
		get { return m_lstRongLianItemID; }
	}
	
	private List<int> m_lstRongLianItemID;//镶炼材料数组
	
	public void AddWarPetLianData(List<int> ID)
	{
		// Raises the update flag and appends the ids. Duplicates are kept; the list is only
		// emptied by ClearRongLianData.
		UpdateRongLianData = true;
		m_lstRongLianItemID.AddRange(ID);
	}
	//清除所有镶炼数据
	public void ClearRongLianData()
	{
		m_lstRongLianItemID.Clear();
	}

	/// <summary>
	/// Cache behind GetDecomposeItemList, created on first use and reused after that.
	/// </summary>
	private List<CItem> m_ShowItemList; //添加道具

}
