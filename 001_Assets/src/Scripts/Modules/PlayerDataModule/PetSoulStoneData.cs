/*
 * Keeps the server's list of pet soul stone levels and answers upgrade and red-point questions by
 * combining that list with the FB_PetSoulStone config table and the player's backpack. Init
 * replaces the whole list and AddPetSoulStoneUnit updates or appends one entry, so
 * GetPetSoulStoneLevel reflects the latest sync. CanLevelUp is the shared test: the config row
 * exists, IsUnLock passes, the stored level is below the row's Level cap, and the bag holds at
 * least one of the row's ItemID. The red-point and first-upgradable methods scan the config list
 * in table order and stop at the first stone that passes CanLevelUp.
 */
using System.Collections.Generic;
using UnityEngine;
using Shark;

public class PetSoulStoneData // 宠物魂石的数据
{
    // 魂石分页（FB_PetSoulStone.Type）；代码里没有定值，按名字给号
    public enum PAGE_TYPE_ID
    {
        WING = 0,
    }

    /// <summary>
    /// Returns the stored list itself, so a caller that edits it changes the levels this class
    /// reports.
    /// </summary>
    public List<Shark.SMDPetSoulStoneUnit> PetSoulStoneList //服务器发送的数据
    {
        get { return m_lstPetSoulStoneList; }
    }
    private List<Shark.SMDPetSoulStoneUnit> m_lstPetSoulStoneList = new List<Shark.SMDPetSoulStoneUnit>();

    public PetSoulStoneData()
    {
        m_lstPetSoulStoneList.Clear();
    }
    public void Init(List<Shark.SMDPetSoulStoneUnit> list)
    {
        // Clearing first makes Init a full replacement: a stone missing from the new list reads as
        // level 0 afterwards.
        m_lstPetSoulStoneList.Clear();
        m_lstPetSoulStoneList.AddRange(list);
    }

    public void AddPetSoulStoneUnit(int nId, int nLevel)
    {
        // An existing Id has its level overwritten in place and the method returns early, so one
        // call never adds a second entry for the same Id.
        for (int i = 0; i < m_lstPetSoulStoneList.Count; i++)
        {
            if (m_lstPetSoulStoneList[i].Id == nId)
            {
                m_lstPetSoulStoneList[i].Level = nLevel;
                return;
            }
        }

        Shark.SMDPetSoulStoneUnit sMDStarSoulUnit = new Shark.SMDPetSoulStoneUnit();
        sMDStarSoulUnit.Id = nId;
        sMDStarSoulUnit.Level = nLevel;
        m_lstPetSoulStoneList.Add(sMDStarSoulUnit);
    }

    public int GetPetSoulStoneLevel(int nId)
    {
        for (int i = 0; i < m_lstPetSoulStoneList.Count; i++)
        {
            if (m_lstPetSoulStoneList[i].Id == nId)
            {
                return m_lstPetSoulStoneList[i].Level;
            }
        }
        // A stone with no entry counts as level 0, which CanLevelUp then compares against the
        // config cap.
        return 0;
    }
    // 不分页：任何一颗魂石可以升级就显示红点
    public bool CanShowRedPoint()
    {
        List<Shark.FB_PetSoulStone> lstStone = FB_PetSoulStoneProvider.Instance.ListData;
        for (int i = 0; i < lstStone.Count; i++)
        {
            if (CanLevelUp(lstStone[i].Id))
            {
                return true;
            }
        }
        return false;
    }

    public bool CanShowRedPoint(int nType)
    {
        List<Shark.FB_PetSoulStone> lstStone = FB_PetSoulStoneProvider.Instance.ListData;
        for (int i = 0; i < lstStone.Count; i++)
        {
            if (lstStone[i].Type == nType && CanLevelUp(lstStone[i].Id))
            {
                return true;
            }
        }
        return false;
    }

    public int GetFirstCanLevelUp(int nType)
    {
        List<Shark.FB_PetSoulStone> lstStone = FB_PetSoulStoneProvider.Instance.ListData;
        for (int i = 0; i < lstStone.Count; i++)
        {
            if (lstStone[i].Type == nType && CanLevelUp(lstStone[i].Id))
            {
                return lstStone[i].Id;
            }
        }
        // -1 means no stone of that Type can level up right now.
        return -1;
    }

    public bool CanLevelUp(int nId)
    {
        Shark.FB_PetSoulStone fB_PetSoulStone = FB_PetSoulStoneProvider.Instance.GetDataById(nId);
        if (fB_PetSoulStone == null)
        {
            return false;
        }

        if (!IsUnLock(nId))
        {
            return false;
        }

        // With a config Level of 10, a stored level of 10 stops here, while an unknown stone
        // (level 0) goes on to the item check.
        if (GetPetSoulStoneLevel(nId) >= fB_PetSoulStone.Level)
        {
            return false;
        }
        // This only checks that the item is present. A required count is not checked here.
        if (GameManager.gameManager.PlayerDataPool.m_oBackPack.GetItemCountByDataId(fB_PetSoulStone.ItemID) <= 0)
        {
            return false;
        }
        return true;
    }

    public bool IsUnLock(int nId)
    {
        Shark.FB_PetSoulStone fB_PetSoulStone = FB_PetSoulStoneProvider.Instance.GetDataById(nId);
        if (fB_PetSoulStone == null)
        {
            return false;
        }
        // A negative UnlockLimit means the stone has no unlock requirement.
        if (fB_PetSoulStone.UnlockLimit < 0)
        {
            return true;
        }
        // UnlockLimit has a different meaning for each Type. Type 1 compares it with the pet
        // level, Type 2 uses it as a star soul id that must be above level 0, and Type 3 uses it
        // as an FB_TianDaoShengYuan id. Any other Type falls through to false.
        if (fB_PetSoulStone.Type == 1) //宠物天赋 等于宠物阶位
        {
            if (fB_PetSoulStone.UnlockLimit <= GameManager.gameManager.PlayerDataPool.m_PetData.m_Level)
            {
                return true;
            }
        }
        else if (fB_PetSoulStone.Type == 2) //对应五行魂石等级
        {
            if (GameManager.gameManager.PlayerDataPool.m_StarSoulData.GetStarSoulLevel(fB_PetSoulStone.UnlockLimit) > 0)
            {
                return true;
            }
        }
        else if (fB_PetSoulStone.Type == 3) //天道圣源领取
        {
            if (IsUnLockTargetTianDaoShengYuan(fB_PetSoulStone.UnlockLimit))
            {
                return true;
            }
        }

        return false;
    }

    public bool IsUnLockTargetTianDaoShengYuan(int id)
    {
        Shark.FB_TianDaoShengYuan tian = FB_TianDaoShengYuanProvider.Instance.GetDataById(id);
        if (tian == null)
        {
            return false;
        }

        // The stone is unlocked when either mission flag, MFIDS or MFIDA, is set. Only when both
        // are unset is it blocked.
        if (!GameManager.gameManager.MissionManager.Missions.GetMissionFlagById((Shark.EMissionFlagId)tian.MFIDS) &&
            !GameManager.gameManager.MissionManager.Missions.GetMissionFlagById((Shark.EMissionFlagId)tian.MFIDA))
        {
            return false;
        }

        return true;
    }
}
