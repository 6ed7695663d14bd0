/*
 * Subscribes SetHeadInfoState to the big-skill show event while enabled and unsubscribes it on
 * disable. The base handler does nothing, and subclasses override it.
 */
using UnityEngine;

public class BaseHeadInfo : ComponentBase
{
    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<bool>(EEventType.Event_BigSkillShowTime, SetHeadInfoState);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<bool>(EEventType.Event_BigSkillShowTime, SetHeadInfoState);
    }

    protected virtual void SetHeadInfoState(bool bShow)
    {
    }
}
