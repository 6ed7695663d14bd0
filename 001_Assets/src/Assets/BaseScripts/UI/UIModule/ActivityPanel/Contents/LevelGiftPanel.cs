/*
 * Lists the operation activity gifts of Type 1, with gifts not yet flagged complete first and
 * completed gifts after. Each enable, and each level-up completion event, sends
 * CG_OpenLevelGiftPanel_Ask. A list of level limits delivered through Event_OpenLevelGiftPanel
 * then drives UpdateLevelPanel to rebuild the grid. Completion is read from the Level_StepComplete
 * mission data through BitOperator.GetBitFlag, one flag per gift index. Every rebuild ends by
 * firing the red point events so other indicators refresh.
 */
using System.Collections.Generic;
using Shark;
using UnityEngine;

public class LevelGiftPanel : ComponentBase
{
    public UIScrollView m_ScrollView;
    public UIGrid m_Grid;
    public GameObject m_LevelTag;
    private GameObject itemRoot01;
    public int nStage = 1;

    /// <summary>
    /// Binds the row template, scroll view and grid by attribute list index, and creates itemRoot01
    /// only once. itemRoot01 is then passed to NGUITools.HideChildren and GetChild on every
    /// rebuild. OnEnable is called directly so listeners are registered and the first request goes
    /// out.
    /// </summary>
    public override void Awake()
    {
        AttributeList tmpAttrList = GetAttrList();
        m_LevelTag = tmpAttrList.m_lstGameObj[0];
        m_ScrollView = tmpAttrList.m_lstGameObj[1].GetComponent<UIScrollView>();
        m_Grid = tmpAttrList.m_lstGameObj[2].GetComponent<UIGrid>();
        nStage = 1;
        if (itemRoot01 == null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(gameObject);
        }
        OnEnable();
    }

