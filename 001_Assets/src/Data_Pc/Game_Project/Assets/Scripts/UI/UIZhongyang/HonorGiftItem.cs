/*
 * One row of the ladder honor reward list. InitItem binds a FB_LadderHonor entry, lays its item
 * and currency rewards into the grid's existing slots, and shows exactly one of three buttons (not
 * reached, claimed, claimable) based on the player's honor and claimed-bit flags. The claim button
 * sends a ladder request. UpdateItem redraws from the stored entry, and the list owner calls
 * InitItem again whenever it reuses the row.
 */
using Games.Item;
using Games.LegendFriend;
using Shark;
using System.Collections.Generic;
using UnityEngine;
using System.Runtime.CompilerServices;

public class HonorGiftItem : ComponentBase
{
    private GameObject m_DoneBtn;
    private GameObject m_GetBtn;
    private GameObject m_NoOpenBtn;
    private UILabel m_HonorPoint;
    private UIGrid m_ItemGrid;
    /// <summary>
    /// Passed to every UIItemCtrl.ChangeItem call for this row.
    /// </summary>
    private int m_bitNum;
    private FB_LadderHonor m_Data;
    private SMDLadderData LadderData
    {
        get
        {
            return GameManager.gameManager.PlayerDataPool.LadderData;
        }
    }

    /// <summary>
    /// Runs on every InitItem. The click handler is assigned with =, so repeated calls replace it
    /// instead of stacking.
    /// </summary>
    void InitInspector()
    {
        m_bitNum = Utils.GetBitNumOfItemShowTypeList(10011);
        var lsitgo = GetAttrList().m_lstGameObj;
        m_DoneBtn = lsitgo[0];
        m_GetBtn = lsitgo[1];
        m_NoOpenBtn = lsitgo[2];
        m_HonorPoint = lsitgo[3].GetComponent<UILabel>();
        m_ItemGrid = lsitgo[4].GetComponent<UIGrid>();
        UIEventListener.Get(m_GetBtn).onClick = GetBtnOnClick;
    }
    public void InitItem(FB_LadderHonor vData)
    {
        InitInspector();
        m_Data = vData;
        m_HonorPoint.text = StrDictionary.GetClientDictionaryString(1662276) + m_Data.HonorNeed + StrDictionary.GetClientDictionaryString(1662277);
        List<CItem> honorItemAward = GetHonorItemAward();
        List<CItem> honorMoneyAward = GetHonorMoneyAward();
        int i = 0;
        int awardCount = 0;
        if (honorItemAward.Count > 0)
        {
            for (int j = 0; j < honorItemAward.Count; j++)
            {
                // Rewards go into existing grid children by index, so the grid must already hold
                // at least as many children as there are rewards.
                UIItemCtrl uIItemCtrl = CheckAndAddComp<UIItemCtrl>(m_ItemGrid.transform.GetChild(j).gameObject);
                uIItemCtrl.ChangeItem(honorItemAward[j], m_bitNum);
                uIItemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
                i++;
                awardCount++;
            }
        }
        if (honorMoneyAward.Count > 0)
        {
            for (int k = 0; k < honorMoneyAward.Count; k++)
            {
                // Currency slots start right after the item slots: with 2 items, currencies land
                // in children 2 and 3.
                UIItemCtrl uIItemCtrl2 = CheckAndAddComp<UIItemCtrl>(m_ItemGrid.transform.GetChild(i + k).gameObject);
                uIItemCtrl2.ChangeItem(honorMoneyAward[k], m_bitNum);
                uIItemCtrl2.SetBtnOnClickNoneBtnAndNoneGetPath();
                uIItemCtrl2.SetCountLabel(Utils.GetBigValueString(honorMoneyAward[k].ItemCount));
                awardCount++;
            }
        }
        // Keeps the first awardCount children visible and hides the rest. With 3 rewards and 5
        // children, children 0–2 show and 3–4 are hidden.
        for (int childIndex = m_ItemGrid.transform.childCount - 1; childIndex >= 0; childIndex--)
        {
            if (childIndex > awardCount - 1)
            {
                m_ItemGrid.transform.GetChild(childIndex).gameObject.SetActive(false);
            }
            else
            {
                m_ItemGrid.transform.GetChild(childIndex).gameObject.SetActive(true);
            }
        }
        m_ItemGrid.Reposition();
        m_DoneBtn.SetActive(false);
        m_GetBtn.SetActive(false);
        m_NoOpenBtn.SetActive(false);
        // Uses the same three-way rule as HonorGiftUILogic.CheckLadderHonorState, so the button
        // matches the group the row was placed in.
        int honor = LadderData.Honor;
        if (m_Data.HonorNeed > honor)
        {
            m_NoOpenBtn.SetActive(true);
        }
        else if (BitOperator.GetBitFlag(LadderData.HonorBonusFlag, m_Data.ID))
        {
            m_DoneBtn.SetActive(true);
        }
        else
        {
            m_GetBtn.SetActive(true);
        }
    }

    public void UpdateItem()
    {
        // Does nothing until InitItem has stored an entry.
        if (m_Data != null)
        {
            InitItem(m_Data);
        }
    }

    private List<CItem> GetHonorItemAward()
    {
        List<CItem> awardList = new List<CItem>();
        for (int i = 0; i < m_Data.IdItemListLength; i++)
        {
            int iD = m_Data.GetIdItemList(i);
            int countItemList = m_Data.GetCountItemList(i);
            // Pairs where the id or the count is -1 are skipped.
            if (countItemList != -1 && iD != -1)
            {
                CItem cItem = new CItem();
                cItem.ItemId = iD;
                cItem.ItemCount = countItemList;
                awardList.Add(cItem);
            }
        }
        return awardList;
    }

    private List<CItem> GetHonorMoneyAward()
    {
        List<CItem> awardList = new List<CItem>();
        // Each currency amount becomes an item with a fixed item id, and it is added only when the
        // amount is positive.
        if (m_Data.BangYuan > 0)
        {
            CItem cItem = new CItem();
            cItem.ItemId = 107000303;
            cItem.ItemCount = m_Data.BangYuan;
            awardList.Add(cItem);
        }
        if (m_Data.BangYin > 0)
        {
            CItem cItem2 = new CItem();
            cItem2.ItemId = 107000313;
            cItem2.ItemCount = m_Data.BangYin;
            awardList.Add(cItem2);
        }
        return awardList;
    }

    public void GetBtnOnClick(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
        // Sends nothing when Utils.IsInOtherWorld(true, 0) is true, or when the bit for this entry
        // is already set.
        if (!Utils.IsInOtherWorld(true, 0))
        {
            if (!BitOperator.GetBitFlag(LadderData.HonorBonusFlag, m_Data.ID))
            {
                CG_LadderData cG_LadderData = new CG_LadderData();
                // LadderType 3, with HonirIndex set to the entry ID, asks to claim this reward.
                cG_LadderData.LadderType = 3;
                cG_LadderData.HonirIndex = m_Data.ID;
                NetworkSystem.Instance.SendMessage(cG_LadderData);
            }
        }
    }
}
