/*
 * Holds the player's flight state, which Init fills from the create-player message; every other
 * member is a plain get/set wrapper over its backing field.
 */
using UnityEngine;
using Debug = UnityEngine.Debug;
using Shark;

public class FlyData
{
    private bool m_bIsFlying = false;
    public bool IsFlying
    {
        get { return m_bIsFlying; }
        set { m_bIsFlying = value; }
    }

    private Vector3 m_HorDir;
    public Vector3 HorDir
    {
        get { return m_HorDir; }
        set { m_HorDir = value; }
    }

    private Vector3 m_VertDir;
    public Vector3 VertDir
    {
        get { return m_VertDir; }
        set { m_VertDir = value; }
    }

    private int m_nFlyAnimId = 0;
    public int FlyAnimId
    {
        get { return m_nFlyAnimId; }
        set { m_nFlyAnimId = value; }
    }

    private float m_fFlySpeed;
    public float FlySpeed
    {
        get { return m_fFlySpeed; }
        set { m_fFlySpeed = value; }
    }

    private bool m_bNeedFaceTo;
    public bool NeedFaceTo
    {
        get { return m_bNeedFaceTo; }
        set { m_bNeedFaceTo = value; }
    }

    private float m_fY;
    public float Y
    {
        get { return m_fY; }
        set { m_fY = value; }
    }

    private float m_fX;
    public float X
    {
        get { return m_fX; }
        set { m_fX = value; }
    }

    private float m_fZ;
    public float Z
    {
        get { return m_fZ; }
        set { m_fZ = value; }
    }

    /// <summary>
    /// When the message is not flying, only the flag changes and the old position and direction
    /// values stay. When it is flying with flySpeed 0, the position is updated, but the directions,
    /// speed, animation id and facing flag keep their previous values.
    /// </summary>
    public void Init(GC_CREATE_PLAYER vMsg)
    {
        m_bIsFlying = vMsg.isFlying;
        if (vMsg.isFlying)
        {
            m_fY = vMsg.posY;
            m_fX = vMsg.posX;
            m_fZ = vMsg.posZ;
            if (vMsg.flySpeed != 0)
            {
                // Both direction vectors are built from the raw components without normalising.
                m_HorDir = new Vector3(vMsg.horDirX, vMsg.horDirY, vMsg.horDirZ);
                m_VertDir = new Vector3(vMsg.vertDirX, vMsg.vertDirY, vMsg.vertDirZ);
                m_fFlySpeed = vMsg.flySpeed;
                m_nFlyAnimId = vMsg.animId;
                m_bNeedFaceTo = vMsg.needFaceTo;
            }
        }
    }
}
