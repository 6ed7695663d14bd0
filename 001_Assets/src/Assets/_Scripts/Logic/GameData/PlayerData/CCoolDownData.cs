/*
 * Keeps cooldown records keyed by cooldown id and answers timing questions about them against the
 * current server time. FillData merges incoming units into the dictionary, and the getters then
 * read start time and duration from it. An id with no record reads as 0 for every numeric query,
 * so WhetherOutCd treats it as already out of cooldown.
 */
using System.Collections.Generic;
using Shark;

public class CCoolDownData
{
    Dictionary<int, SMDCoolDownUnit> m_lstCd;

    public CCoolDownData()
    {
        m_lstCd = new Dictionary<int, SMDCoolDownUnit>();
    }

    /// <summary>
    /// Merges rather than replaces: an id already present keeps its stored object and only has its
    /// start time and duration overwritten. A new id stores the incoming object itself. Ids absent
    /// from lstData stay untouched.
    /// </summary>
    public void FillData(List<SMDCoolDownUnit> lstData)
    {
        for (int i = 0; i < lstData.Count; ++i)
        {
            int nCdId = lstData[i].m_nCdId;
            if (m_lstCd.ContainsKey(nCdId))
            {
                m_lstCd[nCdId].m_nCdStartTime = lstData[i].m_nCdStartTime;
                m_lstCd[nCdId].m_nCdTime = lstData[i].m_nCdTime;
            }
            else
            {
                m_lstCd.Add(nCdId, lstData[i]);
            }
        }
    }

    public long GetCdStartTime(int nId)
    {
        SMDCoolDownUnit unit;
        if (m_lstCd.TryGetValue(nId, out unit))
        {
            return unit.m_nCdStartTime;
        }
        else
        {
            return 0;
        }
    }

    public int GetCdTime(int nId)
    {
        SMDCoolDownUnit unit;
        if (m_lstCd.TryGetValue(nId, out unit))
        {
            return unit.m_nCdTime;
        }
        else
        {
            return 0;
        }
    }

    public int GetCdTimeElapsed(int nId)
    {
        
        SMDCoolDownUnit unit;
        if (m_lstCd.TryGetValue(nId, out unit))
        {
            return (int)(ServerTimeHelper.CurServerTime - unit.m_nCdStartTime);
        }
        else
        {
            return 0;
        }
    }

    public int GetCdTimeLeft(int nId)
    {
        
        SMDCoolDownUnit unit;
        if (m_lstCd.TryGetValue(nId, out unit))
        {
            // Duration minus elapsed time, e.g. start 1000, duration 30, now 1010 gives 20. The
            // result goes negative once the cooldown has passed, which WhetherOutCd reads as
            // finished.
            return unit.m_nCdTime - (int)(ServerTimeHelper.CurServerTime - unit.m_nCdStartTime);
        }
        else
        {
            return 0;
        }
    }

    public bool WhetherOutCd(int nId)
    {
        if (GetCdTimeLeft(nId) > 0)
        {
            return false;
        }

        return true;
    }

    public void RemoveCdTime(int nId)
    {
        if (m_lstCd.ContainsKey(nId))
        {
            m_lstCd.Remove(nId);
        }
    }

    public SMDCoolDownUnit GetSMDCoolDown(int nId)
    {
        SMDCoolDownUnit unit;
        if (m_lstCd.TryGetValue(nId, out unit))
        {
            return unit;
        }
        return null;
    }
}
