/*
 * Holds a player's yuanshen level and experience plus a list of ShenZhiJing units. The server data
 * arrives through InitYuanShenData and InitShenZhiJingData, and the setters and AddBallUnit then
 * update parts of it. Unit lookups by Id scan that list in order. The red-point checks combine
 * this state with config rows from provider singletons and with player data reached through
 * GameManager. Those tables and the player data must therefore be loaded before the checks are
 * called.
 */
using UnityEngine;
using System.Collections.Generic;
using Shark;   
using Module.Log;

/*玩家的元神等级信息*/
public class YuanShenData
{
    private int m_nYuanShenLevel; //元神等级
    private long m_nYuanShenExp; //元神经验
    private int m_YuanShenServerLevel; //请求元神等级数据,玩家可能会升级元神，通过下次重登服务器验证元神等级，弹出提示(提升了x级，新增功能xxx模块。)
    private SMDShenZhiJingData m_ShenZhiJingData;//神之境数据
    public SMDShenZhiJingData ShenZhiJingData { get { return m_ShenZhiJingData; } }
    public YuanShenData()
    {
        m_nYuanShenExp = 0;
        m_nYuanShenLevel = 0;
        m_YuanShenServerLevel = 0;
        // This object is created once and never replaced. InitShenZhiJingData refills its list in
        // place, so anything already holding ShenZhiJingData sees the new contents.
        m_ShenZhiJingData = new SMDShenZhiJingData();
    }
    public void InitYuanShenData(SMDYuanShenData data)
    {
        // Only level and experience are copied here; m_YuanShenServerLevel keeps whatever was last
        // set through YuanShenServerLevel.
        m_nYuanShenLevel = data.YuanShenLevel;
        m_nYuanShenExp = data.YuanShenExp;
    }
    public void InitShenZhiJingData(SMDShenZhiJingData vData)
    {
        m_ShenZhiJingData.ShenZhiJingUnitList.Clear();
        // AddRange copies references, so the stored units are the same objects as those in vData's
        // list.
        m_ShenZhiJingData.ShenZhiJingUnitList.AddRange(vData.ShenZhiJingUnitList);
    }
    /*元神等级*/
    public int YuanShenLevel
    {
        get { return m_nYuanShenLevel; }
    }

    /*元神经验*/
    public long YuanShenExp
    {
        get { return m_nYuanShenExp; }
    }
    /*元神等级*/
    public int YuanShenServerLevel
    {
        get { return m_YuanShenServerLevel; }
        set { m_YuanShenServerLevel = value; }
    }

    public void SetYuanShenLevel(int nLevel)
    {
        m_nYuanShenLevel = nLevel;
    }

    public void SetYuanShenExp(long lExp)
    {
        m_nYuanShenExp = lExp;
    }

    public void AddBallUnit(SMDShenZhiJingUnit vUnit)
    {
        // The loop does not stop at the first match, so every entry with this Id gets the new
        // unlock state, level and skill. vUnit itself is appended only when no entry matched.
        bool isFind = false;
        for (int i = 0; i < m_ShenZhiJingData.ShenZhiJingUnitList.Count; i++)
        {
            if (m_ShenZhiJingData.ShenZhiJingUnitList[i].Id == vUnit.Id)
            {
                m_ShenZhiJingData.ShenZhiJingUnitList[i].IsUnlock = vUnit.IsUnlock;
                m_ShenZhiJingData.ShenZhiJingUnitList[i].Level = vUnit.Level;
                m_ShenZhiJingData.ShenZhiJingUnitList[i].ShenZhiJingSkill = vUnit.ShenZhiJingSkill;
                isFind = true;
            }
        }
        if (!isFind)
        {
            m_ShenZhiJingData.ShenZhiJingUnitList.Add(vUnit);
        }
    }

    public SMDShenZhiJingUnit GetBallUnitById(int vId)
    {
        for (int i = 0; i < m_ShenZhiJingData.ShenZhiJingUnitList.Count; i++)
        {
            if (m_ShenZhiJingData.ShenZhiJingUnitList[i].Id == vId)
                return m_ShenZhiJingData.ShenZhiJingUnitList[i];
        }
        return null;
    }

