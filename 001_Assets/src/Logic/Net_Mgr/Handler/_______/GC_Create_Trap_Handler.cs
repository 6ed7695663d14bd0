/*
 * Copies a trap creation message into trap init data and asks ObjManager to create the trap,
 * ignoring messages with a negative server object id.
 */
using Shark;

public class GC_Create_Trap_Handler
{
    public static void Execute(object msg)
    {
        GC_Create_Trap ret = msg as GC_Create_Trap;
        if (ret == null)
        {
            return;
        }
        if (ret.m_ServerObjId < 0)
        {
            return;
        }
        // Only x and z are set for the position; no height is given in this handler.
        Obj_Trap_Init_Data data = new Obj_Trap_Init_Data();
        data.ModelId = ret.m_ModelId;
        data.m_fDir = ret.m_FaceDir;
        data.m_ServerID = ret.m_ServerObjId;
        data.m_fX = ret.m_posX;
        data.m_fZ = ret.m_posZ;
        data.EffectId = ret.m_StartEffectId;
        data.m_OwnerObjId = ret.m_OwnerId;
        ObjManager.Instance.CreateTrapObj(data);
    }
}
