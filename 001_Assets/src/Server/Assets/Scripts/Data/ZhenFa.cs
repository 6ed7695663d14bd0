/*
 * Keeps the player's learned zhenfa entries and the currently selected one. The selection is
 * stored as one int that packs id and level together. InitData replaces the list. The other
 * lookups find the first entry with a matching Id. Setters do nothing when the Id is absent, and
 * getters return 0.
 */
using UnityEngine;
using System.Collections.Generic;


public class ZhenFaData
{
    private List<Shark.SMDZhenFa> m_ZhenFaList = new List<Shark.SMDZhenFa>();

    /// <summary>
    /// The packed value is id plus level, with the level in the last two digits. For example, 1203
    /// means id 1200 at level 3, so levels must stay in the range 0 to 99.
    /// </summary>
    private int m_CurSelectZhenFa = -1;                                           //当前选择阵法(ID + 等级)

    public List<Shark.SMDZhenFa> ZhenFaList
    {
        get { return m_ZhenFaList;  }
    }

    //当前选择阵法ID
    public int CurSelectZhenFaId
    {
        // Integer division drops the last two digits: 1203 / 100 * 100 = 1200. The default -1
        // gives 0 here and -1 as the level.
        get { return m_CurSelectZhenFa / 100 * 100;  }
    }

    //当前选择阵法等级
    public int CurSelectZhenFaLevel
    {
        get { return m_CurSelectZhenFa % 100; }
    }

    public void InitData(List<Shark.SMDZhenFa> lstData, int nSelectId)
    {
        m_ZhenFaList.Clear();
        m_ZhenFaList.AddRange(lstData);
        m_CurSelectZhenFa = nSelectId;
    }

    public void ChangeZhenFa(int nId)
    {
        m_CurSelectZhenFa = nId;
    }

        //获得新阵法
    public void LearnNewZhenFa(int nId)
    {
        Shark.SMDZhenFa zhenFa = new Shark.SMDZhenFa();
        zhenFa.Id = nId;
        // A newly learned entry always starts at level 1 with no experience. No duplicate check is
        // made, and later lookups only ever reach the first entry with a given Id.
        zhenFa.Level = 1;
        zhenFa.Exp = 0;
        m_ZhenFaList.Add(zhenFa);
    }

    public void ImproveZhenFa(Shark.SMDZhenFa nZhenFa)
    {
        // Level and Exp are copied into the stored entry rather than replacing the object. An
        // unknown Id is ignored.
        for (int i = 0; i < m_ZhenFaList.Count; i++)
        {
            if (m_ZhenFaList[i].Id == nZhenFa.Id)
            {
                m_ZhenFaList[i].Level = nZhenFa.Level;
                m_ZhenFaList[i].Exp = nZhenFa.Exp;
                return;
            }
        }
    }

    public void SetLevel(int nId, int nLevel)
    {
        for (int i = 0; i < m_ZhenFaList.Count; i++)
        {
            if (m_ZhenFaList[i].Id == nId)
            {
                    m_ZhenFaList[i].Level = nLevel;
                    return;
            }
        }
    }

    public int GetLevel(int nId)
    {
        for (int i = 0; i < m_ZhenFaList.Count; i++)
        {
            if (m_ZhenFaList[i].Id == nId)
            {
                return m_ZhenFaList[i].Level;
            }
        }

        return 0;
    }

    public void SetExp(int nId, int nExp)
    {
        for (int i = 0; i < m_ZhenFaList.Count; i++)
        {
            if (m_ZhenFaList[i].Id == nId)
            {
                m_ZhenFaList[i].Exp = nExp;
                return;
            }
        }
    }

    public int GetExp(int nId)
    {
        for (int i = 0; i < m_ZhenFaList.Count; i++)
        {
            if (m_ZhenFaList[i].Id == nId)
            {
                return m_ZhenFaList[i].Exp;
            }
        }

        return 0;
    }

    public bool Active(int nId)
    {
        // Returns true as soon as any entry has this Id, meaning it has been learned or loaded.
        for (int i = 0; i < m_ZhenFaList.Count; i++)
        {
            if (m_ZhenFaList[i].Id == nId)
            {
                return true;
            }
        }

        return false;
    }
}
