/*
 * Keeps the player's talent state: the unused point count, plus one SMDTianFuUnit per talent id
 * with its level. It answers whether a talent can be unlocked or levelled. Init and ResetTianFu
 * replace the state, and LevelUpTianFu updates one unit and the point count together. The Can
 * methods check that state against FB_TianFuBaseProvider rows. CanLevelUp falls back to CanUnlock
 * for talents not yet held, and the whole-table scans call CanLevelUp with tips turned off.
 */
using DataTable;
using Google.Protobuf.Collections;
using Shark;
using System.Collections.Generic;
using UnityEngine;

public class TianFuData
{
    private int m_UnusePoint;
    public int UnusePoint => m_UnusePoint; //未使用的

    private List<SMDTianFuUnit> m_TianFuList = new List<SMDTianFuUnit>();
    /// <summary>
    /// Exposes the internal list itself, so changes made through it alter this object's state.
    /// </summary>
    public List<SMDTianFuUnit> TianFuList => m_TianFuList; //所有天赋技能

    public TianFuData()
    {
        CleanUp();
    }

    private void CleanUp()
    {
        m_UnusePoint = 0;
        m_TianFuList.Clear();
    }

    /// <summary>
    /// Clears first, so repeated calls replace the state rather than append to it. The given units
    /// are added to the owned list, which stays a separate list object from the argument.
    /// </summary>
    public void Init(int nUnuse, List<SMDTianFuUnit> list)
    {
        CleanUp();
        m_UnusePoint = nUnuse;
        m_TianFuList.AddRange(list);
    }

    public void SetUnusePoint(int nPoint)
    {
        m_UnusePoint = nPoint;
    }

    /// <summary>
    /// A known id has its level overwritten, and an unknown id is appended as a new unit. The
    /// unused points are set to nPoint rather than adjusted, so the caller passes the new total.
    /// </summary>
    public void LevelUpTianFu(int nId, int nLevel, int nPoint)
    {
        SMDTianFuUnit unit = GetTianFuUnit(nId);
        if (unit != null)
        {
            unit.Level = nLevel;
        }
        else
        {
            unit = new SMDTianFuUnit();
            unit.Id = nId;
            unit.Level = nLevel;
            m_TianFuList.Add(unit);
        }
        m_UnusePoint = nPoint;
    }

    /// <summary>
    /// Linear search that returns the first unit with the id, or null.
    /// </summary>
    public SMDTianFuUnit GetTianFuUnit(int nId)
    {
        SMDTianFuUnit unit = null;
        for (int i = 0; i < m_TianFuList.Count; ++i)
        {
            if (m_TianFuList[i].Id == nId)
            {
                unit = m_TianFuList[i];
                break;
            }
        }
        return unit;
    }

    public void ResetTianFu(int nPoint)
    {
        // Drops every unit, so afterwards each talent counts as not held and CanLevelUp routes to
        // CanUnlock.
        CleanUp();
        m_UnusePoint = nPoint;
    }

    /// <summary>
    /// 某类天赋算总值
    /// </summary>
    /// <param name="nType"></param>
    /// <returns></returns>
    public int GetTypePoint(int nType)
    {
        int nPoint = 0;
        for (int i = 0, imax = m_TianFuList.Count; i < imax; ++i)
        {
            SMDTianFuUnit unit = m_TianFuList[i];
            // Units whose id has no table row are skipped, so they add nothing to any type's
            // total.
            FB_TianFuBase tf = FB_TianFuBaseProvider.Instance.GetDataById(unit.Id);
            if (tf != null && tf.Type == nType)
            {
                nPoint += unit.Level;
            }
        }
        return nPoint;
    }

