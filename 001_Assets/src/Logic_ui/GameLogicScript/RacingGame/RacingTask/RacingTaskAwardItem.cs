/*
 * Renders one ticket-bonus row: a description, a grid of reward items, and one of three states
 * (claimed, claimable or locked). InitInfo compares the manager's DayGetMenPiao count with the
 * row's Limit. It also stores the row ID so that GetBtnClick can send a TICKET-type
 * CG_XingYuReward_Ask for that row. Reward slots reuse the grid's existing children, and
 * m_AwardItem is cloned only when more slots are needed.
 */
using System;
using UnityEngine;

using Shark;

public class RacingTaskAwardItem : ComponentBase
{
    UIGrid m_AwardList;
    GameObject m_AwardItem;
    UIScrollView m_AwardListPanel;
    GameObject m_GotSprite;
    GameObject m_GrayBtn;
    UILabel m_DescLabel;
    GameObject m_GetBtn;

    int missionId;
    int m_BitNum;
    public override void Awake()
    {
        InitInspector();
    }
    public override void OnEnable()
    {

    }

    public override void OnDisable()
    {

    }
    void InitInspector()
    {
        AttributeList attrinfo = GetAttrList();

        m_AwardList = attrinfo.m_lstGameObj[0].GetComponent<UIGrid>();
        m_AwardItem = attrinfo.m_lstGameObj[1];
        m_AwardListPanel = attrinfo.m_lstGameObj[2].GetComponent<UIScrollView>();
        m_GotSprite = attrinfo.m_lstGameObj[3];
        m_GrayBtn = attrinfo.m_lstGameObj[4];
        m_DescLabel = attrinfo.m_lstLabel[0];
        attrinfo.m_lstUIButton[0].onClick.Add(new EventDelegate(GetBtnClick));
        m_GetBtn = attrinfo.m_lstUIButton[0].gameObject;
        // The bit number for show-type list 18002 is computed once here and passed to every
        // ChangeItem call.
        m_BitNum = Utils.GetBitNumOfItemShowTypeList(18002);
    }

    public void InitInfo(FB_XingYuTicketBonus _XingYuTicketBonus)
    {
        // A null entry leaves the previous contents and missionId unchanged.
        if(_XingYuTicketBonus == null)
        {
            return;
        }
        missionId = _XingYuTicketBonus.ID;

        int menPiao = GameManager.gameManager.XingYuRacingManager.DayGetMenPiao();
        m_DescLabel.text = string.Format(_XingYuTicketBonus.MissionDesc, menPiao);

        int index = 0;
        // Reward ids of zero or below are skipped, and index counts only shown rewards. For
        // example, ids [a, 0, b] fill slots 0 and 1.
        for (int i = 0; i < _XingYuTicketBonus.RewardListLength; i++)
        {
            if (_XingYuTicketBonus.GetRewardList(i) <= 0)
            {
                continue;
            }

            GameObject awardItem;
            if (index >= m_AwardList.transform.childCount)
            {
                awardItem = UnityEngine.Object.Instantiate(m_AwardItem, m_AwardList.transform);
            }
            else
            {
                awardItem = m_AwardList.transform.GetChild(index).gameObject as GameObject;
            }

            awardItem.SetActive(true);
            UIItemCtrl awardItemCtrl = CheckAndAddComp<UIItemCtrl>(awardItem);
            Games.Item.CItem item = awardItemCtrl.Item;
            // The slot's existing CItem is reused when it has one. CleanUp clears its old state
            // before the new id and count are set.
            if (item == null)
            {
                item = new Games.Item.CItem();
            }
            item.CleanUp();
            item.ItemId = _XingYuTicketBonus.GetRewardList(i);
            item.ItemCount = _XingYuTicketBonus.GetNumList(i);
            awardItemCtrl.ChangeItem(item, m_BitNum);
            awardItemCtrl.SetBtnOnClickNoneBtn();
            index++;
        }

        // This hides slots left over from an earlier call that had more rewards.
        for (int i = index; i < m_AwardList.transform.childCount; i++)
        {
            GameObject awardItem = m_AwardList.transform.GetChild(i).gameObject as GameObject;
            awardItem.SetActive(false);
        }
        // The grid is repositioned after the activation changes so it lays out only visible slots,
        // and the scroll view returns to its start.
        m_AwardList.Reposition();
        m_AwardListPanel.ResetPosition();

        bool isGet = GameManager.gameManager.XingYuRacingManager.IsGetMenPiaoRewardById(_XingYuTicketBonus.ID);
        m_GotSprite.SetActive(isGet);
        if (isGet)
        {
            if (m_GetBtn.activeSelf)
            {
                m_GetBtn.SetActive(false);
            }
            if (m_GrayBtn.activeSelf)
            {
                m_GrayBtn.SetActive(false);
            }
        }
        else
        {
            // Exactly one of the two buttons ends up visible. For example, menPiao 80 against a
            // Limit of 100 shows only the gray button.
            m_GetBtn.SetActive(menPiao >= _XingYuTicketBonus.Limit);
            m_GrayBtn.SetActive(menPiao < _XingYuTicketBonus.Limit);
        }
    }

    void GetBtnClick()
    {
        CG_XingYuReward_Ask ask = new CG_XingYuReward_Ask();
        ask.RewardType = (int)RACING_AWARD_TYPE.TICKET;
        ask.Id = missionId;
        NetworkSystem.Instance.SendMessage(ask);
    }
}
