/*
 * One task row in the ticket task list. Init shows the task name, builds one reward cell for each
 * bonus ID that is not -1, and looks up the player's TicketBonus status to choose which of three
 * state objects to show. Clicking the not-completed button sends the player to another UI chosen
 * by ClassID and task ID, after checking a level or function-open gate. Clicking the available
 * button only sends a claim request; the panel later calls OnEvent_BlackCard_GetTaskRewards to
 * switch the row to received. InitInspector, run from Awake, must come before Init, because Init
 * uses the grid, label and itemRoot01 that it binds.
 */
using Shark;
using Games.Item;
using UnityEngine;


public class TicketTaskItem : ComponentBase
{
    /// <summary>
    /// Init shows exactly one of these three objects, for status 0, 1 and 2 in that order.
    /// </summary>
    GameObject m_NotCompletedBtn;
    GameObject m_AvailableBtn;
    GameObject m_Received;

    UIGrid m_Grid;
    GameObject ItemCtrlPrefab;

    UILabel m_TaskDesc;
    UIScrollView m_ScrollView;

    /// <summary>
    /// The table row given to Init; both click handlers read its ClassID and ID.
    /// </summary>
    FB_BlackCardTick m_Data;
    GameObject itemRoot01;
    TicketTaskPanel m_ParentPanel;

    /// <summary>
    /// Attribute slots are bound by position, so these indices must match the order of the prefab's
    /// attribute list. itemRoot01 is created only once and is passed to NGUITools together with the
    /// grid.
    /// </summary>
    private void InitInspector()
    {
        AttributeList Lists = GetAttrList();
        m_NotCompletedBtn = Lists.m_lstGameObj[0];
        ItemCtrlPrefab = Lists.m_lstGameObj[1];
        m_AvailableBtn = Lists.m_lstGameObj[2];
        m_Received = Lists.m_lstGameObj[3];
        m_Grid = Lists.m_lstGameObj[4].GetComponent<UIGrid>();
        m_ScrollView = Lists.m_lstGameObj[5].GetComponent<UIScrollView>();
        m_TaskDesc = Lists.m_lstLabel[0];
        UIEventListener.Get(m_NotCompletedBtn).onClick = OnClickNotCompleted;
        UIEventListener.Get(m_AvailableBtn).onClick = OnClickAvailable;
        if (itemRoot01 == null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(gameObject);
        }

    }

    public override void Awake()
    {
        InitInspector();
        OnEnable();
    }

    public void Init(TicketTaskPanel parent, FB_BlackCardTick data)
    {
        m_Data = data;
        m_TaskDesc.text = m_Data.Name;
        m_ParentPanel = parent;
        // Hides cells left over from an earlier Init, so that a reused row shows only the rewards
        // of its current data.
        NGUITools.HideChildren(m_Grid, itemRoot01);
        int itemCount = 0;

        // Entries of -1 are empty slots: they are skipped and not counted. For example, bonus IDs
        // [101, -1, 205] give two cells and itemCount 2.
        for (int i = 0; i < data.BonusIDListLength; i++)
        {
            if (data.GetBonusIDList(i) != -1)
            {
                GameObject itemGo = NGUITools.GetChild(m_Grid.gameObject, itemRoot01, ItemCtrlPrefab);
                UIItemCtrl Item = CheckAndAddComp<UIItemCtrl>(itemGo);
                itemCount++;

                CItem Citem = new CItem();
                Citem.ItemId = data.GetBonusIDList(i);
                Citem.ItemCount = data.GetBonusNumList(i);
                Item.ChangeItem(Citem, Utils.GetBitNumOfItemShowTypeList(17003));
                Item.SetBtnOnClickNoneBtnAndNoneGetPath();
                Item.SetItemQuality();
                // Dragging on a reward cell scrolls the parent panel's task list, not this row's
                // own reward strip.
                itemGo.GetComponent<UIDragScrollView>().scrollView = m_ParentPanel.ScrollView;
            }
        }
        m_Grid.Reposition();
        m_ScrollView.ResetPosition();
        // The reward strip can scroll only when there are more than four cells: 4 rewards leave it
        // disabled, 5 enable it.
        m_ScrollView.enabled = itemCount > 4;

        // Status stays 0 when no TicketBonus entry has this task's ID, so a task with no entry
        // shows the not-completed button. Only the first matching entry is used.
        int status = 0;
        SMDBlackCardData BlackCardData = GameManager.gameManager.PlayerDataPool.BlackCardData;
        for (int i = 0; i < BlackCardData.TicketBonus.Count; i++)
        {
            if (BlackCardData.TicketBonus[i].Id == data.ID)
            {
                status = BlackCardData.TicketBonus[i].Status;
                break;
            }
        }
        m_NotCompletedBtn.SetActive(status == 0);
        m_AvailableBtn.SetActive(status == 1);
        m_Received.SetActive(status == 2);

    }