    /// <summary>
    /// 是否解锁天赋
    /// </summary>
    /// <param name="nId"></param>
    /// <param name="isShowTips"></param>
    /// <returns></returns>
    public bool CanUnlock(int nId, bool isShowTips = false)
    {
        // Checks run in a fixed order, and the first failure returns false: free points, then the
        // table row, then the sect match, then each unlock condition.
        if (m_UnusePoint <= 0)
        {
            if (isShowTips)
            {
                MessageTipManager.ShowTips(4108);
            }
            return false;
        }
        FB_TianFuBase tf = FB_TianFuBaseProvider.Instance.GetDataById(nId);
        if (tf == null)
        {
            return false;
        }
        // A MenPai of 0 or below means the talent is open to every sect.
        if (tf.MenPai > 0 && tf.MenPai != GameManager.gameManager.PlayerDataPool.AttrData.MenPai)
        {
            return false;
        }

        // Walks only as far as all three parallel lists reach. An entry whose type is 0 or below
        // carries no condition.
        for (int i = 0; i < tf.UnLockTypeListLength; ++i)
        {
            if (i >= tf.UnLockIdListLength ||
                i >= tf.UnLockValueListLength)
            {
                break;
            }
            if (tf.GetUnLockTypeList(i) > 0)
            {
                ETianFuUnlockType unlockType = (ETianFuUnlockType)tf.GetUnLockTypeList(i);
                switch (unlockType)
                {
                    case ETianFuUnlockType.Unlock_Type:
                        {
                            int type = tf.GetUnLockIdList(i);
                            // The summed levels of all held talents of that type must reach the
                            // value. For example, held levels 2 and 3 in the type pass a
                            // requirement of 5 but fail 6.
                            if (GetTypePoint(type) < tf.GetUnLockValueList(i))
                            {
                                if (isShowTips)
                                {
                                    // Type 1 gets one name string, and every other type gets the
                                    // other.
                                    string tmpName = type == 1 ?
                                        StrDictionary.GetClientDictionaryString(1672018) :
                                        StrDictionary.GetClientDictionaryString(1672019);
                                    MessageTipManager.ShowTips(4107, tmpName);
                                }
                                return false;
                            }
                        }
                        break;
                    case ETianFuUnlockType.Unlock_SkillLevel:
                        {
                            SMDTianFuUnit unit = GetTianFuUnit(tf.GetUnLockIdList(i));
                            // The prerequisite talent must be held and be at least the given
                            // level.
                            if (unit == null ||
                                unit.Level < tf.GetUnLockValueList(i))
                            {
                                if (isShowTips)
                                {
                                    MessageTipManager.ShowTips(4106);
                                }
                                return false;
                            }
                        }
                        break;
                    default:
                        break;
                }
            }
        }

        return true;
    }

    public bool CanLevelUp(int nId, bool isShowTips = false)
    {
        if (m_UnusePoint <= 0)
        {
            if (isShowTips)
            {
                MessageTipManager.ShowTips(4108);
            }
            return false;
        }

        SMDTianFuUnit unit = GetTianFuUnit(nId);
        // A talent not yet held can be raised only if it can be unlocked. That path repeats the
        // point check with the same tip.
        if (unit == null) //未激活
        {
            return CanUnlock(nId, isShowTips);
        }

        FB_TianFuBase tf = FB_TianFuBaseProvider.Instance.GetDataById(nId);
        if (tf == null)
        {
            return false;
        }

        if (unit.Level >= tf.MaxLevel)
        {
            if (isShowTips)
            {
                MessageTipManager.ShowTips(4105);
            }
            return false;
        }

        return true;
    }

    public bool CanAnyLevelUp()
    {
        bool result = false;

        List<FB_TianFuBase> list = FB_TianFuBaseProvider.Instance.ListData;
        for (int i = 0; i < list.Count; ++i)
        {
            // Tips stay off, so scanning the whole table shows no messages. The scan stops at the
            // first talent that passes.
            if (CanLevelUp(list[i].ID))
            {
                result = true;
                break;
            }
        }

        return result;
    }

    public bool CanShowCombatUpBtn()
    {
        bool result = false;

        List<FB_TianFuBase> list = FB_TianFuBaseProvider.Instance.ListData;
        for (int i = 0; i < list.Count; ++i)
        {
            if (CanLevelUp(list[i].ID))
            {
                result = true;
                break;
            }
        }

        // The table scan decides first; then fewer than 5 unused points forces false. For example,
        // 3 points with a levellable talent still hides the button.
        if (UnusePoint < 5)
        {
            result = false;
        }

        return result;
    }
}
