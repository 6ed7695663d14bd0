/*
 * Holds a trap's spawn values: position, facing, server and owner ids, and model and effect ids.
 * CleanUp zeroes the coordinates and sets every id to -1, including ModelId and EffectId, which
 * start at 0.
 */
using Shark;
public class Obj_Trap_Init_Data
{
    public float m_fX = 0;                                              //  掉落物的位置
    public float m_fY = 0;
    public float m_fZ = 0;
    public float m_fDir = 0;
    public int m_ServerID = -1;
    public int m_OwnerObjId = -1;
    public int ModelId { get; set; }
    public int EffectId { get; set; }


    public long m_OwerGuid = -1;    // 持有者GUID

    public void CleanUp()
    {
        m_fX = 0;
        m_fY = 0;
        m_fZ = 0;
        m_fDir = 0;
        m_ServerID = -1;
        m_OwnerObjId = -1;
        ModelId = -1;
        EffectId = -1;
        m_OwerGuid = -1;
    }
};
