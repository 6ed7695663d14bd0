/*
 * Serves as the shared base for the mission panels. Awake registers for mission-list updates,
 * binds the MissionLogic_Infos pane from the "Right" child and then calls the subclass's
 * UpdateMissionInfo. The binding comes first, so UpdateMissionInfo can use m_MissionInfos.
 * ResetMission sends the stored unit to that pane.
 */
using UnityEngine;
using Shark;

public abstract class MissionLogic_Base : ComponentBase
{
    public MissionLogic_Infos m_MissionInfos;
    public MissionType MissionType;
    protected MissionUnit m_CurrentMissionUnit;

    public override void Awake()
    {
        this.OnEnable();
        this.m_MissionInfos = CheckAndAddComp<MissionLogic_Infos>(transform.Find("Right").gameObject, true);
        UpdateMissionInfo();
    }

    protected abstract void UpdateMissionInfo();

    public override void OnEnable()
    {
        // Every enable closes all tip UIs. Awake also calls this method directly.
        UIManager.CloseAllTipUI();
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateMissionList, UpdateMissionInfo);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateMissionList, UpdateMissionInfo);
    }

    public void ResetMission()
    {
        this.m_MissionInfos.Init(this.MissionType, m_CurrentMissionUnit);
    }

    public virtual void SetCurrentMission(MissionUnit vMissionUnit)
    {
        m_CurrentMissionUnit = vMissionUnit;
    }
}
