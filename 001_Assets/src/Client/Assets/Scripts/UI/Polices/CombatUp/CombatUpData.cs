/*
 * Holds finished target IDs; AddFinishId skips duplicates, and GetFinishList returns the stored
 * list itself, so holders see later additions.
 */
using System.Collections.Generic;
using System;
using Shark;

public class CombatUpData
{
    private List<int> m_FinishList;

    public void InitData(List<int> list)
    {
        m_FinishList = list;
        
        // A null input becomes an empty list, so reads never return null after this.
        if (m_FinishList == null) m_FinishList = new List<int>();
    }
    public void AddFinishId(int nTargetId)
    {
        if (m_FinishList == null)
        {
            m_FinishList = new List<int>();
            LogModule.ErrorLog("CombatUpData m_FinishList Is Null");
        }

        if (!m_FinishList.Contains(nTargetId))
        {
            m_FinishList.Add(nTargetId);
        }
    }

    public List<int> GetFinishList()
    {
        return m_FinishList;
    }
}
