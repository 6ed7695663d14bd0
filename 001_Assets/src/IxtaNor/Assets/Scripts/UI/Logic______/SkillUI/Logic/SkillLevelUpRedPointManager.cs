/*
 * Works out the red-dot hints for the skill and ShenTong panels from the player's data. For each
 * occupied slot in the player's MenPai skill list, it finds the skill's current level in the
 * owned-skill array and reads that level's row from the skill level table. A slot gets a red dot
 * when a next level exists and the player has enough currency or skill books and a high enough
 * role level. Results go into two bool lists exposed as properties. OnItemChange rebuilds only the
 * ShenTong list through InitSkillRedPoint. The skill-panel list is filled only when
 * GetSkillItemListRedPoint is called.
 */
using System.Collections.Generic;
using Games.Item;
using Games.LogicObj;
using Games.SkillModle;
using Shark;
using UnityEngine;

public class SkillLevelUpRedPointManager  {

    /// <summary>
    /// 技能面板 红点提示
    /// </summary>
    List<bool> skillRetPointList = new List<bool>();

    /// <summary>
    /// 神通面板 红点提示
    /// </summary>
    List<bool> shenTongRetPointList = new List<bool>();

    /// <summary>
    /// The setter replaces the list reference, so a later GetSkillItemListRedPoint clears and
    /// refills whatever list was assigned here.
    /// </summary>
    public List<bool> SkillRetPointList
    {
        get
        {
            return skillRetPointList;
        }
        set
        {
            skillRetPointList = value;
        }
    }

    public List<bool> ShenTOngRetPointList
    {
        get
        {
            return shenTongRetPointList;
        }
        set
        {
            shenTongRetPointList = value;
        }
    }

    /// <summary>
    /// 物品栏发生改变：重新监测 技能
    /// </summary>
    public void OnItemChange()
    {
        // InitSkillRedPoint looks only at the ShenTong list, so both events below carry the
        // ShenTong result.
        bool isShow =  InitSkillRedPoint();

        //发送消息让UIManager显示红点提示
        CEventManager.Instance.FireEvent<bool>(EEventType.Event_ShowRedPointOnSwitchUI, isShow);

        CEventManager.Instance.FireEvent<bool>(EEventType.Event_ShowRedPointOnSkillBtn, isShow);
    }

    /// <summary>
    /// 角色登录的时候 初始化技能面板的红点提示
    /// </summary>
    public bool InitSkillRedPoint()
    {
        bool isShow = false;

        //初始化全部技能 是否有红点提示
        GetShenTongItemListRedPoint();

        // Stops at the first true entry. An empty list, including one left empty because the
        // occupation lookup failed, gives false.
        for (int i = 0; i < shenTongRetPointList.Count; i++)
        {
            if (shenTongRetPointList[i])
            {
                //初始化技能按钮红点提示
                isShow = true;
                break;
            }
        }

        return isShow;
    }

    /// <summary>
    /// 获取技能面板技能的红点提示
    /// </summary>
    public void GetSkillItemListRedPoint()
    {
        if(FB_OccupationBaseProvider.Instance.GetDataById(GameManager.gameManager.PlayerDataPool.AttrData.MenPai) != null)
        {
            // The list is cleared before refilling, so repeated calls do not append duplicate
            // entries.
            if(skillRetPointList.Count != 0)
            {
                skillRetPointList.Clear();
            }

            for(int i = 0; i < GameManager.gameManager.PlayerDataPool.MenPaiSkills.Count; i++)
            {
                // A value of -1 marks an empty slot and is skipped. When gaps exist, list
                // positions no longer line up with MenPaiSkills positions.
                if(GameManager.gameManager.PlayerDataPool.MenPaiSkills[i] != -1)
                {
                    skillRetPointList.Add(SkillIconHaveRedPoint(GameManager.gameManager.PlayerDataPool.MenPaiSkills[i]));
                }
            }
        }
    }

