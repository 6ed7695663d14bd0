/*
 * Places an object at the position given by a mission scene effect config and plays or stops that
 * config's effect. Init returns false and does no further setup when either config lookup fails;
 * Play and Stop use the effect id Init stored.
 */
using UnityEngine;
using Games.LogicObj;
using Games.GlobeDefine;
using Shark;

public class Obj_MissionSceneEffectClient : Obj
{
    private int m_EffectId;
    public int EffectId
    {
        get { return m_EffectId; }
    }

    public bool Init(int nMissionSceneEffectId)
    {
        if (null == ObjTransform)
        {
            m_ObjTransform = gameObject.transform;
        }

        FB_MissionSceneEffect objCfg = FB_MissionSceneEffectProvider.Instance.GetDataById(nMissionSceneEffectId);
        if (objCfg == null)
            return false;

        m_EffectId = objCfg.EffectId;

        // Init stops here when the effect id has no effect config, before the EffectPoint child,
        // position or EffectLogic are set up.
        if(FB_EffectProvider.Instance.GetDataById(m_EffectId) == null)
        {
            return false;
        }

        // The EffectPoint child is created only when missing, so calling Init again does not add
        // duplicates.
        if(!gameObject.transform.Find("EffectPoint"))
        {
            GameObject effectPointGameObject = new GameObject("EffectPoint");
            effectPointGameObject.transform.parent = ObjTransform;
        }

        ObjTransform.position = new Vector3(objCfg.PosX, objCfg.PosY, objCfg.PosZ);

        if (ObjEffectLogic == null)
            ObjEffectLogic = CheckAndAddComp<EffectLogic>(this);
        InitEffect();
        
        return true;
    }

    public void Play()
    {
        PlayEffect(m_EffectId);
    }

    public void Stop()
    {
        StopEffect(m_EffectId, true);
    }
}
