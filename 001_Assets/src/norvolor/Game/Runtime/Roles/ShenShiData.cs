/*
 * Tracks a player's learned ShenShi units, the points held in each system and the spendable point
 * balance. The balance is derived rather than stored: when YuanShenLevel from the shared player
 * data pool is above 0 it equals YuanShenLevel + 9 minus the used points, and otherwise it is 0.
 * Init, LevelUpShenShi, ResetShenShi and UpdateShenShiPoint each recompute it. The Can methods
 * check the balance, the FB_ShenShiBase config and the learned lists to decide whether a unit can
 * be unlocked or raised, and can show a tip for some failures.
 */
using Shark;
using System.Collections.Generic;
using UnityEngine;

public class ShenShiData
{
    // 未使用的点数
    private int m_UnusePoint = 0;
    // 已使用的点数
    private int m_UsedPoint = 0;
    //当前点数
    public int UnusePoint
    {
        get
        {
            return m_UnusePoint;
        }
    }
    public int UsedPoint
    {
        get
        {
            return m_UsedPoint;
        }
    }
    // 当前已使用的神识列表
    public List<SMDShenShiUnit> ShenShiList
    {
        get
        {
            return m_ShenShiList;
        }
    }
    // 当前各系神识列表
    public List<SMDShenShiSystemPoint> ShenShgiSystemPointList
    {
        get
        {
            return m_ShenShiSystemPointList;
        }
    }

    /// <summary>
    /// Read at every recalculation, so the balance follows the YuanShen level at the time of the
    /// call.
    /// </summary>
    private YuanShenData PlayerYuanShenData
    {
        get
        {
            return GameManager.gameManager.PlayerDataPool.YuanShenData;
        }
    }

    // 当前已使用的神识列表
    private List<SMDShenShiUnit> m_ShenShiList = new List<SMDShenShiUnit>();
    // 当前各系神识列表
    private List<SMDShenShiSystemPoint> m_ShenShiSystemPointList = new List<SMDShenShiSystemPoint>();

    public ShenShiData()
    {
        CleanUp();
    }

    /// <summary>
    /// 清除数据
    /// </summary>
    private void CleanUp()
    {
        m_UnusePoint = 0;
        m_UsedPoint = 0;
        m_ShenShiList.Clear();
        m_ShenShiSystemPointList.Clear();
    }

    /// <summary>
    /// 初始化数据
    /// </summary>
    /// <param name="list"></param>
    public void Init(int usedPoint, List<SMDShenShiUnit> list, List<SMDShenShiSystemPoint> systemPointList)
    {
        // CleanUp runs first, so Init replaces the lists instead of appending to them.
        CleanUp();
        m_UsedPoint = usedPoint;
        // Example: YuanShenLevel 3 with 5 used points leaves 3 + 9 - 5 = 7, while YuanShenLevel 0
        // gives no points at all.
        if(PlayerYuanShenData.YuanShenLevel > 0)
        {
            m_UnusePoint = PlayerYuanShenData.YuanShenLevel + 9 - usedPoint;
        }
        else
        {
            m_UnusePoint = 0;
        }
        m_ShenShiList.AddRange(list);
        m_ShenShiSystemPointList.AddRange(systemPointList);
    }

    /// <summary>
    /// 更新当前点数
    /// </summary>
    public void UpdateShenShiPoint()
    {
        // Recomputes only the balance from the stored used points; call it after YuanShenLevel
        // changes.
        if (PlayerYuanShenData.YuanShenLevel > 0)
        {
            m_UnusePoint = PlayerYuanShenData.YuanShenLevel + 9 - m_UsedPoint;
        }
        else
        {
            m_UnusePoint = 0;
        }
    }

    /// <summary>
    /// 学习神识
    /// </summary>
    /// <param name="nId"></param>
    /// <param name="nLevel"></param>
    /// <param name="nUsedPoint"></param>
    /// <param name="systemId"></param>
    /// <param name="systemPoint"></param>
    public void LevelUpShenShi(int nId, int nLevel, int nUsedPoint, int systemId, int systemPoint)
    {
        // Values are absolute: the unit's level, the total used points and the system's point
        // total are set, not incremented. A unit or system seen for the first time is appended.
        SMDShenShiUnit vUnit = GetShenShiUnit(nId);
        if(vUnit != null)
        {
            vUnit.Level = nLevel;
        }
        else
        {
            vUnit = new SMDShenShiUnit();
            vUnit.Id = nId;
            vUnit.Level = nLevel;
            m_ShenShiList.Add(vUnit);
        }
        m_UsedPoint = nUsedPoint;
        if(PlayerYuanShenData.YuanShenLevel > 0)
        {
            m_UnusePoint = PlayerYuanShenData.YuanShenLevel + 9 - nUsedPoint;
        }
        else
        {
            m_UnusePoint = 0;
        }

        SMDShenShiSystemPoint vSystemPoint = GetShenShiSystemPoint(systemId);
        if(vSystemPoint != null)
        {
            vSystemPoint.Point = systemPoint;
        }
        else
        {
            vSystemPoint = new SMDShenShiSystemPoint();
            vSystemPoint.Id = systemId;
            vSystemPoint.Point = systemPoint;
            m_ShenShiSystemPointList.Add(vSystemPoint);
        }
    }

