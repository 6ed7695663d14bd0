/*
 * Shows the current target's name, level, HP bar and active impacts, driven entirely by events.
 * SetUpInfo records the target's server id, and the HP and impact handlers ignore any event whose
 * object id differs from it, so those updates take effect only after SetUpInfo has run for that
 * target. Handlers are registered in Awake and removed in OnDestroy.
 */
using System;
using System.Collections.Generic;
using Games.LogicObj;
using Shark;
using UnityEngine;

public class TargetInfoBoardLogic : ComponentBase
{
    public override void Awake()
    {
        CEventManager.Instance.RegisterEvent<Obj_Character, int, int, List<SMDImpactData>>(EEventType.Event_UpdateTargetInfo, new Action<Obj_Character, int, int, List<SMDImpactData>>(this.SetUpInfo));
        CEventManager.Instance.RegisterEvent<int, int>(EEventType.Event_UpdateTargetHp, new Action<int, int>(this.UpdateHp));
        CEventManager.Instance.RegisterEvent<int, SMDImpactData>(EEventType.Event_AddTargetImpact, new Action<int, SMDImpactData>(this.AddImpact));
        CEventManager.Instance.RegisterEvent<int, int>(EEventType.Event_DeleteTargetImpact, new Action<int, int>(this.DeleteImpact));
    }

    public override void OnDestroy()
    {
        // Delegates freshly built from the same instance methods compare equal to those registered
        // in Awake, which is what lets them be removed.
        CEventManager.Instance.UnRegisterEvent<Obj_Character, int, int, List<SMDImpactData>>(EEventType.Event_UpdateTargetInfo, new Action<Obj_Character, int, int, List<SMDImpactData>>(this.SetUpInfo));
        CEventManager.Instance.UnRegisterEvent<int, int>(EEventType.Event_UpdateTargetHp, new Action<int, int>(this.UpdateHp));
        CEventManager.Instance.UnRegisterEvent<int, SMDImpactData>(EEventType.Event_AddTargetImpact, new Action<int, SMDImpactData>(this.AddImpact));
        CEventManager.Instance.UnRegisterEvent<int, int>(EEventType.Event_DeleteTargetImpact, new Action<int, int>(this.DeleteImpact));
    }

    private void UpdateHp(int nObjId, int nPercent)
    {
        if (this.m_ObjId != nObjId)
        {
            return;
        }
        // Percent becomes a 0–1 fraction, e.g. 45 gives 0.45.
        this.m_booldProgressBar.value = (float)nPercent / 100f;
        // The animation plays only on a drop and only if it is not already playing. Going from 80
        // to 60 compares 0.8 > 0.6 and plays it; a rise or an equal value does not.
        if (this.m_CachePercent > (float)nPercent / 100f && !this.m_HpAnimation.isPlaying)
        {
            this.m_HpAnimation.Play();
        }
        // At 0 the cache resets to 2, which is above any fraction up to 1, so the next update of
        // any value plays the animation. The initial value of 2 has the same effect on the first
        // update.
        if ((float)nPercent / 100f <= 0f)
        {
            this.m_CachePercent = 2f;
            return;
        }
        this.m_CachePercent = (float)nPercent / 100f;
    }

    private void AddImpact(int nObjId, SMDImpactData data)
    {
        if (this.m_ObjId != nObjId)
        {
            return;
        }
        this.m_ImpactUI.AddImpact(data);
    }

    private void DeleteImpact(int nObjId, int nImpactId)
    {
        if (this.m_ObjId != nObjId)
        {
            return;
        }
        this.m_ImpactUI.DeleteImpact(nImpactId);
    }

    private void SetUpInfo(Obj_Character vObj, int hpPercent, int awardState, List<SMDImpactData> lstImpact)
    {
        this.m_booldProgressBar.value = (float)hpPercent / 100f;
        this.m_nameLabel.text = vObj.BaseAttr.RoleName;
        // Every other handler filters on this id.
        this.m_ObjId = vObj.ServerID;
        this.m_LevelLabel.text = string.Concat(new object[]
        {
            vObj.BaseAttr.Level
        });
        // Rebuilds the impact display from the full list; AddImpact and DeleteImpact then apply
        // single changes.
        this.m_ImpactUI.Init(lstImpact);
    }

    /// <summary>
    /// Stays -1 until SetUpInfo sets it from the target's ServerID.
    /// </summary>
    private int m_ObjId = -1;

    private float m_CachePercent = 2f;

    public UIProgressBar m_booldProgressBar;

    public UILabel m_nameLabel;

    public UISprite m_BarBg;

    public UISprite m_HeadIcon;

    public OtherPlayerImpactUILogic m_ImpactUI;

    public UnityEngine.Animation m_HpAnimation;

    public UILabel m_LevelLabel;
}