    /// <summary>
    /// ClassID 1 and task 6002 do nothing. Every other branch checks its gate first (level below
    /// 100, or a FunctionOpen bit) and shows tip 3369 without opening anything when the gate fails.
    /// </summary>
    void OnClickNotCompleted(GameObject go)
    {
        if (m_Data.ClassID == 1 || m_Data.ID == 6002)
        {
            return;
        }

        if (m_Data.ClassID == 2)
        {
            if(GameManager.gameManager.PlayerDataPool.MainPlayerBaseAttr.Level < 100)
            {
                MessageTipManager.ShowTips(3369);
                return;
            }
            UIManager.AddCacheUIInfoToUI(1645, 202);
            UIManager.AddCacheUIInfoToUI(211, 3);
            UIManager.ShowUI(211);
        }
        else if (m_Data.ClassID == 3)
        {
            if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, 45))
            {
                MessageTipManager.ShowTips(3369);
                return;
            }
            UIManager.AddCacheUIInfoToUI(1645, 203);
            UIManager.AddCacheUIInfoToUI(142, 4);
            UIManager.ShowUI(142);
        }
        else if (m_Data.ClassID == 4)
        {
            if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, 45))
            {
                MessageTipManager.ShowTips(3369);
                return;
            }
            UIManager.AddCacheUIInfoToUI(1645, 204);
            UIManager.ShowUI(142);

        }
        else if (m_Data.ClassID == 5)
        {
            if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, 84))
            {
                MessageTipManager.ShowTips(3369);
                return;
            }
            UIManager.AddCacheUIInfoToUI(1645, 205);
            UIManager.ShowUI(231);
        }
        else if (m_Data.ClassID == 6)
        {
            // For ClassID 6 the cache entry is added before the per-ID gate, so it is recorded
            // even when the 6001 check returns early.
            UIManager.AddCacheUIInfoToUI(1645, 206);
            if (m_Data.ID == 6001)
            {
                if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, 35))
                {
                    MessageTipManager.ShowTips(3369);
                    return;
                }
                UIManager.ShowUI(98);
            }
            else if (m_Data.ID == 6002)
            {
                return;
            }
            else if (m_Data.ID == 6003)
            {
                UIManager.ShowUI(158);
            }
            else if (m_Data.ID == 6004)
            {
                UIManager.ShowUI(125);
            }
            else if (m_Data.ID == 6005)
            {
                UIManager.AddCacheUIInfoToUI(309, 8);
                // Event_SwitchPanel is fired from the show callback, and only for 6005 and 6006;
                // 6007 opens the same UI without firing it.
                UIManager.ShowUI(309, delegate (bool bSync, object[] vParam) {
                        CEventManager.Instance.FireEvent(EEventType.Event_SwitchPanel);
                    });
            }
            else if(m_Data.ID == 6006)
            {
                UIManager.AddCacheUIInfoToUI(309, 6);
                UIManager.ShowUI(309, delegate (bool bSync, object[] vParam) {
                    CEventManager.Instance.FireEvent(EEventType.Event_SwitchPanel);
                });
            }
            else if (m_Data.ID == 6007)
            {
                UIManager.AddCacheUIInfoToUI(309, 5);
                UIManager.ShowUI(309);
            }

        }

    }

    /// <summary>
    /// Action 2 with the task ID asks the server for the reward. The buttons do not change here;
    /// they change when the panel forwards the reward event to OnEvent_BlackCard_GetTaskRewards.
    /// </summary>
    void OnClickAvailable(GameObject go)
    {
        CG_BlackCard_Ask cs = new CG_BlackCard_Ask();
        cs.Action = 2;
        cs.Param = m_Data.ID;
        NetworkSystem.Instance.SendMessage(cs);
    }

    /// <summary>
    /// Switches directly from available to received without reading the status again; the
    /// not-completed button is left as it is.
    /// </summary>
    public void OnEvent_BlackCard_GetTaskRewards()
    {
        m_AvailableBtn.SetActive(false);
        m_Received.SetActive(true);
    }

}