    /// <summary>
    /// 获取神识
    /// </summary>
    /// <param name="nId"></param>
    /// <returns></returns>
    public SMDShenShiUnit GetShenShiUnit(int nId)
    {
        // Returns the first match by Id, or null when the unit is not learned.
        SMDShenShiUnit vUnit = null;
        for (int i = 0; i < m_ShenShiList.Count; ++i)
        {
            if (m_ShenShiList[i].Id == nId)
            {
                vUnit = m_ShenShiList[i];
                break;
            }
        }

        return vUnit;
    }

    /// <summary>
    /// 获取各系神识
    /// </summary>
    /// <param name="nId"></param>
    /// <returns></returns>
    public SMDShenShiSystemPoint GetShenShiSystemPoint(int nId)
    {
        SMDShenShiSystemPoint vUnit = null;
        for (int i = 0; i < m_ShenShiSystemPointList.Count; ++i)
        {
            if (m_ShenShiSystemPointList[i].Id == nId)
            {
                vUnit = m_ShenShiSystemPointList[i];
                break;
            }
        }

        return vUnit;
    }

    /// <summary>
    /// 重置神识
    /// </summary>
    /// <param name="nUsedPoint"></param>
    public void ResetShenShi(int nUsedPoint)
    {
        // Forgets every learned unit and system total, then keeps nUsedPoint as the used count and
        // recomputes the balance.
        CleanUp();
        m_UsedPoint = nUsedPoint;
        if(PlayerYuanShenData.YuanShenLevel > 0)
        {
            m_UnusePoint = PlayerYuanShenData.YuanShenLevel + 9 - nUsedPoint;
        }
        else
        {
            m_UnusePoint = 0;
        }
    }

    public int GetSystemPoint(int systemId)
    {
        int vPoint = 0;

        // The loop has no break, so if two entries share an Id the last one wins; an unknown
        // system gives 0.
        for (int i = 0; i < m_ShenShiSystemPointList.Count; ++i)
        {
            SMDShenShiSystemPoint vSystemPoint = m_ShenShiSystemPointList[i];
            if (vSystemPoint.Id == systemId)
            {
                vPoint = vSystemPoint.Point;
            }
        }

        return vPoint;
    }

