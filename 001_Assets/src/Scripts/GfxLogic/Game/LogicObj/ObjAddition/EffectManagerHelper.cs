/*
 * Forwards effect requests for one object to the EffectLogic held in m_objEffectLogic, and skips
 * each call while that reference is null. LateUpdate and MyUpdate pass the per-frame calls on.
 * MyUpdate and UpdateEffectDelay are not Unity messages, so the owner must call them each frame.
 * PlayEffectDelay fills a queue that UpdateEffectDelay counts down by Time.deltaTime before
 * playing each entry through PlayEffect. The shadow is played or stopped by the projector
 * manager's level, and CanPlayDropEffect allows one drop effect per five seconds.
 */
using UnityEngine;
using Shark;

public class EffectManagerHelper : ComponentBase
{
    public EffectLogic m_objEffectLogic;
    private Transform vModel;
    private float m_fTimePlayDropEffect; // 每5秒才播放一个掉落动作

    private readonly System.Collections.Generic.List<DelayEffectData> _mEffctCacheList =
        new System.Collections.Generic.List<DelayEffectData>();

    /// <summary>
    /// This is a class rather than a struct, so UpdateEffectDelay can count DelaySecond down in
    /// place through the list indexer.
    /// </summary>
    private class DelayEffectData
    {
        public int EffectId;
        public float DelaySecond;
    }

    public override void Awake()
    {
    }
    public void LateUpdate()
    {
        if(m_objEffectLogic != null)
        {
            m_objEffectLogic.LateUpdate();
        }
    }
    public void MyUpdate()
    {
        if( m_objEffectLogic != null )
        {
            m_objEffectLogic.MyUpdate();
        }
    }
    /// <summary>
    /// After this, the forwarding methods do nothing and GetEffectCountById returns 0.
    /// </summary>
    public override void OnDestroy()
    {
        m_objEffectLogic = null;
    }
    #region get set
    public EffectLogic ObjEffectLogic
    {
        set { m_objEffectLogic = value;}
        get { return m_objEffectLogic; }
    }
    #endregion
    #region  effect
    /// <summary>
    /// Passes false to InitObjEffect, where InitEffectChangeModel passes true. Unlike the other
    /// forwarders, both log an error instead of silently skipping when no logic is set.
    /// </summary>
    public void InitEffect(Games.LogicObj.Obj obj)
    {     
        if (m_objEffectLogic != null)
        {
            m_objEffectLogic.InitObjEffect(obj, false);
        }
        else
        {
            LogModule.ErrorLog("m_objEffectLogic is Null");
        }
    }
    public void InitEffectChangeModel(Games.LogicObj.Obj obj)
    {
        if (m_objEffectLogic != null)
        {
            m_objEffectLogic.InitObjEffect(obj, true);
        }
        else
        {
            LogModule.ErrorLog("m_objEffectLogic is Null");
        }
    }
    public void PlayEffect(Games.GlobeDefine.CharacterDefine.EffectId effectID, EffectLoadTask.PlayEffectDelegate delPalyEffect = null, object param = null, object effectParam = null)
    {
        PlayEffect((int) effectID, delPalyEffect, param, effectParam);
    }

    public void PlayEffect(int effectID, EffectLoadTask.PlayEffectDelegate delPalyEffect = null, object param = null, object effectParam = null)
    {
        if( m_objEffectLogic != null )
        {
            m_objEffectLogic.PlayEffect(effectID, delPalyEffect, param, effectParam);
        }
    }
    public void StopEffect(Games.GlobeDefine.CharacterDefine.EffectId effectID, bool bStopAll = true)
    {
        int nUID = (int)effectID;
        StopEffect(nUID, bStopAll);
    }
    //effectID 对应effect.xml中的UID bStopAll停止同类型所有表现
    public void StopEffect(int effectID, bool bStopAll = true)
    {
        if(m_objEffectLogic != null)
        {
            m_objEffectLogic.StopEffect(effectID,bStopAll);
        }
    }
    public void StopTargetIdFirstPlayEffect(int effectID)
    {
        if(m_objEffectLogic != null)
        {
            m_objEffectLogic.StopTargetIdFirstPlayEffect(effectID);
        }
    }
    public void ClearEffect()
    {
        if (m_objEffectLogic != null)
        {
            m_objEffectLogic.ClearEffect();
        }
    }
    public void SetEffectOffset(Vector3 offset)
    {
        if (m_objEffectLogic != null)
        {
            m_objEffectLogic.SetOffset(offset);
        }
    }
    public void SetEffectPos(bool bShow)
    {
        if(m_objEffectLogic != null)
        {
            m_objEffectLogic.SetEffectPos(bShow);
        }
    }
    //清理红名、玄武 3D特效
    public void ClearEmptyEffect()
    {
        if (m_objEffectLogic != null)
        {
            m_objEffectLogic.ClearEmptyEffect();
        }
    }
    #endregion

