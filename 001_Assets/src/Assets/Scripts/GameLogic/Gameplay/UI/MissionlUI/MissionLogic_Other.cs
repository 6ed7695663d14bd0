/*
 * Builds a two-list mission panel: accepted missions are gathered from the player's mission
 * dictionary (branch missions plus epilogue section missions), and acceptable ones come from the
 * mission cache. Both lists are sorted and rendered as BranchItem entries in their own UIGrid.
 * UpdateInfo is the central refresh: it picks the current mission and highlights the matching
 * item. It keeps an explicit selection, or falls back to the first entry when auto-select is on or
 * the current mission has left both lists. Selection state lives in m_nSelectMissionId,
 * m_bSelectAccpet and m_bAutoSelect, which the public UpdateMissionInfo overload writes before it
 * either rebuilds or only resets. While the panel is enabled, two events let outside code close
 * the panel when both lists are empty, or record a mission whose follow-up is dropped from the
 * acceptable list.
 */
using System.Collections.Generic;
using UnityEngine;
using Shark;
using System;

public class MissionLogic_Other : MissionLogic_Base
{
    public GameObject m_BranchItem;     //设计页签prefab
    public GameObject m_EmptyAccept;    //空的可接取任务提示
    public GameObject m_EmptyUnAccept;  //空的不可接任务提示

    public UIGrid AcceptGrid;
    public UIGrid UnAcceptGrid;

    private GameObject itemRoot01;
    private GameObject itemRoot02;

    /// <summary>
    /// Cap passed to GetMissionCanAccept, limiting how many acceptable branch mission ids are
    /// requested per refresh.
    /// </summary>
    private const int MAX_MISSION_COUNT_IN_TYPE = 10;

    [HideInInspector]
    public bool m_bAutoSelect;

    private float m_UpdateTime;

    private bool m_bSelectAccpet = true;
    /// <summary>
    /// -1 means no explicit selection; UpdateInfo then falls back to the current unit when choosing
    /// which item to highlight.
    /// </summary>
    private int m_nSelectMissionId = -1; //记录选择任务
    /// <summary>
    /// Only SetFlag writes this, so once set it affects every later refresh until another event
    /// changes it.
    /// </summary>
    private int m_FlagMissionId = -1;//标记对应任务前置任务

    /// <summary>
    /// 初始化UI属性
    /// </summary>
    private void InitAttr()
    {
        // Relies on the AttributeList slot order: 0 item prefab, 1 and 2 empty hints, 3 and 4
        // grids. Reordering the prefab's list breaks this mapping.
        AttributeList attribute = this.gameObject.GetComponent<AttributeList>();
        m_BranchItem = attribute.m_lstGameObj[0];
        m_EmptyAccept = attribute.m_lstGameObj[1];
        m_EmptyUnAccept = attribute.m_lstGameObj[2];
        AcceptGrid = attribute.m_lstGameObj[3].GetComponent<UIGrid>();
        UnAcceptGrid = attribute.m_lstGameObj[4].GetComponent<UIGrid>();
    }

    public override void Awake()
    {
        // InitAttr runs first so the fields are assigned before base.Awake runs.
        this.InitAttr();
        base.Awake();
    }