    /// <summary>
    /// 能否解锁
    /// </summary>
    /// <param name="nId"></param>
    /// <returns></returns>
    public bool CanUnlock(int nId, bool isShowTips = false)
    {
        // Having no spendable point rejects the unlock before any config lookup.
        if (UnusePoint <= 0)
        {
            if (isShowTips)
            {
                MessageTipManager.ShowTips(195507);
            }
            return false;
        }

        FB_ShenShiBase vBase = FB_ShenShiBaseProvider.Instance.GetDataById(nId);
        if (vBase == null)
        {
            return false;
        }

        // A MenPai of 0 or less in config allows any MenPai; otherwise it must equal the player's.
        if(vBase.MenPai > 0 && vBase.MenPai != GameManager.gameManager.PlayerDataPool.AttrData.MenPai)
        {
            return false;
        }

        // Walks the three parallel unlock lists up to the shortest of them, where a type of 0 or
        // less marks an unused entry. Every listed condition must hold.
        for (int i = 0; i < vBase.UnLockTypeListLength; ++i)
        {
            if (i >= vBase.UnLockIdListLength || i >= vBase.UnLockValueListLength)
            {
                break;
            }
            if (vBase.GetUnLockTypeList(i) > 0)
            {
                EShenShiUnLockType vType = (EShenShiUnLockType)vBase.GetUnLockTypeList(i);
                switch (vType)
                {
                    case EShenShiUnLockType.Point:
                        {
                            // Point condition: the named system must already hold at least the
                            // listed number of points.
                            int nSystemId = vBase.GetUnLockIdList(i);
                            if (GetSystemPoint(nSystemId) < vBase.GetUnLockValueList(i))
                            {
                                if (isShowTips)
                                {
                                    // The tip names the system through a string id made of the
                                    // system's base id plus MenPai / 10 - 1. Example: a MenPai of
                                    // 20 with system 3 reads string 195101.
                                    int nMenpaiIndex = (int)Singleton<ObjManager>.Instance.MainPlayer.MenPai / 10;
                                    string strName = "";
                                    switch (nSystemId)
                                    {
                                        case 1:
                                            strName = strName = StrDictionary.GetClientDictionaryString(195000 + nMenpaiIndex - 1);
                                            break;
                                        case 2:
                                            strName = strName = StrDictionary.GetClientDictionaryString(195020 + nMenpaiIndex - 1);
                                            break;
                                        case 3:
                                            strName = strName = StrDictionary.GetClientDictionaryString(195100 + nMenpaiIndex - 1);
                                            break;
                                        case 4:
                                            strName = strName = StrDictionary.GetClientDictionaryString(195120 + nMenpaiIndex - 1);
                                            break;
                                        case 5:
                                            strName = strName = StrDictionary.GetClientDictionaryString(195200 + nMenpaiIndex - 1);
                                            break;
                                        case 6:
                                            strName = strName = StrDictionary.GetClientDictionaryString(195220 + nMenpaiIndex - 1);
                                            break;
                                        case 7:
                                            strName = strName = StrDictionary.GetClientDictionaryString(195300 + nMenpaiIndex - 1);
                                            break;
                                        case 8:
                                            strName = strName = StrDictionary.GetClientDictionaryString(195320 + nMenpaiIndex - 1);
                                            break;
                                    }
                                    MessageTipManager.ShowTips(195506, strName);
                                }
                                return false;
                            }
                        }
                        break;
                    case EShenShiUnLockType.ShenShi:
                        {
                            // ShenShi condition: the listed unit must be learned and at least at
                            // the listed level.
                            SMDShenShiUnit vUnit = GetShenShiUnit(vBase.GetUnLockIdList(i));
                            if (vUnit == null || vUnit.Level < vBase.GetUnLockValueList(i))
                            {
                                if (isShowTips)
                                {
                                    MessageTipManager.ShowTips(195505);
                                }
                                return false;
                            }
                        }
                        break;
                }
            }
        }

        return true;
    }

    /// <summary>
    /// 能否升级
    /// </summary>
    /// <param name="nId"></param>
    /// <returns></returns>
    public bool CanLevelUp(int nId, bool isShowTips = false)
    {
        if (UnusePoint <= 0)
        {
            if (isShowTips)
            {
                MessageTipManager.ShowTips(195507);
            }
            return false;
        }

        // An unlearned unit is judged by CanUnlock, while a learned one only needs to be below
        // MaxLevel.
        SMDShenShiUnit vUnit = GetShenShiUnit(nId);
        if (vUnit == null)
        {
            return CanUnlock(nId, isShowTips);
        }

        FB_ShenShiBase vBase = FB_ShenShiBaseProvider.Instance.GetDataById(nId);
        if (vBase == null)
        {
            return false;
        }

        if (vUnit.Level >= vBase.MaxLevel)
        {
            if (isShowTips)
            {
                MessageTipManager.ShowTips(195508);
            }
            return false;
        }

        return true;
    }

    public bool CanAnyLevelUp()
    {
        // Stays false until bit 255 of FunctionOpen is set.
        if(!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, 255))
        {
            return false;
        }

        bool bCanLevelUp = false;
        // Stops at the first config id that CanLevelUp accepts, with tips turned off.
        Dictionary<int, FB_ShenShiBase> vDataDic = FB_ShenShiBaseProvider.Instance.GetData();
        var em = vDataDic.GetEnumerator();
        while (em.MoveNext())
        {
            if (CanLevelUp(em.Current.Key))
            {
                bCanLevelUp = true;
                break;
            }
        }
        em.Dispose();

        return bCanLevelUp;
    }

    public bool CanShowCombatUpBtn()
    {
        if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, 255))
        {
            return false;
        }

        bool bCanLevelUp = false;
        Dictionary<int, FB_ShenShiBase> vDataDic = FB_ShenShiBaseProvider.Instance.GetData();
        var em = vDataDic.GetEnumerator();
        while (em.MoveNext())
        {
            if (CanLevelUp(em.Current.Key))
            {
                bCanLevelUp = true;
                break;
            }
        }
        em.Dispose();

        // Runs the same scan as CanAnyLevelUp and also needs at least 5 spendable points.
        return bCanLevelUp && UnusePoint >= 5;
    }
}
