/*
 * Lists online-time gifts (Type 2) for the player's current world level tier, with incomplete
 * gifts first and completed ones after, and drives the countdowns on their rows. The grid is
 * rebuilt on enable, in OnShow after init, and on Event_SetOnLineDone. Each rebuild hides all
 * children, reuses or clones rows through GetOneItemObj, and ends in UpdateOnLineGiftList, which
 * marks done rows and starts countdowns on the others. Completion comes from the
 * OnLine_StepComplete mission flags, one per gift index within the tier. m_CountDownTag remembers
 * a counting row so OnDisable can stop its timer.
 */
using System.Collections.Generic;
using Shark;
using UnityEngine;

public class OnLineGiftPanel : ComponentBase
{
    public UIScrollView m_CommonScrollView;
    public UIGrid m_CommonGrid;
    public GameObject m_CommonGiftObj;
    private GameObject itemRoot01;
    /// <summary>
    /// Last row that reported IsCountDown after StartCountDown. OnDisable calls RemoveTime on it if
    /// it is set.
    /// </summary>
    OnLineGiftTag m_CountDownTag;

    /// <summary>
    /// Binds the row template, scroll view and grid by attribute list index. It calls OnEnable
    /// directly so listeners exist and the first build runs.
    /// </summary>
    public override void Awake()
    {
        AttributeList tmpAttrList = GetAttrList();
        m_CommonGiftObj = tmpAttrList.m_lstGameObj[0];
        m_CommonScrollView = tmpAttrList.m_lstGameObj[1].GetComponent<UIScrollView>();
        m_CommonGrid = tmpAttrList.m_lstGameObj[2].GetComponent<UIGrid>();
        if (itemRoot01 == null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(gameObject);
        }
        OnEnable();
    }

