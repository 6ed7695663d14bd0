/*
 * Stores one cross-server activity record for the UI: an id, an end time, an identity value and a
 * second timestamp. InitKuaFuActivityData sets all four at once, and the class only exposes them
 * through read-only properties.
 */
using UnityEngine;
using DG.Tweening;

/// <summary>
/// 跨服活动数据
/// </summary>
public class KuaFuActivityData
{
    /// <summary>
    /// The id and both timestamps stay at -1, and the identity at 0, until InitKuaFuActivityData
    /// runs.
    /// </summary>
    private int m_nKuaFuActivityId = -1;
    private long m_lEndTime = -1;
    private int m_curPlayerIdentity = 0;
    private long m_startEnergyMushroomTime = -1;

    public int CurPlayerIdentity { get { return m_curPlayerIdentity; } }

    public long StartEnergyMushroomTime { get { return m_startEnergyMushroomTime; } }

    public int KuaFuActivityId { get { return m_nKuaFuActivityId; } }

    public long EndTime { get { return m_lEndTime; } }

    public void InitKuaFuActivityData(int type, long lEndTime, int identity, long energyMushroomTime)
    {
        m_nKuaFuActivityId = type;
        m_lEndTime = lEndTime;
        m_curPlayerIdentity = identity;
        m_startEnergyMushroomTime = energyMushroomTime;
    }
}