    /// <summary>
    /// The grid is reset here, but its real content arrives later through UpdateLevelPanel after
    /// the request below.
    /// </summary>
    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_SetLevelUpDone, SetLevelUpDone);
        CEventManager.Instance.RegisterEvent<List<int>>(EEventType.Event_OpenLevelGiftPanel, UpdateLevelPanel);
        m_Grid.Reposition();
        m_ScrollView.ResetPosition();

        GetLevelLimit();
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_SetLevelUpDone, SetLevelUpDone);
        CEventManager.Instance.UnRegisterEvent<List<int>>(EEventType.Event_OpenLevelGiftPanel, UpdateLevelPanel);
    }

    void GetLevelLimit()
    {
        CG_OpenLevelGiftPanel_Ask packet = new CG_OpenLevelGiftPanel_Ask();
        NetworkSystem.Instance.SendMessage(packet);
    }

    /// <summary>
    /// LevelLimit is indexed by a gift's position in the Type 1 list, so it needs at least as many
    /// entries as there are Type 1 gifts. Rows are fetched, hidden and initialised in two passes:
    /// incomplete gifts, then completed ones.
    /// </summary>
    void UpdateLevelPanel(List<int> LevelLimit)
    {
        NGUITools.HideChildren(m_Grid, itemRoot01);

        List<FB_OperationActivityGift> tmpGiftList = GetCommonGiftList(1);
        if (tmpGiftList.Count > 0)
        {
            for (int i = 0; i < tmpGiftList.Count; ++i)
            {
                // Gift i counts as complete when GetBitFlag reports flag i set. If gifts 0 and 2
                // are flagged and gift 1 is not, the grid order becomes 1, 0, 2.
                int tmpBitFalg = GameManager.gameManager.MissionManager.Missions
                    .GetMissionDataById(EMissionDataId.Level_StepComplete);
                if (!BitOperator.GetBitFlag(tmpBitFalg, i))
                {
                    GameObject levelItem = NGUITools.GetChild(m_Grid.gameObject, itemRoot01, m_LevelTag);
                    levelItem.SetActive(false);

                    CheckAndAddComp<OperationLevelTag>(levelItem).Init(tmpGiftList[i], i, LevelLimit[i], m_ScrollView);
                }
            }

            for (int i = 0; i < tmpGiftList.Count; ++i)
            {
                int tmpBitFalg = GameManager.gameManager.MissionManager.Missions
                    .GetMissionDataById(EMissionDataId.Level_StepComplete);
                if (BitOperator.GetBitFlag(tmpBitFalg, i))
                {
                    GameObject levelItem = NGUITools.GetChild(m_Grid.gameObject, itemRoot01, m_LevelTag);
                    levelItem.SetActive(false);

                    OperationLevelTag operationLevelTag =
                        CheckAndAddComp<OperationLevelTag>(levelItem);
                    operationLevelTag.Init(tmpGiftList[i], i, LevelLimit[i],
                        m_ScrollView);
                }
            }
        }

        // Rows are shown again only after Reposition. Children beyond the gift count stay hidden
        // from the HideChildren call at the start.
        m_Grid.Reposition();
        m_ScrollView.ResetPosition();
        Transform gridTransform = m_Grid.transform;
        for (int i = 0; i < gridTransform.childCount; i++)
        {
            if (i >= tmpGiftList.Count)
                break;
            gridTransform.GetChild(i).gameObject.SetActive(true);
        }
        // Red point events fire after every rebuild, and the level gift red point check runs last.
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateOperationActivityRedPoint);
        CEventManager.Instance.FireEvent(EEventType.Event_CheckAllRedPoint);
        GameManager.gameManager.UpAndRedPointManager.CheckLevelGift();
    }

    /// <summary>
    /// Finds the first row whose m_CanOpen marker is active and clamps its index to childCount - 5.
    /// For example, 12 rows with the open row at 10 give index 7. The view moves only if a row was
    /// found and the rows from that index on span at least the panel height. It then shifts the
    /// transform up and the clip offset down by the same amount, which keeps the content aligned.
    /// </summary>
    void MoveScrollView()
    {
        UIPanel panel = m_ScrollView.GetComponent<UIPanel>();
        Transform gridTransform = m_Grid.transform;
        int childCount = gridTransform.childCount;
        int OnCanOpenIndex = -1;
        for (int i = 0; i < childCount; i++)
        {
            GameObject childObject = gridTransform.GetChild(i).gameObject;
            OperationLevelTag tag = ComponentFactory.Inst.GetComponent<OperationLevelTag>(childObject);
            if (tag != null)
            {
                if (tag.m_CanOpen.activeSelf)
                {
                    OnCanOpenIndex = i;
                    if (OnCanOpenIndex > (childCount - 5))
                    {
                        OnCanOpenIndex = childCount - 5;
                    }

                    break;
                }
            }
        }

        float rowsBelowOpen = childCount - OnCanOpenIndex;
        if (rowsBelowOpen * m_Grid.cellHeight >= panel.height && OnCanOpenIndex != -1)
        {
            m_ScrollView.transform.localPosition = new Vector3(0f, OnCanOpenIndex * m_Grid.cellHeight);
            panel.clipOffset = new Vector2(0f, -OnCanOpenIndex * m_Grid.cellHeight);
        }
    }

    /// <summary>
    /// Filters by Type while keeping table order, which is the index order the completion flags and
    /// LevelLimit depend on.
    /// </summary>
    List<FB_OperationActivityGift> GetCommonGiftList(int nGiftType)
    {
        List<FB_OperationActivityGift> tmpList = new List<FB_OperationActivityGift>();

        List<FB_OperationActivityGift> tmpGiftList = FB_OperationActivityGiftProvider.Instance.ListData;
        for (int i = 0; i < tmpGiftList.Count; ++i)
        {
            FB_OperationActivityGift tmpGift = tmpGiftList[i];
            if (nGiftType == tmpGift.Type)
            {
                tmpList.Add(tmpGift);
            }
        }

        return tmpList;
    }

    /// <summary>
    /// A level-up completion only re-requests the level limits, and the rebuild follows when the
    /// list event arrives.
    /// </summary>
    private void SetLevelUpDone()
    {
        GetLevelLimit();
    }
}
