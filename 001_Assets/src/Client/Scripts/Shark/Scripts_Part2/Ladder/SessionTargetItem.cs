/*
 * Fills one ladder reward row from an FB_Ladder record: a rank background and title, a ShenQi
 * showcase item, and a grid of reward cells. InitItem is the single entry point. It binds the
 * inspector widgets, stores the record in m_Data, and only then calls InitShenQiAward,
 * GetItemAward and GetMoneyAward, which all read m_Data. Each of the three takes a flag chosen
 * from the parity of LadderUtils.NextMonth(): true reads the S-prefixed fields of the record and
 * false reads the D-prefixed ones. Item rewards fill the grid children first, currency rewards
 * follow, and trailing children are hidden.
 */
using Games.Item; using Shark; using System.Collections.Generic; using System.Text; using UnityEngine;
using Shark;

public partial class SessionTargetItem : ComponentBase
{
    #region Inspector

    /// <summary>下框 </summary>
    UISprite m_RankBg;
    /// <summary>特殊排行标题</summary>
    UILabel m_SpecialRankTitle;
    /// <summary>特殊排行区间 </summary>
    UILabel m_SpecialRankNum;
    /// <summary>普通排行</summary>
    UILabel m_CommonRankTitle;
    /// <summary>神器的ICTRL</summary>
    UIItemCtrl m_ShenQiCtrl;
    /// <summary>物品GRID </summary>
    UIGrid m_ItemGrid;

    #endregion

    #region Data

    /// <summary>
    /// 数据管理
    /// </summary>
    Shark.FB_Ladder m_Data;
    //物品展示样式序号
    int m_bitNum;

    #endregion

    #region 初始化

    /// <summary>
    /// 初始化面板
    /// </summary>
    private void InitInspector()
    {
        // Computed on each bind and passed to every ChangeItem call below, so all cells in the row
        // use the LADDER_REWARD display style.
        m_bitNum = Utils.GetBitNumOfItemShowTypeList((int)ItemShowType.LADDER_REWARD);
        // Widgets are looked up by position in the attribute list, so the ItemInspectorEnum values
        // must match the order of objects configured on the prefab.
        List<GameObject> m_lstObj = GetAttrList().m_lstGameObj;
        m_RankBg = m_lstObj[(int)ItemInspectorEnum.Ic_rank].GetComponent<UISprite>();
        m_SpecialRankTitle = m_lstObj[(int)ItemInspectorEnum.Text_title1].GetComponent<UILabel>();
        m_SpecialRankNum = m_lstObj[(int)ItemInspectorEnum.Text_specialnum].GetComponent<UILabel>();
        m_CommonRankTitle = m_lstObj[(int)ItemInspectorEnum.Text_title2].GetComponent<UILabel>();
        // CheckAndAddComp is used instead of GetComponent so the ShenQi slot gets a UIItemCtrl
        // even if its object was built without one.
        m_ShenQiCtrl = CheckAndAddComp<UIItemCtrl>(m_lstObj[(int)ItemInspectorEnum.Obj_USpirit], true, null);
        m_ItemGrid = m_lstObj[(int)ItemInspectorEnum.Obj_ItemPanel].GetComponent<UIGrid>();

    }
    #endregion

    #region 私有成员

