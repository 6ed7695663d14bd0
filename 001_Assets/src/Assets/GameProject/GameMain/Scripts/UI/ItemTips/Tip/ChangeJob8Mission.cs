/*
 * Lists the job-change missions in a scroll grid, one row per mission table entry, each paired
 * with the player's progress record for that mission. Awake wires the controls, fills the list and
 * registers UpdataMissionList on a refresh event, so later updates rebuild the rows in place. The
 * grid orders rows with CustomCompare, which reads the sort keys that each row's InitItem sets.
 */
using System.Collections.Generic;
using Shark;
using UnityEngine;

public class ChangeJob8Mission : ComponentBase
{
    private UIScrollView m_MissionScrillView;
    private UIGrid m_MissionGrid;
    private GameObject m_MissionItemObj;
    private UIButton  m_CloseBtn;
    private GameObject itemRoot01;

    public override void Awake()
    {
        InitInspector();
        UpdataMissionList();
        OnEnable();
    }



    void InitInspector()
    {
        List<GameObject> mList = GetAttrList().m_lstGameObj;
        m_MissionScrillView = mList[0].GetComponent<UIScrollView>();
        m_MissionGrid = mList[1].GetComponent<UIGrid>();
        m_MissionItemObj = mList[2];
        m_CloseBtn = mList[3].GetComponent<UIButton>();
        m_CloseBtn.onClick.Add(new EventDelegate(ClosePanel));
        // The grid gets CustomCompare for ordering its rows.
        m_MissionGrid.onCustomSort = CustomCompare;
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateChangeJob8MissionTipPanel, UpdataMissionList);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateChangeJob8MissionTipPanel, UpdataMissionList);
    }

    public override void OnDestroy()
    {
        // Unregisters the refresh handler when the panel is destroyed.
        OnDisable();
    }

    public void UpdataMissionList()
    {
        Dictionary<int, FB_ChangeJob8Mission>.Enumerator vEnumerator = FB_ChangeJob8MissionProvider.Instance.GetData().GetEnumerator();
        // The holder node is created on the first refresh and reused after that.
        if (null == itemRoot01)
        {
            itemRoot01 = UIManager.CreateEmptyNode(this.gameObject);
        }
        // Existing rows are hidden before the loop, so rows from an earlier refresh that are not
        // taken again do not stay visible.
        NGUITools.HideChildren(m_MissionGrid, itemRoot01);
        GameObject vMissionItemTpl;
        
        while (vEnumerator.MoveNext())
        {
            vMissionItemTpl = NGUITools.GetChild(m_MissionGrid.gameObject, itemRoot01, m_MissionItemObj);
            var vMSItem = this.CheckAndAddComp<ChangeJob8MissionItem>(vMissionItemTpl, true);
            // InitItem runs on every refresh, so the sort keys are current before Reposition.
            vMSItem.InitItem(GetMissionDataById(vEnumerator.Current.Value.MissionId));
        }

        m_MissionGrid.Reposition();
        m_MissionScrillView.ResetPosition();
    }


    SMDChangeJobEightMissionData GetMissionDataById(int nId)
    {
        List<SMDChangeJobEightMissionData> vMissionList = GameManager.gameManager.PlayerDataPool.ChangeJobEightUserData.ChangeJobMissionList;
        for (int i = 0; i < vMissionList.Count; i++)
        {
            if (vMissionList[i].MissionId == nId)
            {
                return vMissionList[i];
            }
        }
        // A mission with no record gets a new one with zero progress and state 0. It is added to
        // the player's shared list, so later lookups return that same object.
        SMDChangeJobEightMissionData vResutl = new SMDChangeJobEightMissionData();
        vResutl.CurProgress = 0;
        vResutl.MissionId = nId;
        vResutl.IsFinishState = 0;
        vMissionList.Add(vResutl);
        return vResutl;
    }


    int CustomCompare(Transform x ,Transform y)
    {
        ChangeJob8MissionItem vxItem = this.CheckAndAddComp<ChangeJob8MissionItem>(x.gameObject, true);
        ChangeJob8MissionItem vyItem = this.CheckAndAddComp<ChangeJob8MissionItem>(y.gameObject, true);

        // Ascending by sort key: claimable (-1), then unfinished (0), then done (1). Ties go by
        // mission id, so unfinished missions 12 and 7 are ordered 7, then 12.
        if (vxItem.m_SortId != vyItem.m_SortId)
        {
            return vxItem.m_SortId - vyItem.m_SortId;
        }
        else
        {
            return vxItem.tableId - vyItem.tableId;
        }
    }

    void ClosePanel()
    {
        // Hides the panel's own GameObject.
        GameManager.gameManager.SoundManager.PlaySoundEffect(22002);
        this.gameObject.SetActive(false);
    }
}