    /// <summary>
    /// 获取神通面板神通的红点提示
    /// </summary>
    public void GetShenTongItemListRedPoint()
    {
        if (FB_OccupationBaseProvider.Instance.GetDataById(GameManager.gameManager.PlayerDataPool.m_AttrData.m_MenPai) != null)
        {
            if(shenTongRetPointList.Count != 0)
            {
                shenTongRetPointList.Clear();
            }

            // Starts at index 1 and stops one short of the end, so the first and last slots are
            // never checked. With 6 slots, only indices 1 to 4 are checked.
            for (int i = 1; i < GameManager.gameManager.PlayerDataPool.m_MenPaiSkills.Count - 1; i++)
            {
                 if(GameManager.gameManager.PlayerDataPool.m_MenPaiSkills[i] != -1)
                {
                    shenTongRetPointList.Add(ShenTongPanelHaveRedPoint(GameManager.gameManager.PlayerDataPool.m_MenPaiSkills[i]));
                }
            }

        }
    }
    
    /// <summary>
    /// 技能按钮是否显示红点
    /// </summary>
    /// <param name="skillId"></param>
    /// <returns></returns>
    public bool SkillIconHaveRedPoint(int skillId)
    {

        // Because of short-circuit evaluation, SkillFunOpen runs only when the cost and level
        // check has already passed.
        return SkillBtnHaveRedPoint(skillId) && SkillFunOpen(skillId);
    }

    public bool ShenTongPanelHaveRedPoint(int skillId)
    {
        return ShenTongBtnHaveRedPoint(skillId);
    }

