/*
 * One reward row in XinYuanReward's grid. It shows an item icon and amount, plus a check mark that
 * serves both as the selection mark and as a sign that a limited item has no claims left. InitItem
 * stores the owning panel and item data and must run before UpdateItemCount or a click, since both
 * read them. A click asks the panel through CanCheck whether this row may be selected, then shows
 * the item tips and reports the selection back to the panel.
 */
using System.Collections.Generic;
using Common;
using Shark;
using Shark.Table;
using UnityEngine;

public class XingYuXinYuanRewardItem : ComponentBase
{
    public UITexture m_ItemIcon;

    public UILabel m_Count;

    public GameObject m_CheckBoxSprite;

    public UIButton m_ItemBtn;
    private Games.Item.CItem mItemData;
    private XinYuanReward mROOT;

    public int m_itemId;

    private GameObject itemRoot01;

    public override void Awake()
    {
        base.Awake();
        if (itemRoot01 == null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(base.gameObject);
        }

        AttributeList component = GetAttrList();
        m_ItemIcon = component.m_lstGameObj[0].GetComponent<UITexture>();
        m_Count = component.m_lstGameObj[1].GetComponent<UILabel>();
        m_CheckBoxSprite = component.m_lstGameObj[2];
        m_ItemBtn = component.m_lstUIButton[0];
        m_ItemBtn.onClick.Add(new EventDelegate(ItemBtnOnClick));

    }
    public void SetMROOT(XinYuanReward m)
    {
        mROOT = m;
    }
    public void InitItem(XinYuanReward m, Games.Item.CItem item,FB_StarWishItem config)
    {
        mROOT = m;
        mItemData = item;
        this.m_itemId = item.ItemId;
        UpdateItemCount(config);
        NGUITools.GetChild(base.gameObject, itemRoot01, m_ItemIcon.gameObject);
        TableUtil.SetItemIconSprite(m_ItemIcon, mItemData.ItemId);
    }
    /// <summary>
    /// Shows the amount as X followed by the count. For limited items it reads show-type info 6930
    /// and, when found, uses its ParamInts: the first two are passed to the create-time and value
    /// lookups, and the third is multiplied by 3600 and added to the item's create time before
    /// comparing with LoginTime. The check mark is shown only when CountLimit minus the mission
    /// counter is exactly 0.
    /// </summary>
    public void UpdateItemCount(FB_StarWishItem config)
    {
        int itemCount = mItemData.ItemCount;
        m_Count.text = $"X{itemCount}";

        if (config.CountLimit != -1)
        {
            var itemShowType = new Games.Item.ItemShowTypeInfo();
            if (Utils.GetItemShowTypeInfo(6930, out itemShowType))
            {
                List<int> list = itemShowType.ParamInts;
                uint itemCreateTime = (uint)GameManager.gameManager.BackPackManager.GetItemCreateTime(list[0], mItemData.ItemId);
                int num = (int)GameManager.gameManager.PlayerDataPool.GetItemVaule(list[1], 6930);
                if (num < itemCount)
                {
                    m_Count.text = $"{num}/X{itemCount}";

                }
                else if(GameManager.gameManager.PlayerDataPool.LoginTime < (itemCreateTime + list[2] * 3600))
                {
                    m_Count.text = $"X{num}/X{itemCount}";
                }
            }
            m_CheckBoxSprite.SetActive(config.CountLimit - GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)config.MDId) == 0);
        }
        else
        {
            m_CheckBoxSprite.SetActive(false);
        }
    }

    /// <summary>
    /// When CanCheck returns false, the panel has just cleared another row's mark, and this click
    /// does nothing more.
    /// </summary>
    private void ItemBtnOnClick()
    {
        if (mROOT.CanCheck())
        {
            m_CheckBoxSprite.SetActive(true);
            string itemTipsLayout = TableUtil.GetItemTipsLayout(m_itemId);
            UIManager.ShowItemTipsInfo(m_itemId, m_ItemBtn.gameObject.transform, itemTipsLayout);
            mROOT.UpdateBtnState(mItemData.ItemId);
        }
    }

}
