/*
 * Plain data for a dropped item: its position, item ids, server id, owner guids, remaining time
 * and monster object id.
 */
using System.Collections.Generic;
using UnityEngine;

public class Obj_DropItemData
{
    public float m_fX = 0.0f;
    public float m_fY = 0.0f;
    public float m_fZ = 0.0f;
    public int[] m_nItemIds;
    public int m_nServerID;
    public List<long> m_OwnerGuidList = new List<long>();
    public int m_nLeftTime = 0;
    public int m_MonObjId;

    public void CleanUp()
    {
        m_fX = 0.0f;
        m_fY = 0.0f;
        m_fZ = 0.0f;
        m_nItemIds = null;
        // CleanUp sets both ids to -1, while a new instance starts them at 0.
        m_nServerID = -1;
        m_OwnerGuidList.Clear();
        m_nLeftTime = 0;
        m_MonObjId = -1;
    }
}