    //技能功能开启
    private bool SkillFunOpen(int skillId)
    {
        bool isFunOpen = true;
        // Takes the hundreds digit of the ID. For 10234, 10234 / 100 = 102 and 102 % 10 = 2, so
        // the Spell flag decides. Digits other than 2 to 5 leave the result true.
        int seat = (skillId / 100) % 10 ;

        if(seat == 2)
        {
            isFunOpen = BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (int)EFuncionOpen.eFuncionOpen_Spell);
        }
        else if(seat == 3)
        {
            isFunOpen = BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (int) EFuncionOpen.eFuncionOpen_PhysicalAttack);
        }
        else if(seat == 4)
        {
            isFunOpen = BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (int)EFuncionOpen.eFuncionOpen_burstGoldSkill);
        }
        else if(seat == 5)
        {
            isFunOpen = BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (int)EFuncionOpen.eFuncionOpen_Treatment);

        }

        return isFunOpen;
    }

    /// <summary>
    /// 神通按钮是否显示红点
    /// </summary>
    /// <param name="skillId"></param>
    /// <returns></returns>
    public bool ShenTongBtnHaveRedPoint(int skillId)
    {
        bool isShow = false;

        for (int i = 0; i < 3; i++)
        {
            // Drops the last digit and adds 1 to 3. For 1205 the IDs checked are 1201, 1202 and
            // 1203. Once isShow is true, the || skips the remaining lookups.
            int dataid = skillId / 10 * 10 + i + 1;

            isShow = isShow || ShenTongIconHaveRedPoint(dataid);
        }

        return isShow;
    }

    /// <summary>
    /// 神通按钮是否显示红点
    /// </summary>
    /// <param name="skillDataID"></param>
    /// <returns></returns>
    public bool ShenTongIconHaveRedPoint(int skillDataID)
    {
        //红点提示
        bool isShow = false;

        //人物的等级
        int roleLevel = GameManager.gameManager.PlayerDataPool.m_MainPlayerBaseAttr.Level;

        //玩家等级到达条件
        bool isLevelMax = false;
        //钱够了
        bool isMoney = false;

        FB_SkillEx skillExData = FB_SkillExProvider.Instance.GetDataById(skillDataID);
        // A skill with no extended-data row never shows a red dot.
        if(skillExData == null)
        {
            return false;
        }

        // 获取技能等级
        int nLevel = GetSkillLevel(skillDataID);

        //神通 在技能等级表里面显示是110 - 199 之间
        FB_SkillLevel skillLevelData = FB_SkillLevelProvider.Instance.GetDataById(skillExData.TheurgyUpID + nLevel);
        // The row ID is TheurgyUpID plus the current level. GetSkillLevel returns 0 for an unowned
        // ID, so TheurgyUpID 500 at level 3 reads row 503, and an unowned skill reads row 500.
        if(skillLevelData == null)
        {
            return false;
        }

        //获取背包中玩家拥有的技能书数量
        int skillBookNum = GetBookNum(skillLevelData.ItemID);

        // NextLevel of -1 means the skill has no further level. Both flags then stay false and no
        // dot is shown.
        if(skillLevelData.NextLevel != -1)
        {
            // PayItem is compared with the book count summed across all backpack stacks.
            if(skillBookNum >= skillLevelData.PayItem)
            {
                isMoney = true;
            }
            if(roleLevel >= skillLevelData.LevelLimit)
            {
                isLevelMax = true;
            }

        }

         if(isMoney &&isLevelMax)
        {
            isShow = true;
        }

        return isShow;
    }

    /// <summary>
    /// 背包道具
    /// </summary>
    /// <param name="needItemID"></param>
    /// <returns></returns>
    int GetBookNum(int needItemID)
    {
        // Adds up ItemCount over every stack with the matching ID. Stacks of 3 and 5 give 8, and
        // no match gives 0.
        List<CItem> itemList = GameManager.gameManager.PlayerDataPool.m_oBackPack.m_Items;

        int itemCount = 0;
        for (int i = 0; i < itemList.Count; i++)
        {
            if(itemList[i].ItemId == needItemID)
            {
                itemCount = itemCount +  itemList[i].ItemCount;
            }
        }
        return itemCount;

    }

    /// <summary>
    /// 技能按钮是否显示红点
    /// </summary>
    /// <param name="skillId"></param>
    /// <returns></returns>
    public bool SkillBtnHaveRedPoint(int skillId)
    {
        //红点提示
        bool isShow = false;

        FB_SkillEx skillExData = FB_SkillExProvider.Instance.GetDataById(skillId);

        FB_SkillBase skillBaseData = FB_SkillBaseProvider.Instance.GetDataById(skillExData.BaseId);


        //人为所有技能等要那个级都一样
        int skillLevel = GetSkillLevel(skillId / 100 * 100);

        // The level is read from the ID rounded down to its hundred, so 10234 and 10299 both use
        // the level stored for 10200. That level is then added to LevelUpID to find the row.
        FB_SkillLevel skillLevelData = FB_SkillLevelProvider.Instance.GetDataById(skillBaseData.LevelUpID + skillLevel);


        int roleLevel = GameManager.gameManager.PlayerDataPool.MainPlayerBaseAttr.Level;


        if (skillLevelData != null)
        {
            if (skillLevelData.NextLevel != -1)
            {

                // GetMoney returns 0 for an unknown currency type, so any positive PayGold then
                // fails the check.
                long nCurMoney = GetMoney(skillLevelData.GoldType);

                if (nCurMoney >= skillLevelData.PayGold)
                {

                    if (roleLevel >= skillLevelData.LevelLimit)
                    {
                        isShow = true;
                    }
                }
            }
        }

        return isShow;
    }

    /// <summary>
    /// 获得技能等级
    /// </summary>
    /// <param name="skillid"></param>
    /// <returns></returns>
    private int GetSkillLevel(int skillid)
    {
        // A linear scan of the owned-skill array that skips negative IDs. It returns the first
        // match's level, or 0 if the ID is not owned.
        int nLevel = 0;
        PlayerData playerData = GameManager.gameManager.PlayerDataPool;

        OwnSkillData[] sSkillData = playerData.m_OwnSkillInfo;

        for (int i = 0; i < sSkillData.Length; i++)
        {
            if (sSkillData[i].m_nSkillId < 0)
            {
                continue;
            }
            if (sSkillData[i].m_nSkillId == skillid)
            {

                nLevel = sSkillData[i].SkillLevel;
                break;
            }
        }

        return nLevel;
    }

    /// <summary>
    /// 获取拥有的金币数量
    /// </summary>
    /// <param name="goldType"></param>
    /// <returns></returns>
    private long GetMoney(int goldType)
    {
        // Currency types 0, 1 and 2 map to money, YuanBao and bound money. Any other type yields
        // 0.
        long nHaveMoney = 0;

        if (goldType == 0)
        {
            nHaveMoney = GameManager.gameManager.PlayerDataPool.m_Money.GetMoney_Money();
        }
        else if (goldType == 1)
        {
            nHaveMoney = GameManager.gameManager.PlayerDataPool.m_Money.GetMoney_YuanBao();
        }
        else if (goldType == 2)
        {
            nHaveMoney = GameManager.gameManager.PlayerDataPool.m_Money.GetMoney_BindMoney();
        }
        return nHaveMoney;
    }

}