    #region shadow
    /// <summary>
    /// Levels 0 and 1 stop the shadow and play it again; any other level, such as 2, only stops it.
    /// StopShadowEffect is virtual, so an override also changes the step before the replay.
    /// </summary>
    virtual public void PlayShadowEffect()
    {
        int level = GameManager.gameManager.ProjectorManager.Level;
        if (level == 0 || level == 1)
        {
            StopShadowEffect();
            PlayEffect(Games.GlobeDefine.CharacterDefine.EffectId.CharacterShaow, null, null, null);
        }
        else
        {
            StopEffect(Games.GlobeDefine.CharacterDefine.EffectId.CharacterShaow);
        }
        
    }

   virtual public void StopShadowEffect()
    {
        StopEffect(Games.GlobeDefine.CharacterDefine.EffectId.CharacterShaow);
    }
    #endregion

    public bool IsHaveBindPoint(string strPoint)
    {
        return m_objEffectLogic != null && m_objEffectLogic.IsHaveBindPoint(strPoint);
    }
    public int GetEffectCountById(int id)
    {
        if (m_objEffectLogic != null)
        {
            return m_objEffectLogic.GetEffectCountById(id);
        }
        return 0;
    }

    virtual public void UpdateShoadowEffect()
    {

    }

    //处理透明遮挡
    virtual public bool CanBeHide()
    { 
        return false; 
    }

    #region 场景遮挡透明效果
    public void RefreshSenceOcclusionEffect()
    {
    }
    bool IsContainsSceneOcclusisonMaterial( Material[] vMaterials )
    {
        return false;
    }

    #endregion

    /// <summary>
    /// Only queues the request: nothing plays until UpdateEffectDelay runs, and queuing the same id
    /// twice plays it twice.
    /// </summary>
    public void PlayEffectDelay(int effectId, float delayValue)
    {
        var pDelayData = new DelayEffectData()
        {
            EffectId = effectId,
            DelaySecond = delayValue
        };
        _mEffctCacheList.Add( pDelayData );
    }

    /// <summary>
    /// Walks backward so that RemoveAt does not shift entries not yet visited. An entry plays once
    /// its remaining delay is below the frame time. For example, 0.05 s at 0.02 s frames becomes
    /// 0.03, then 0.01, and plays on the third call; a delay of 0 or less plays on the first.
    /// </summary>
    public void UpdateEffectDelay()
    {
        for (int i = _mEffctCacheList.Count - 1; i >= 0; i--)
        {
            if (_mEffctCacheList[i].DelaySecond < Time.deltaTime)
            {
                PlayEffect(_mEffctCacheList[i].EffectId);
                _mEffctCacheList.RemoveAt(i);
            }
            else
            {
                _mEffctCacheList[i].DelaySecond -= Time.deltaTime;
            }
        }
    }
    virtual public void ResetVisibal()
    {

    }
    public bool CanPlayDropEffect()
    {
        bool ret = false;
        // m_fTimePlayDropEffect starts at 0, so nothing passes before Time.time exceeds 5. A false
        // result does not move the timestamp: true at 7.0, false at 11.0, true again at 12.1.
        if (Time.time - m_fTimePlayDropEffect > 5)
        {
            m_fTimePlayDropEffect = Time.time;
            ret = true;
        }
        return ret;
    }
}