    /// <summary>
    /// 检查是否显示化神等级
    /// </summary>
    public bool CheckShowHuaShenExp(int id = -1)
    {
        // The level test applies only to the default id -1 and to 150000034. For those it returns
        // false when the level is 0 or below; every other id gets true.
        if (id == -1 || id == 150000034)
        {
            if (m_nYuanShenLevel <= 0)
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// 获取显示的化神等级
    /// </summary>
    public int GetYuanShenShowExpId()
    {
        int yuanShenId = m_nYuanShenLevel;
        // At level 310 or below, config row 1 is used when present. For example, player level 50
        // with PlayerLv 40 gives 50 - 40 + 1 = 11. Otherwise the yuanshen level is returned
        // unchanged.
        if (m_nYuanShenLevel <= 310)
        {
            FB_YuanShenShowExp config = FB_YuanShenShowExpProvider.Instance.GetDataById(1);
            if (config != null)
            {
                yuanShenId = GameManager.gameManager.PlayerDataPool.AttrData.Level - config.PlayerLv + 1;
            }
        }

        return yuanShenId;
    }

    /// <summary>
    /// 根据元神等级获取轮次关卡表id
    /// </summary>
    public int GetMissionRoundLevelIdByYuanShenLevel()
    {
        int missionId = m_nYuanShenLevel;
        // This uses the same formula as GetYuanShenShowExpId, with PlayerLv read from the
        // FB_MissionRoundLevel table instead.
        if (m_nYuanShenLevel <= 310)
        {
            FB_MissionRoundLevel config = FB_MissionRoundLevelProvider.Instance.GetDataById(1);
            if (config != null)
            {
                missionId = GameManager.gameManager.PlayerDataPool.AttrData.Level - config.PlayerLv + 1;
            }
        }

        return missionId;
    }

    #region 红点相关
    /// <summary>
    /// 元神升级红点
    /// </summary>
    public bool CanShowYuanShenRedPoint()
    {
        // A red point needs rows for both the current and the next level, experience at or above
        // the current row's Exp, and a level below 1000.
        FB_YuanShenBase config = FB_YuanShenBaseProvider.Instance.GetDataById(YuanShenLevel);
        if (config == null)
        {
            return false;
        }

        FB_YuanShenBase nextConfig = FB_YuanShenBaseProvider.Instance.GetDataById(YuanShenLevel + 1);
        if (nextConfig == null)
        {
            return false;
        }

        if (YuanShenExp < config.Exp || YuanShenLevel >= 1000)
        {
            return false;
        }

        return true;
    }

    public bool CanShowShenZhiJingRedPoint()
    {
        // Shows nothing unless the function-open bit is set. After that, the first base entry
        // whose unit can level up is enough to show it.
        if (false == BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (int)P_FUNCTION_OPEN.P_S_B_FOPEN_SZJ))
        {
            return false;
        }

        foreach (var item in FB_ShenZhiJingBaseProvider.Instance.GetData())
        {
            if (CanShowBallUnitRedPoint(item.Value.ID))
            {
                return true;
            }
        }
        return false;
    }

    public bool CanShowBallUnitRedPoint(int vId)
    {
        FB_ShenZhiJingBase config = FB_ShenZhiJingBaseProvider.Instance.GetDataById(vId);
        if (config == null)
        {
            return false;
        }

        // A unit not yet in the list counts as level 0. Config rows are keyed by vId plus level:
        // vId 2000 at level 3 reads row 2003 and needs row 2004 to exist.
        int level = 0;
        SMDShenZhiJingUnit unit = GetBallUnitById(vId);
        if (unit != null)
        {
            level = unit.Level;
        }

        FB_ShenZhiJingItemLevelUp levelConfig = FB_ShenZhiJingItemLevelUpProvider.Instance.GetDataById(vId + level);
        if (levelConfig == null)
        {
            return false;
        }

        if (level == config.MaxLevel)
        {
            return false;
        }

        FB_ShenZhiJingItemLevelUp nextlevelConfig = FB_ShenZhiJingItemLevelUpProvider.Instance.GetDataById(vId + level + 1);
        if (nextlevelConfig == null)
        {
            return false;
        }

        // A limit of 0 or below means no yuanshen level requirement.
        if (levelConfig.HuaShenLevelLimit > 0 && m_nYuanShenLevel < levelConfig.HuaShenLevelLimit)
        {
            return false;
        }

        // When set, the prerequisite unit must be in the list and must have reached UnlockValue. A
        // missing unit fails the check.
        if (levelConfig.UnlockId > 0)
        {
            SMDShenZhiJingUnit unlockItem = GetBallUnitById(levelConfig.UnlockId);
            if (unlockItem == null) { return false; }
            if (unlockItem.Level < levelConfig.UnlockValue)
            {
                return false;
            }
        }

        // The cost comes from the current level's row, not the next one. The red point shows once
        // the backpack holds at least CostItemNum of that item.
        if (GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(levelConfig.CostItemId) >= levelConfig.CostItemNum)
        {
            return true;
        }

        return false;
    }
    #endregion
}