    public override void OnEnable()
    {
        base.OnEnable();
        // Registered here and removed in OnDisable, so these handlers only fire while the panel is
        // enabled.
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_CheckOtherMissionIsNull, CheckOtherMissionIsNull);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_SetOtherMissionParam, SetFlag);
    }

    public override void OnDisable()
    {
        base.OnDisable();
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_CheckOtherMissionIsNull, CheckOtherMissionIsNull);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_SetOtherMissionParam, SetFlag);
    }

    private void SetFlag(int nFlagMissionId)
    {
        m_FlagMissionId = nFlagMissionId;
    }

    /// <summary>
    /// 检查其他任务是否为空
    /// </summary>
    /// <param name="curSelectedDiamondId">当前选择的钻石ID</param>
    public void CheckOtherMissionIsNull(int curSelectedDiamondId)
    {
        // Only an argument of 1 is handled; the UI with id 82 is closed only when both mission
        // lists come back empty.
        if (curSelectedDiamondId == 1)
        {
            if (GetAcceptedMissionDict().Count <= 0 && GetUnAcceptMissionDict().Count <= 0)
            {
                UIManager.CloseUI(82);
            }
        }
    }

    protected override void UpdateMissionInfo()
    {
        this.UpdateInfo();
    }

    private void UpdateInfo()
    {
        // Created lazily on the first refresh and reused afterwards as the extra argument to
        // NGUITools.HideChildren and GetChild.
        if (itemRoot01 == null)
            itemRoot01 = UIManager.CreateEmptyNode(gameObject);

        if (itemRoot02 == null)
            itemRoot02 = UIManager.CreateEmptyNode(gameObject);

        List<MissionUnit> acceptDict = this.GetAcceptedMissionDict();
        acceptDict.Sort(MissionSortCompare);

        List<MissionUnit> unAcceptDict = this.GetUnAcceptMissionDict();

        // The removal happens before sorting, and only the first unit whose id equals the flagged
        // mission's NextMissionID is dropped.
        if (m_FlagMissionId != -1)
        {
            FB_MissionBase nMissionBase = FB_MissionBaseProvider.Instance.GetDataById(m_FlagMissionId);
            if (nMissionBase != null)
            {
                for (int i = 0; i < unAcceptDict.Count; i++)//对于特殊任务,新接任务后，会发两次明细，第一次会显达到条件完成的那个任务，所以删除手动添加到明细中的后续任务
                {
                    if (unAcceptDict[i].MissionId == nMissionBase.NextMissionID)
                    {
                        unAcceptDict.RemoveAt(i);
                        break;
                    }
                }
            }
        }

        unAcceptDict.Sort(MissionSortCompare);

        if (m_CurrentMissionUnit != null)
        {
            // True when the current unit's id is in neither list, so the selection must move.
            bool changeMission = !IsConatinsMission(acceptDict, m_CurrentMissionUnit) && !IsConatinsMission(unAcceptDict, m_CurrentMissionUnit);
            if (m_bAutoSelect || changeMission)
            {
                m_CurrentMissionUnit = null;
                // Falls back to the first accepted entry, then to the first acceptable one; if
                // both lists are empty, the current unit stays null.
                if (acceptDict.Count > 0)
                {
                    m_CurrentMissionUnit = acceptDict[0];
                    m_bAutoSelect = true;
                }
                else if (unAcceptDict.Count > 0)
                {
                    m_CurrentMissionUnit = unAcceptDict[0];
                    m_bAutoSelect = true;
                }
            }
        }

        //如果没有已接任务，切换到可接任务
        if (m_bSelectAccpet && acceptDict.Count <= 0)
        {
            // The only place in this file that forces the flag to false without a selection call.
            m_bSelectAccpet = false;
        }

        m_EmptyAccept.SetActive(acceptDict.Count == 0);
        m_EmptyUnAccept.SetActive(unAcceptDict.Count == 0);

        NGUITools.HideChildren(AcceptGrid, itemRoot01);
        NGUITools.HideChildren(UnAcceptGrid, itemRoot02);


        // May redirect the stored selection to another id from the same group (see
        // GetTingMingMissionId).
        m_nSelectMissionId = GetTingMingMissionId(acceptDict, unAcceptDict); //记录当前停留页签MissionId


        // 已接任务
        for (int i = 0; i < acceptDict.Count; i++)
        {
            GameObject item = NGUITools.GetChild(AcceptGrid.gameObject, itemRoot01, m_BranchItem);
            BranchItem cs = CheckAndAddComp<BranchItem>(item, true);

            cs.Init(this, acceptDict[i]);
            cs.transform.localScale = Vector3.one;

            // SetCurrentMission stores the chosen id in m_nSelectMissionId through
            // UpdateMissionInfo. In the fallback branch, the first item picked therefore makes
            // every later item in both loops compare against that id.
            if (m_nSelectMissionId != -1)
            {
                if (m_nSelectMissionId == acceptDict[i].MissionId)
                {
                    // SetCurrentMission unhighlights every grid child first, so the
                    // SetSelect(true) that follows leaves this item as the only highlighted one.
                    SetCurrentMission(acceptDict[i]);
                    cs.SetSelect(true);
                }
            }
            else
            {
                if (m_CurrentMissionUnit == null || (m_CurrentMissionUnit != null && m_CurrentMissionUnit.MissionId == acceptDict[i].MissionId))
                {
                    SetCurrentMission(acceptDict[i]);
                    cs.SetSelect(true);
                }
            }


        }

        // 可接任务
        for (int i = 0; i < unAcceptDict.Count; i++)
        {
            // Same selection rules as the accepted loop; an id already chosen there can still
            // match here, which moves the highlight.
            GameObject et = NGUITools.GetChild(UnAcceptGrid.gameObject, itemRoot02, m_BranchItem);
            BranchItem cs = CheckAndAddComp<BranchItem>(et, true);

            cs.Init(this, unAcceptDict[i]);
            cs.transform.localScale = Vector3.one;

            if (m_nSelectMissionId != -1)
            {
                if (m_nSelectMissionId == unAcceptDict[i].MissionId)
                {
                    SetCurrentMission(unAcceptDict[i]);
                    cs.SetSelect(true);
                }
            }
            else
            {
                if (m_CurrentMissionUnit == null || (m_CurrentMissionUnit != null && m_CurrentMissionUnit.MissionId == unAcceptDict[i].MissionId))
                {
                    SetCurrentMission(unAcceptDict[i]);
                    cs.SetSelect(true);
                }
            }
        }

        AcceptGrid.Reposition();
        UnAcceptGrid.Reposition();

        // Grids are repositioned after all items are filled, and ResetMission runs last on the
        // final selection.
        this.ResetMission();
    }

    public override void SetCurrentMission(MissionUnit vMissionUnit)
    {
        this.ClearSelect();
        base.SetCurrentMission(vMissionUnit);
        // Passing false only resets instead of rebuilding. Passing true would call UpdateInfo,
        // which calls SetCurrentMission again. The call also sets m_bSelectAccpet from whether the
        // unit's state is Accepted.
        this.UpdateMissionInfo(vMissionUnit.MissionId, vMissionUnit.State == EMission_State.Accepted, false);
    }

    /// <summary>
    /// 校准跳入打点任务id，如果接取状态则返回对应接取任务,已接取则返回对应已接任务
    /// </summary>
    /// <param name="vListAccept"></param>
    /// <param name="vListUnAccept"></param>
    /// <returns></returns>
    private int GetTingMingMissionId(List<MissionUnit> vListAccept, List<MissionUnit> vListUnAccept)
    {
        // With no explicit selection there is nothing to redirect.
        if (m_nSelectMissionId == -1) return m_nSelectMissionId;

        bool isTingMIng = false;
        int[] nTingIds = new int[] { 1632, 1633, 1634, 1635, 1636, 1637, 1638, 1639, 1640, 1641, 1642, 1643, 1644, 1645, 1646, 1647, 1648, 1649 };
        for (int i = 0; i < nTingIds.Length; i++)
        {
            if (m_nSelectMissionId == nTingIds[i])
                isTingMIng = true;
        }


        // When the selected id is in the array, the result is the earliest array entry found in
        // either list. For example, if the sixth entry is selected and only the second and fourth
        // are present, the second is returned. If no entry is present, the selection is kept.
        if (isTingMIng)
        {
            for (int i = 0; i < nTingIds.Length; i++)
            {
                for (int j = 0; j < vListAccept.Count; j++)
                {
                    if (nTingIds[i] == vListAccept[j].MissionId)
                        return nTingIds[i];
                }
                for (int j = 0; j < vListUnAccept.Count; j++)
                {
                    if (nTingIds[i] == vListUnAccept[j].MissionId)
                        return nTingIds[i];
                }
            }
        }

        return m_nSelectMissionId;
    }

    /// <summary>
    /// 任务列表刷新详情界面，显示任务id 详情，ture 已接任务，false：可接任务
    /// </summary>
    /// <param name="selectMissionId"></param>
    /// <param name="selectAccept"></param>
    public void UpdateMissionInfo(int selectMissionId, bool selectAccept, bool updateAtOnce = true)
    {
        // An id is stored when one is given, or when the acceptable side is active. For example,
        // (-1, true) while m_bSelectAccpet is true only clears the selection and leaves both flags
        // untouched.
        if (selectMissionId != -1 || !m_bSelectAccpet)
        {
            m_nSelectMissionId = selectMissionId;
            m_bSelectAccpet = selectAccept;

            m_bAutoSelect = false;
        }
        else
        {
            m_nSelectMissionId = -1;
        }

        if (updateAtOnce)
        {
            this.UpdateMissionInfo();
        }
        else
        {
            this.ResetMission();
        }
    }

    /// <summary>
    /// 清除选中状态
    /// </summary>
    private void ClearSelect()
    {
        // Clears the highlight on every child of both grids, including hidden ones, because the
        // loops walk childCount.
        Transform acceptedTrans = AcceptGrid.transform;
        for (int i = 0; i < acceptedTrans.childCount; i++)
        {
            Transform item = acceptedTrans.GetChild(i);
            if (item)
            {
                BranchItem bs = CheckAndAddComp<BranchItem>(item.gameObject, true);
                if (bs != null)
                {
                    bs.SetSelect(false);
                }
            }
        }

        Transform unaccepteTrans = UnAcceptGrid.transform;
        for (int i = 0; i < unaccepteTrans.childCount; i++)
        {
            Transform item = unaccepteTrans.GetChild(i);
            if (item)
            {
                BranchItem bs = CheckAndAddComp<BranchItem>(item.gameObject, true);
                if (bs != null)
                {
                    bs.SetSelect(false);
                }
            }
        }
    }

    /// <summary>
    /// 获取可接的任务
    /// </summary>
    /// <returns></returns>
    private List<MissionUnit> GetUnAcceptMissionDict()
    {
        List<MissionUnit> missionUnitDict = new List<MissionUnit>();
        // The id list comes from a pool and is recycled below. The ids are copied into new
        // MissionUnit objects first, so nothing here holds the pooled list afterwards.
        List<int> missionIdList = GameManager.gameManager.MissionManager.MissionCache.GetMissionCanAccept((int)EMissionType.Branch, MAX_MISSION_COUNT_IN_TYPE);
        for (int i = 0; i < missionIdList.Count; i++)
        {
            FB_MissionBase missionBase = FB_MissionBaseProvider.Instance.GetDataById(missionIdList[i]);
            // Ids without a config entry are skipped.
            if (missionBase != null)
            {
                if (missionIdList[i] < 40001 || missionIdList[i] > 40020) //此筛检分支名单中是否有40001到40020的任务id，有则不显示该任务
                {
                    missionUnitDict.Add(new MissionUnit(missionIdList[i]));
                }
            }
        }
        MyListPool<int>.Recycle(missionIdList);
        return missionUnitDict;
    }

    /// <summary>
    /// 按照接取状态，支线排序
    /// </summary>
    /// <param name="unitLeft"></param>
    /// <param name="unitRight"></param>
    /// <returns></returns>
    private int MissionSortCompare(MissionUnit unitLeft, MissionUnit unitRight)
    {
        // A null on either side counts as equal, so nulls keep no defined order.
        if (unitLeft == null || unitRight == null)
        {
            return 0;
        }
        if (unitRight.State != unitLeft.State)
        {
            // A higher state value sorts first. For example, right 2 and left 1 give +1, which
            // places left after right; equal states fall through to the branch sort order.
            return (int)(unitRight.State) - (int)(unitLeft.State);
        }
        return MissionManager.GetMissionBranchSort(unitLeft.MissionId, unitRight.MissionId);
    }

    private bool IsConatinsMission(List<MissionUnit> vList, MissionUnit vMissionUnit)
    {
        if (vMissionUnit == null)
            return false;

        // Matches by MissionId rather than by reference, because acceptable units are rebuilt on
        // each refresh.
        for (int i = 0; i < vList.Count; i++)
        {
            if (vList[i] != null && vList[i].MissionId == vMissionUnit.MissionId)
                return true;
        }

        return false;
    }

    /// <summary>
    /// 获取已接的任务
    /// </summary>
    /// <returns></returns>
    private List<MissionUnit> GetAcceptedMissionDict()
    {
        List<MissionUnit> missionUnitDict = new List<MissionUnit>();
        // The units added here are the same objects held in MissionDict, not new instances.
        Dictionary<int, MissionUnit>.ValueCollection missionsInDick = GameManager.gameManager.MissionManager.Missions.MissionDict.Values;
        foreach (MissionUnit missionUnit in missionsInDick)
        {
            if (missionUnit != null)
            {
                FB_MissionBase missionBase = FB_MissionBaseProvider.Instance.GetDataById(missionUnit.MissionId);
                if (missionBase != null)
                {
                    if (missionBase.MissionType == (int)EMissionType.Branch)
                    {
                        missionUnitDict.Add(missionUnit);
                    }
                    if (missionBase.MissionType == (int)EMissionType.Sectinon && missionBase.SubId == (int)EMission_Id.Section_Epilogue)
                    {
                        missionUnitDict.Add(missionUnit);
                    }
                }
            }
        }
        return missionUnitDict;
    }
}
