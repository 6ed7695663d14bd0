/*
 * Fills one reward row with three things: a background chosen by the row's top rank, the rank
 * text, and one item icon for each grid slot whose item id is above zero.
 */
using Games.Item;
using Shark;
using UnityEngine;

public class ZhanJiaCSRewardItem : ComponentBase
{
    private UISprite m_Bg;
    private UILabel m_Num;
    private UIGrid m_Grid;
    private int m_BitNum;
    
    public override void Awake()
    {
        // Computed once and passed to every ChangeItem call this row makes.
        m_BitNum = Utils.GetBitNumOfItemShowTypeList(13200);
        var attr = GetAttrList();
        m_Bg = attr.m_lstGameObj[0].GetComponent<UISprite>();
        m_Num = attr.m_lstGameObj[1].GetComponent<UILabel>();
        m_Grid = attr.m_lstGameObj[2].GetComponent<UIGrid>();
    }

    public void SetItem(FB_ShenWangZhanJiaCsReward nInfo)
    {
        if (nInfo == null)
        {
            return;
        }
        
        // The thresholds on RankMax are 1 or less, then 2, then 3 to 5, then anything above; for
        // example, RankMax 4 picks reward_2.
        if (nInfo.RankMax <= 1)
        {
            m_Bg.spriteName = "reward_0";
        }
        else if (nInfo.RankMax <= 2)
        {
            m_Bg.spriteName = "reward_1";
        }
        else if (nInfo.RankMax <= 5)
        {
            m_Bg.spriteName = "reward_2";
        }
        else
        {
            m_Bg.spriteName = "reward_common";
        }

        m_Num.text = nInfo.RankNum;
        // All slots are hidden first, so a row reused for a reward with fewer items shows no
        // leftover icons.
        for (var i = 0; i < m_Grid.transform.childCount; i++)
        {
            m_Grid.transform.GetChild(i).gameObject.SetActive(false);
        }

        // The grid's child count caps how many items show; item ids at indexes past it are never
        // read.
        for (var i = 0; i < m_Grid.transform.childCount; i++)
        {
            if (nInfo.GetItemIdList(i) > 0)
            {
                var t_item = m_Grid.transform.GetChild(i).gameObject;
                t_item.SetActive(true);
                var t_ctrl = this.CheckAndAddComp<UIItemCtrl>(t_item);
                var item = new CItem();
                item.ItemId = nInfo.GetItemIdList(i);
                item.ItemCount = nInfo.GetItemNumList(i);
                t_ctrl.ChangeItem(item, m_BitNum);
                t_ctrl.SetBtnOnClickNoneBtnAndNoneGetPath();
            }
        }
    }
}
