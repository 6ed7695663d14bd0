/*
 * Drives the arena screen. It finds the mission/team panel, the CSEvaluetion panel and an optional
 * top-left menu under its own transform, then shows, hides or moves the evaluation panel when two
 * bool events arrive. Awake wires the children and registers the handlers. OnDisable and OnDestroy
 * unregister them.
 */
using Games.Mission;
using Games.GlobeDefine;
using UnityEngine;
using Games.LogicObj;
using Common;
using UnityEngine.UI;

/// <summary>
/// 擂台界面
/// </summary>
public class MissionCSStage : ComponentBase
{
    private SwitchMissionTeamUILogic RightMissionPanel { get; set; }
    private CSEvaluetion CSEvaluetionPanel { get; set; }

    private TopLeftMenuUILogic TopLeftMenuUILogic { get; set; }

    public override void Awake()
    {
        // Both children are found by name, so a missing MissionAndTeam or CSEvaluetion child
        // throws when .gameObject is read on null.
        RightMissionPanel = CheckAndAddComp<SwitchMissionTeamUILogic>(transform.Find("MissionAndTeam").gameObject);
        CSEvaluetionPanel = CheckAndAddComp<CSEvaluetion>(transform.Find("CSEvaluetion").gameObject);
        CSEvaluetionPanel.gameObject.SetActive(true);


        var topLeftMenu = transform.Find("TopLeftMenu");
        // The top-left menu is optional, and the property stays null when no such child exists.
        if (topLeftMenu != null)
        {
            TopLeftMenuUILogic = CheckAndAddComp<TopLeftMenuUILogic>(topLeftMenu.gameObject);
        }
        // This registers the two event handlers as soon as the component is created.
        OnEnable();
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<bool>(EEventType.Event_ShowCSEvaluetion, OpenCSEvaluetion); //擂台赛界面（创建战队界面）
        CEventManager.Instance.RegisterEvent<bool>(EEventType.Event_MoveCSEvaluetion, MoveCSEvaluetion); //擂台赛界面（创建战队界面）

    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<bool>(EEventType.Event_ShowCSEvaluetion, OpenCSEvaluetion); //擂台赛界面（创建战队界面）
        CEventManager.Instance.UnRegisterEvent<bool>(EEventType.Event_MoveCSEvaluetion, MoveCSEvaluetion); //擂台赛界面（创建战队界面）

    }

    public override void OnDestroy()
    {
        // The same two handlers are unregistered so the event manager no longer calls into a
        // destroyed panel.
        OnDisable();
    }
    public void OpenCSEvaluetion(bool bShow)
    {
        // Requests are ignored while the copy scene stage panel inside the right mission panel is
        // inactive, so the evaluation panel keeps its current state.
        if (!RightMissionPanel.CopySceneStagePanel.gameObject.activeSelf)
        {
            return;
        }
        CSEvaluetionPanel.gameObject.SetActive(bShow);



        if (bShow)
        {
            // Showing the panel also moves it back to its display position, which undoes any
            // earlier move to x -1000.
            MoveCSEvaluetion(false);
        }
    }
    public void MoveCSEvaluetion(bool bMove)
    {
        // True parks the panel at x -1000. False puts it at (515, -15), the same position used
        // when it is opened.
        if (bMove)
        {
            CSEvaluetionPanel.transform.localPosition = new Vector3(-1000f, 0, 0);
        }
        else
        {
            CSEvaluetionPanel.transform.localPosition = new Vector3(515f, -15f, 0);
        }
    }
}