    /// <summary>
    /// Registers listeners, then rebuilds at once, so every enable shows the current flags.
    /// </summary>
    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_SetOnLineDone, SetOnLineDone);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateOnLineGiftList, UpdateOnLineGiftList);
        m_CommonGrid.Reposition();
        m_CommonScrollView.ResetPosition();
        UpdateCommonGiftList();
    }

    public override void OnDisable()
    {
        if (m_CountDownTag != null)
        {
            m_CountDownTag.RemoveTime();
        }
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_SetOnLineDone, SetOnLineDone);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateOnLineGiftList, UpdateOnLineGiftList);
    }

    /// <summary>
    /// Repeats the OnEnable refresh without registering listeners, and does nothing until IsInited
    /// is true.
    /// </summary>
    public void OnShow()
    {
        if (IsInited)
        {
            m_CommonGrid.Reposition();
            m_CommonScrollView.ResetPosition();
            UpdateCommonGiftList();
        }
    }

    /// <summary>
    /// LastNeedTime is the sum of Param over all earlier gifts in the tier, whatever their
    /// completion state. Params [5, 10, 20] give 0, 5 and 15 for gifts 0, 1 and 2. It restarts at 0
    /// for the second pass, so a gift gets the same value in either pass.
    /// </summary>
    void UpdateCommonGiftList()
    {
        HideGridItem();
        var idx = 0;
        List<FB_OperationActivityGift> tmpGiftList = GetCommonGiftList(2);
        if (tmpGiftList.Count > 0)
        {
            int LastNeedTime = 0;
            for (int i = 0; i < tmpGiftList.Count; ++i)
            {
                if (i != 0)
                {
                    LastNeedTime += tmpGiftList[i - 1].Param;
                }
                int tmpBitFalg = GameManager.gameManager.MissionManager.Missions
                    .GetMissionDataById(EMissionDataId.OnLine_StepComplete);
                if (!BitOperator.GetBitFlag(tmpBitFalg, i))
                {
                    // idx runs across both passes, so each placed gift takes the next grid child.
                    var tmpItem = GetOneItemObj(idx);
                    idx++;
                    tmpItem.gameObject.SetActive(true);
                    CheckAndAddComp<OnLineGiftTag>(tmpItem).InitItem(tmpGiftList[i], i, LastNeedTime, m_CommonScrollView);
                }
            }
            LastNeedTime = 0;
            for (int i = 0; i < tmpGiftList.Count; ++i)
            {
                if (i != 0)
                {
                    LastNeedTime += tmpGiftList[i - 1].Param;
                }

                int tmpBitFalg = GameManager.gameManager.MissionManager.Missions
                    .GetMissionDataById(EMissionDataId.OnLine_StepComplete);
                if (BitOperator.GetBitFlag(tmpBitFalg, i))
                {
                    var tmpItem = GetOneItemObj(idx);
                    idx++;
                    tmpItem.gameObject.SetActive(true);
                    CheckAndAddComp<OnLineGiftTag>(tmpItem).InitItem(tmpGiftList[i], i, LastNeedTime, m_CommonScrollView);
                }
            }
        }
        m_CommonGrid.Reposition();
        m_CommonScrollView.ResetPosition();
        UpdateOnLineGiftList();
    }

    /// <summary>
    /// Hides every child so rows left over from a longer list stay hidden. GetOneItemObj
    /// reactivates only the rows it hands out.
    /// </summary>
    void HideGridItem()
    {
        Transform gridTransform = m_CommonGrid.transform;
        for (int i = 0; i < gridTransform.childCount; i++)
        {
            gridTransform.GetChild(i).gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Returns the child at index, activated, or clones m_CommonGiftObj under the grid when index
    /// is past the last child. Callers request indices in order from 0, so each clone lands at the
    /// requested position.
    /// </summary>
    GameObject GetOneItemObj(int index)
    {
        Transform gridTransform = m_CommonGrid.transform;
        if (index + 1 > gridTransform.childCount)
        {
            return NGUITools.AddChild(m_CommonGrid.gameObject, m_CommonGiftObj);
        }
        GameObject _tmpItem = gridTransform.GetChild(index).gameObject;
        _tmpItem.SetActive(true);

        return _tmpItem;
    }
    /// <summary>
    /// Keeps gifts of the given Type whose GiftLevel equals the tier from GetOnLineWorldLevel, in
    /// table order. Callers use the position in this filtered list as the flag index.
    /// </summary>
    List<FB_OperationActivityGift> GetCommonGiftList(int nGiftType)
    {
        List<FB_OperationActivityGift> tmpList = new List<FB_OperationActivityGift>();

        List<FB_OperationActivityGift> tmpGiftList = FB_OperationActivityGiftProvider.Instance.ListData;
        int OnLineLevel = GetOnLineWorldLevel();
        for (int i = 0; i < tmpGiftList.Count; ++i)
        {
            FB_OperationActivityGift tmpGift = tmpGiftList[i];
            if (nGiftType == tmpGift.Type && OnLineLevel == tmpGift.GiftLevel)
            {
                tmpList.Add(tmpGift);
            }
        }

        return tmpList;
    }

    /// <summary>
    /// Takes the MaxOnlineTime mission value modulo 10000 as the world level, so a stored 30120
    /// gives 120. It then returns the GiftLevel of the first Type 2 entry, in GetData's enumeration
    /// order, whose GiftLevel is at least that level. Once a level is chosen, OnLineLevel is at
    /// least WorldLevel, so later entries fail the second test. Entries at 100, 150 and 200 in that
    /// order give 150 for level 120. If no entry qualifies, the tier falls back to 300.
    /// </summary>
    int GetOnLineWorldLevel()
    {
        int OnLineLevel = -1;
        int WorldLevel = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.MaxOnlineTime) % 10000;
        foreach (var data in FB_OperationActivityGiftProvider.Instance.GetData())
        {
            if (data.Value.Type == 2)
            {
                if (WorldLevel <= data.Value.GiftLevel && WorldLevel > OnLineLevel)
                {
                    OnLineLevel = data.Value.GiftLevel;
                }
            }
        }

        if (OnLineLevel < 0)
        {
            OnLineLevel = 300;
        }

        return OnLineLevel;
    }

    /// <summary>
    /// Same rebuild as UpdateCommonGiftList followed by the two red point events, so any layout
    /// change must be made in both methods.
    /// </summary>
    private void SetOnLineDone()
    {
        HideGridItem();

        var idx = 0;
        List<FB_OperationActivityGift> tmpGiftList = GetCommonGiftList(2);
        if (tmpGiftList.Count > 0)
        {
            int LastNeedTime = 0;
            for (int i = 0; i < tmpGiftList.Count; ++i)
            {
                if (i != 0)
                {
                    LastNeedTime += tmpGiftList[i - 1].Param;
                }
                int tmpBitFalg = GameManager.gameManager.MissionManager.Missions
                    .GetMissionDataById(EMissionDataId.OnLine_StepComplete);
                if (!BitOperator.GetBitFlag(tmpBitFalg, i))
                {
                    var tmpItem = GetOneItemObj(idx);
                    idx++;
                    tmpItem.gameObject.SetActive(true);
                    CheckAndAddComp<OnLineGiftTag>(tmpItem).InitItem(tmpGiftList[i], i, LastNeedTime, m_CommonScrollView);
                }
            }
            LastNeedTime = 0;
            for (int i = 0; i < tmpGiftList.Count; ++i)
            {
                if (i != 0)
                {
                    LastNeedTime += tmpGiftList[i - 1].Param;
                }

                int tmpBitFalg = GameManager.gameManager.MissionManager.Missions
                    .GetMissionDataById(EMissionDataId.OnLine_StepComplete);
                if (BitOperator.GetBitFlag(tmpBitFalg, i))
                {
                    var tmpItem = GetOneItemObj(idx);
                    idx++;
                    tmpItem.gameObject.SetActive(true);
                    CheckAndAddComp<OnLineGiftTag>(tmpItem).InitItem(tmpGiftList[i], i, LastNeedTime, m_CommonScrollView);
                }
            }
        }
        m_CommonGrid.Reposition();
        m_CommonScrollView.ResetPosition();
        UpdateOnLineGiftList();
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateOperationActivityRedPoint);
        CEventManager.Instance.FireEvent(EEventType.Event_CheckAllRedPoint);
    }

    /// <summary>
    /// Walks every grid child that has an OnLineGiftTag, hidden ones included, and checks the tag's
    /// Index against the flags. Completed rows get SetDone and the rest get StartCountDown. Any row
    /// that reports IsCountDown afterwards overwrites m_CountDownTag, so the last such row in grid
    /// order is kept.
    /// </summary>
    void UpdateOnLineGiftList()
    {
        int tmpBitFalg = GameManager.gameManager.MissionManager.Missions
            .GetMissionDataById(EMissionDataId.OnLine_StepComplete);
        //未领取才有倒计时
        bool IsCanCountDown = false;
        int num = 0;
        Transform gridTransform = m_CommonGrid.transform;
        for (int i = 0; i < gridTransform.childCount; i++)
        {
            GameObject childObject = gridTransform.GetChild(i).gameObject;
            OnLineGiftTag tag = ComponentFactory.Inst.GetComponent<OnLineGiftTag>(childObject);
            if (tag != null)
            {
                if (BitOperator.GetBitFlag(tmpBitFalg, tag.Index))
                {
                    tag.SetDone();
                }
                else
                {
                    if (IsCanCountDown == false)
                    {
                        GameObject childItem = gridTransform.GetChild(i).gameObject;
                        if ((ComponentFactory.Inst.GetComponent<OnLineGiftTag>(childItem)) == null)
                        {
                            continue;
                        }

                        tag.StartCountDown();
                        if (tag.IsCountDown())
                        {
                            m_CountDownTag = tag;
                        }
                    }
                }

                num += tag.m_Data.Param;
            }
        }

        // These events fire on every pass, including the pass at the end of each rebuild.
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateOperationActivityRedPoint);
        CEventManager.Instance.FireEvent(EEventType.Event_CheckAllRedPoint);
    }
}
