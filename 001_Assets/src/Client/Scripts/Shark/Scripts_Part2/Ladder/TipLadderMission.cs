/*
 * Shows the player's ladder mission list and keeps it current after a reward is claimed. Awake
 * binds the widgets, registers for Event_UpdateLadderMission and builds one grid row per
 * SMDLadderMissionUnit. The event handler later rebinds those same rows by index instead of
 * creating new ones, so the initial build must already have run.
 */
using Shark; using System.Collections; using System.Collections.Generic; using UnityEngine;

public partial class TipLadderMission : ComponentBase
{
    #region Inspector

    /// <summary> 段位任务ScrollerView</summary>
    UIScrollView m_MissionScrillView;
    /// <summary> 段位任务Grid</summary>
    UIGrid m_MissionGrid;
    /// <summary> 段位任务Item</summary>
    GameObject m_LadderMissionItemObj;
    /// <summary>公共title </summary>
    UICommonTitle m_title;

    #endregion

    #region 数据

    /// <summary> 本地段位数据 </summary>
    SMDLadderData LadderData
    {
        get
        {
            // Read from the player data pool on every access, so each use sees the pool's current
            // object.
            return GameManager.gameManager.PlayerDataPool.LadderData;
        }
    }

    #endregion

    #region 初始化组件

    /// <summary>
    /// 初始化面板
    /// </summary>
    void InitInspector()
    {
        List<GameObject> m_lstObj = GetAttrList().m_lstGameObj;
        m_MissionScrillView = m_lstObj[(int)InspectorEnum.Obj_scrollview].GetComponent<UIScrollView>();
        m_MissionGrid = m_lstObj[(int)InspectorEnum.Obj_grid1].GetComponent<UIGrid>();
        m_LadderMissionItemObj = m_lstObj[(int)InspectorEnum.Obj_ladderMissionItem];
        m_title = CheckAndAddComp<UICommonTitle>(m_lstObj[(int)InspectorEnum.Img_title], true, null);
        //段位任务的奖励 改为绑元 绑银 和 积分
        m_title.Init((int)SpecialCurrencyType.MY_LADDER_MISSION_TITLT, true, false, Shark.MONEYTYPE.MONEYTYPE_BANGYUAN, Shark.MONEYTYPE.MONEYTYPE_JIFEN, Shark.MONEYTYPE.MONEYTYPE_BANGYIN);
    }

    public override void Awake()
    {
        InitInspector();
        // Awake calls OnEnable and Start itself, so event registration and the first list build
        // happen as soon as the component wakes.
        OnEnable();
        Start();
    }

    void Start()
    {
        UpdateMissioList();
    }

    #endregion

    #region Enable&&Disable

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateLadderMission, UpdateMissinListAfterGet);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateLadderMission, UpdateMissinListAfterGet);
    }

    #endregion

    #region 更新数据


    /// <summary>
    /// 刷新段位任务面板
    /// </summary>
    void UpdateMissioList()
    {
        if (LadderData != null)
        {
            List<SMDLadderMissionUnit> lst = LadderData.LadderMission;
            if (lst.Count > 0)
            {
                for (int i = 0; i < lst.Count; i++)
                {
                    // Each call appends a fresh child per mission from the template rather than
                    // reusing existing children.
                    GameObject mItemObj = NGUITools.AddChild(m_MissionGrid.gameObject, m_LadderMissionItemObj, false);
                    CheckAndAddComp<LadderMissionItem>(mItemObj, true, null).InitItem(lst[i], i);
                }
                // Reposition lays out the new rows and ResetPosition scrolls back to the start;
                // both are skipped when the mission list is empty.
                m_MissionGrid.Reposition();
                m_MissionScrillView.ResetPosition();
            }
        }

    }

    /// <summary> 
    /// 刷新领取奖励成功之后的段位任务 
    /// </summary>
    void UpdateMissinListAfterGet()
    {
        if (LadderData != null)
        {
            List<SMDLadderMissionUnit> lst = LadderData.LadderMission;
            for (int i = 0; i < lst.Count; i++)
            {
                // Rebinds existing grid children by position. GetChild requires the grid to
                // already hold at least as many children as the current mission list has entries.
                CheckAndAddComp<LadderMissionItem>(m_MissionGrid.transform.GetChild(i).gameObject, true, null).InitItem(lst[i], i);
            }
        }
    }

    #endregion


}