    /// <summary>
    /// 初始化面板
    /// </summary>
    /// <param name="vData">Datas.</param>
    public void InitItem(FB_Ladder vData, int nIndex)
    {
        // Binding runs on every InitItem call, so the widget fields are set before any branch
        // below touches them.
        InitInspector();
        m_Data = vData;
        // Rank slots A to E each show the special title with a fixed rank range text and take a
        // background sprite from a slot of m_BgIcons. Any other index falls through to the common
        // title, which shows the record's Name.
        if (nIndex == (int)Shark.LadderRank.LADDERRANK_A)
        {
            m_RankBg.spriteName = m_BgIcons[(int)Shark.LadderRank.LADDERRANK_A];
            m_SpecialRankTitle.gameObject.SetActive(true);
            m_SpecialRankTitle.text = StrDictionary.GetClientDictionaryString(1662288);
            m_SpecialRankNum.text = "1-10";
        }
        else if (nIndex == (int)Shark.LadderRank.LADDERRANK_B)
        {
            m_RankBg.spriteName = m_BgIcons[(int)Shark.LadderRank.LADDERRANK_B];
            m_SpecialRankTitle.gameObject.SetActive(true);
            m_SpecialRankTitle.text = StrDictionary.GetClientDictionaryString(1662288);
            m_SpecialRankNum.text = "11-50";
        }
        else if (nIndex == (int)Shark.LadderRank.LADDERRANK_C)
        {
            m_RankBg.spriteName = m_BgIcons[(int)Shark.LadderRank.LADDERRANK_E];
            m_SpecialRankTitle.gameObject.SetActive(true);
            m_SpecialRankTitle.text = StrDictionary.GetClientDictionaryString(71216);
            m_SpecialRankNum.text = "1-3";
        }
        else if (nIndex == (int)Shark.LadderRank.LADDERRANK_D)
        {
            m_RankBg.spriteName = m_BgIcons[(int)Shark.LadderRank.LADDERRANK_C];
            m_SpecialRankTitle.gameObject.SetActive(true);
            m_SpecialRankTitle.text = StrDictionary.GetClientDictionaryString(1662288);
            m_SpecialRankNum.text = "51-100";
        }
        else if (nIndex == (int)Shark.LadderRank.LADDERRANK_E)
        {
            m_RankBg.spriteName = m_BgIcons[(int)Shark.LadderRank.LADDERRANK_F];
            m_SpecialRankTitle.gameObject.SetActive(true);
            m_SpecialRankTitle.text = StrDictionary.GetClientDictionaryString(71216);
            m_SpecialRankNum.text = "4-20";
        }
        else
        {
            m_RankBg.spriteName = m_BgIcons[(int)Shark.LadderRank.LADDERRANK_D];
            m_CommonRankTitle.gameObject.SetActive(true);
            // m_Data was assigned just above, so Name comes from the record passed to this call.
            m_CommonRankTitle.text = m_Data.Name;
        }

        List<CItem> m_ItemList = null;
        List<CItem> m_CurrentList = null;
        //当前月份为偶数 双倍奖励
        if (LadderUtils.NextMonth() % 2 == 0)
        {
            // An even NextMonth() selects true for all three builders. For example, 6 reads
            // SIdShenQiShowId, the SIdItem lists and SBangYuan/SBangYin, while 7 reads the
            // D-prefixed fields instead.
            InitShenQiAward(true);
            m_ItemList = GetItemAward(true);
            m_CurrentList = GetMoneyAward(true);
        }
        else
        {
            InitShenQiAward(false);
            m_ItemList = GetItemAward(false);
            m_CurrentList = GetMoneyAward(false);
        }

        // m_Index ends equal to the number of item rewards and marks where currency cells start.
        // m_Total counts every filled cell and decides which trailing children get hidden.
        // Example: 3 items and 2 currencies fill children 0-2 and 3-4, and children from 5 up are
        // deactivated.
        int m_Index = 0; int m_Total = 0;
        //装备物品
        if (m_ItemList.Count > 0)
        {
            for (int i = 0; i < m_ItemList.Count; i++)
            {
                // GetChild does not create children, so the grid prefab must already hold at least
                // as many cells as items plus currencies together.
                var mUIItemCtrl = CheckAndAddComp<UIItemCtrl>(m_ItemGrid.transform.GetChild(i).gameObject, true, null) as UIItemCtrl;
                mUIItemCtrl.ChangeItem(m_ItemList[i], m_bitNum);
                mUIItemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
                m_Index++;
                m_Total++;

            }
        }
        //奖励的绑元，绑银活动的
        if (m_CurrentList.Count > 0)
        {
            for (int i = 0; i < m_CurrentList.Count; i++)
            {
                var mUIItemCtrl = CheckAndAddComp<UIItemCtrl>(m_ItemGrid.transform.GetChild(m_Index + i).gameObject, true, null) as UIItemCtrl;
                mUIItemCtrl.ChangeItem(m_CurrentList[i], m_bitNum);
                mUIItemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
                // Currency cells overwrite the count label with GetBigValueString of the amount,
                // whereas item cells keep whatever label ChangeItem set.
                mUIItemCtrl.SetCountLabel(Utils.GetBigValueString(m_CurrentList[i].ItemCount));
                m_Total++;

            }
        }
        // Walks backwards from the last child down to index m_Total, leaving the first m_Total
        // cells untouched. With no rewards at all, every child is hidden.
        for (int i = m_ItemGrid.transform.childCount - 1; i > m_Total - 1; i--)
        {
            m_ItemGrid.transform.GetChild(i).gameObject.SetActive(false);
        }
        // Reposition runs after hiding, so the grid lays out only the cells still active.
        m_ItemGrid.Reposition();
    }

    /// <summary>
    /// 物品的奖励
    /// </summary>
    /// <returns>The item award.</returns>
    /// <param name="bIsDouble">If set to <c>true</c> b is double.</param>
    List<CItem> GetItemAward(bool bIsDouble)
    {
        // A new list is built on each call. A record with no valid entries yields an empty list,
        // which InitItem treats as no item cells.
        List<CItem> m_tmpList = new List<CItem>();
        if (bIsDouble)
        {
            for (int i = 0; i < m_Data.SIdItemListLength; i++)
            {
                // Ids and counts are read at the same index from two parallel lists, and the id
                // list's length bounds the loop.
                int tmpItemId = m_Data.GetSIdItemList(i);
                int tmpItemCount = m_Data.GetSIdItemCountList(i);
                // A -1 in either the id or the count marks an unused slot, which is skipped rather
                // than shown as an empty cell.
                if (tmpItemId != -1 && tmpItemCount != -1)
                {
                    CItem item = new CItem();
                    item.ItemId = tmpItemId;
                    item.ItemCount = tmpItemCount;
                    m_tmpList.Add(item);
                }
            }
        }
        else
        {
            // Same filtering as the branch above, applied to the D-prefixed lists.
            for (int i = 0; i < m_Data.DIdItemListLength; i++)
            {
                int tmpItemId = m_Data.GetDIdItemList(i);
                int tmpItemCount = m_Data.GetDIdItemCountList(i);
                if (tmpItemId != -1 && tmpItemCount != -1)
                {
                    CItem item = new CItem();
                    item.ItemId = tmpItemId;
                    item.ItemCount = tmpItemCount;
                    m_tmpList.Add(item);
                }
            }
        }
        return m_tmpList;
    }

