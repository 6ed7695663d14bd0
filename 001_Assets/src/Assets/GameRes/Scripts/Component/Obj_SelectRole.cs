/*
 * Drives a character-select model. Init stores the model id and the character list entry. After
 * the model finishes loading, OnReloadModelOver uses that entry to set up effects, the wing and
 * the activity avatar. While the inherited m_CurrentWingEffectId is not -1, Update replays the
 * wing effect every WingShowDelay seconds. Disabling the object resets that timer and stops the
 * wing.
 */
using UnityEngine;
using Games.LogicObj;
using Games.GlobeDefine;
using Shark;
using System.Collections.Generic;

public class Obj_SelectRole : Obj
{
    const  int  WingShowDelay = 10;
    /// <summary>
    /// Starts one second short of WingShowDelay, so the first wing effect plays about one second
    /// after Update starts counting: 9 plus the accumulated deltaTime reaches 10.
    /// </summary>
    float m_fWingCurrentDelay = WingShowDelay - 1;
    public CharListUnit m_CharListUnit;

    public Obj_SelectRole()
    {
        m_ObjType = GameDefine_Globe.OBJ_TYPE.OBJ_SElECTROLE;
    }

    public void Init(int nModelId,  CharListUnit vCharListUnit)
    {
        if (null == ObjTransform)
        {
            m_ObjTransform = gameObject.transform;
        }

        ModelID = nModelId;

        if (ObjEffectLogic == null)
            ObjEffectLogic = CheckAndAddComp<EffectLogic>(this);

        m_CharListUnit = vCharListUnit;
    }

    /// <summary>
    /// 动画异步加载模型结束后调用
    /// 切换外观后调用
    /// </summary>
    public void OnReloadModelOver()
    {
        InitEffect();

        if(m_CharListUnit != null)
        {
            InitWing(m_CharListUnit.WingId);
            InitActivityAvatar(m_CharListUnit.ActivityAvatarId);
        }
    }

    private void InitActivityAvatar(int nAvatarId)
    {
        FB_ActivityShowBase vActivityData = FB_ActivityShowBaseProvider.Instance.GetDataById(nAvatarId);
        if (vActivityData != null)
        {
            // Integer arithmetic. Example: CharMenPai 20 and CharSex 1 give (20 / 10 - 1) * 2 + 1
            // - 1 = 2. Any remainder of the division is dropped.
            int idIndex = ( m_CharListUnit.CharMenPai / WingShowDelay - 1 ) * 2 + m_CharListUnit.CharSex - 1;
            PlayEffect(vActivityData.GetEffectIDList(idIndex));
        }
    }

    void OnDisable()
    {
        m_fWingCurrentDelay = WingShowDelay - 1;
        StopWingEffect();
    }

    protected override void Update()
    {
        if(m_CurrentWingEffectId != -1)
        {
            UpdateWingEffect();
        }
    }

    public void UpdateWingEffect()
    {
        m_fWingCurrentDelay += Time.deltaTime;
        if(m_fWingCurrentDelay >= WingShowDelay)
        {
            PlayWingEffect();
            // Resetting to 0 after each play means later replays come every 10 seconds.
            m_fWingCurrentDelay = 0;
        }
    }

    public int GetSelectMenPai()
    {
        if (m_CharListUnit != null)
            return m_CharListUnit.CharMenPai;

        return -1;
    }

    public int GetSelectSex()
    {
        if (m_CharListUnit != null)
            return m_CharListUnit.CharSex;

        return -1;
    }

    public int GetWingID()
    {
        if (m_CharListUnit != null)
            return m_CharListUnit.WingId;

        return -1;
    }

    public List<Shark.AvatarColorInfo> GetAvatarColorInfo()
    {
        if (m_CharListUnit != null)
            return m_CharListUnit.AvatarColorInfos;

        return null;
    }
}