    /// <summary>
    /// 获得绑元绑银等奖励 (没有参加活动可以的)
    /// </summary>
    public List<CItem> GetMoneyAward(bool bIsDouble)
    {
        // At most two entries come back, in a fixed order: BangYuan first, then BangYin. Each is
        // added only when its amount is positive, so a zero or negative amount adds no cell.
        List<CItem> m_tmpList = new List<CItem>();

        //当前月份为偶数 双倍奖励
        if (bIsDouble)
        {
            if (m_Data.SBangYuan > 0)
            {
                //绑元
                CItem m_tmpBangYuan = new CItem();
                // The currency is carried as a CItem whose ItemId is the XinHuoHuoBan enum value,
                // so UIItemCtrl renders it like any item.
                m_tmpBangYuan.ItemId = (int)XinHuoHuoBan.HUOBAN_BANGYUAN;
                m_tmpBangYuan.ItemCount = m_Data.SBangYuan;
                m_tmpList.Add(m_tmpBangYuan);

            }
            if (m_Data.SBangYin > 0)
            {
                //绑银
                CItem m_tmpBangYin = new CItem();
                m_tmpBangYin.ItemId = (int)XinHuoHuoBan.HUOBAN_BANGYIN;
                m_tmpBangYin.ItemCount = m_Data.SBangYin;
                m_tmpList.Add(m_tmpBangYin);
            }
        }
        else
        {
            if (m_Data.DBangYuan > 0)
            {
                //绑元
                CItem m_tmpBangYuan = new CItem();
                m_tmpBangYuan.ItemId = (int)XinHuoHuoBan.HUOBAN_BANGYUAN;
                m_tmpBangYuan.ItemCount = m_Data.DBangYuan;
                m_tmpList.Add(m_tmpBangYuan);

            }
            if (m_Data.DBangYin > 0)
            {
                //绑银
                CItem m_tmpBangYin = new CItem();
                m_tmpBangYin.ItemId = (int)XinHuoHuoBan.HUOBAN_BANGYIN;
                m_tmpBangYin.ItemCount = m_Data.DBangYin;
                m_tmpList.Add(m_tmpBangYin);
            }
        }
        return m_tmpList;
    }

    /// <summary>
    /// 初始化神器
    /// </summary>
    /// <param name="bIsDouble">If set to <c>true</c> b is double.</param>
    public void InitShenQiAward(bool bIsDouble)
    {
        // Returns before touching the ShenQi slot if no record has been assigned yet; the slot
        // then keeps its previous content.
        if (m_Data == null)
        {
            return;
        }
        CItem m_ShenqiItem = new CItem();

        //当前月份为偶数 双倍奖励
        if (bIsDouble)
        {
            m_ShenqiItem.ItemId = m_Data.SIdShenQiShowId;
        }
        else
        {
            m_ShenqiItem.ItemId = m_Data.DidShenQiShowId;
        }

        // Level and the quality derived from it come from the same field in both modes; only the
        // shown id depends on the flag.
        m_ShenqiItem.ShenQiLvl = (int)m_Data.ShenQiLevel;
        m_ShenQiCtrl.ChangeItem(m_ShenqiItem, m_bitNum);
        int m_ShenQiQuality = Singleton<TipsManager>.Instance.GetShenQiQuality(m_Data.ShenQiLevel);
        m_ShenQiCtrl.SetShenQiItemQuality(m_ShenQiQuality);

        //SetCountLabel
        StringBuilder sbd = MyStrBuilder.Get();
        // Builds the label; for example, ShenQiLevel 12 gives Lv.12. The builder comes from
        // MyStrBuilder's pool and goes back through Recycle only after ToString has produced the
        // string.
        sbd.Append("Lv.");
        sbd.Append(m_Data.ShenQiLevel);
        string Level = sbd.ToString();
        MyStrBuilder.Recycle(sbd);
        m_ShenQiCtrl.SetCountLabel(Level);
        m_ShenQiCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
    }

    //排行背景Icon
    string[] m_BgIcons = new string[]
        {
        "bg_02","bg_04","bg_05","bg_03","bg_18","bg_17"
        };

    #endregion
}
