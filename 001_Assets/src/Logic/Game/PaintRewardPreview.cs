/*
 * Builds a preview of the painting rewards for the current season. Awake prepares two holder
 * nodes, wires widgets and buttons in InitAttr, and then fills the panel once through Init. Init
 * keeps the reward rows whose ID range matches the season's parity. It merges those rows by item
 * id into the low grid and gathers the distinct pay item ids with their summed counts. The pay
 * items are sorted by quality and laid out two per row in the high grid. The total label comes
 * from pay row 9813. Both buttons close the window and fire Event_ResetPaintPanelFakeObj; Buy also
 * opens PaintBuyMessage.
 */
using UnityEngine;
using Games.Item;
using Shark;
using System.Collections.Generic;

[Window(UIResType.HotUpdate, 598, UILayer.HUD, "Data/ArtResources/AssetBundle/Prefabs/UI_new/Prefab_UI/UI_HuoDongJiangLiYuLan.prefab", 0f, 0f)]
internal class PaintRewardPreview : ComponentBase
{
    public UIModel m_Model;
    /// <summary>
    /// Looked up in Init; if FB_CharModel has no row for it, no model is shown.
    /// </summary>
    private const int m_ModelId = 73000;

    private GameObject itemRoot01;
    private GameObject itemRoot02;
    private UIScrollView m_scrollViewLow;
    private UIGrid m_gridLow;
    private UIScrollView m_scrollViewHigh;
    private UIGrid m_gridHigh;
    private GameObject m_itemPrefLow;
    private GameObject m_itemPrefHigh;
    private UILabel m_totalValue;
    private int m_BitNum;

    private SMDZhanJiaPainting ZhanJiaPaintingData
    {
        get { return GameManager.gameManager.PlayerDataPool.ZhanJiaData.ZhanJiaPaintingData; }
    }

    public override void Awake()
    {
        // Used for every ChangeItem call in both grids.
        m_BitNum = Utils.GetBitNumOfItemShowTypeList(7601);
        if (null == itemRoot01)
        {
            itemRoot01 = UIManager.CreateEmptyNode(gameObject);
        }

        if (null == itemRoot02)
        {
            itemRoot02 = UIManager.CreateEmptyNode(gameObject);
        }
        // InitAttr must run before Init, because Init uses the grids, prefabs and label it
        // assigns.
        InitAttr();
        OnEnable();
        Init();
    }

    private void InitAttr()
    {
        AttributeList attrList = GetAttrList();
        List<GameObject> lstGo = attrList.m_lstGameObj;
        // The AttributeList order is fixed: 0 model, 1 and 2 low scroll view and grid, 3 and 4
        // high scroll view and grid, 5 and 6 row prefabs, 7 total label.
        m_Model = this.CheckAndAddComp<UIModel>(lstGo[0]);
        m_scrollViewLow = lstGo[1].GetComponent<UIScrollView>();
        m_gridLow = lstGo[2].GetComponent<UIGrid>();
        m_scrollViewHigh = lstGo[3].GetComponent<UIScrollView>();
        m_gridHigh = lstGo[4].GetComponent<UIGrid>();
        m_itemPrefLow = lstGo[5];
        m_itemPrefHigh = lstGo[6];
        m_totalValue = lstGo[7].GetComponent<UILabel>();
        List<UIButton> lstBtns = attrList.m_lstUIButton;
        lstBtns[0].onClick.Add(new EventDelegate(this.OnClickClose));
        lstBtns[1].onClick.Add(new EventDelegate(this.OnClickBuy));
    }

    private void Init()
    {
        FB_CharModel modelRes = FB_CharModelProvider.Instance.GetDataById(m_ModelId);
        if (null != modelRes)
        {
            m_Model.ShowUIModel(modelRes.ResPath, modelRes.Id);
        }

        // Parallel lists: the same index gives an item id and its merged count. itemPayIds and
        // itemPayNums pair up the same way.
        List<int> itemIds = new List<int>();
        List<int> itemNums = new List<int>();

        List<int> itemPayIds = new List<int>();
        List<int> itemPayNums = new List<int>();

        List<FB_ShenWangZhanJiaPaintingReward> RewardData = new List<FB_ShenWangZhanJiaPaintingReward>();
        RewardData.Clear();
        List<FB_ShenWangZhanJiaPaintingReward> Temp = FB_ShenWangZhanJiaPaintingRewardProvider.Instance.ListData;
        //type1的赛季id为奇数，type2赛季id偶数
        int nType = GameManager.gameManager.PlayerDataPool.ZhanJiaData.CurrSeasonId % 2 == 1 ? 0 : 1000;
        for (int i = 0; i < Temp.Count; i++)
        {
            if(nType == 1000)
            {
                if(Temp[i].ID > 1000)
                {
                    RewardData.Add(Temp[i]);
                }
            }
            else if(nType == 0)
            {
                if (Temp[i].ID < 1000)
                {
                    RewardData.Add(Temp[i]);
                }
            }
        }
        
        for (int i = 0; i < RewardData.Count; i++)
        {
            // Merges rows with the same ItemId and keeps the order of first appearance. Two rows
            // giving one item 10 and 20 yield a single entry of 30.
            if (itemIds.Contains(RewardData[i].ItemId))
            {
                for (int m = 0; m < itemIds.Count; m++)
                {
                    if (itemIds[m] == RewardData[i].ItemId)
                    {
                        itemNums[m] += RewardData[i].ItemNum;
                        break;
                    }
                }
            }
            else
            {
                itemIds.Add(RewardData[i].ItemId);
                itemNums.Add(RewardData[i].ItemNum);
            }

            for (int j = 0; j < RewardData[i].PayItemIdListLength; j++)
            {
                // Skips -1 entries and adds each distinct pay id once with a count of 0. Counts
                // are summed in a second pass.
                if (RewardData[i].GetPayItemIdList(j) != -1 && !itemPayIds.Contains(RewardData[i].GetPayItemIdList(j)))
                {
                    itemPayIds.Add(RewardData[i].GetPayItemIdList(j));
                    itemPayNums.Add(0);
                }
            }
        }
        // Only itemPayIds is sorted, so the counts are filled after sorting to stay aligned with
        // their ids.
        itemPayIds.Sort(SortRewardItem);
        for (int i = 0; i < RewardData.Count; i++)
        {
            for (int j = 0; j < RewardData[i].PayItemIdListLength; j++)
            {
                // The Contains check is always true for non -1 ids here, since the first pass
                // added them all; the inner loop finds the sorted index.
                if (RewardData[i].GetPayItemIdList(j) != -1 && itemPayIds.Contains(RewardData[i].GetPayItemIdList(j)))
                {
                    for (int m = 0; m < itemPayIds.Count; m++)
                    {
                        if (itemPayIds[m] == RewardData[i].GetPayItemIdList(j))
                        {
                            // The count at position j pairs with the pay id at the same position
                            // j.
                            itemPayNums[m] += RewardData[i].GetPayItemNunList(j);
                            break;
                        }
                    }
                }
            }
        }

        if (null != m_gridLow)
        {
            // Hides the previous children before GetChild hands rows out again.
            NGUITools.HideChildren(m_gridLow, itemRoot01);
        }
        CItem item = null;
        FB_CommonItem itemCommon = null;

        for (int i = 0; i < itemIds.Count; i++)
        {
            GameObject item1 = NGUITools.GetChild(m_gridLow.gameObject, itemRoot01, m_itemPrefLow);
            var item1Ctrl = this.CheckAndAddComp<UIItemCtrl>(item1.transform.Find("ItemRoot/SquareItemBig").gameObject);
            item = new CItem();
            item.ItemId = itemIds[i];
            item.ItemCount = itemNums[i];
            item1Ctrl.ChangeItem(item, m_BitNum);
            item1Ctrl.SetBtnOnClickNoneBtnAndNoneGetPath();
            itemCommon = FB_CommonItemProvider.Instance.GetDataById(itemIds[i]);
            if(itemCommon != null)
            {
                // Names the row 10 minus the quality, so quality 4 gives "6" and quality 5 gives
                // "5".
                int index = 10 - itemCommon.Quality;
                item1.name = index.ToString();
            }
        } if (null != m_gridLow)
        {
            m_gridLow.Reposition();
            m_scrollViewLow.ResetPosition();
        }

        if (null != m_gridHigh)
        {
            NGUITools.HideChildren(m_gridHigh, itemRoot02);
        }
        // Each high row holds two pay items, so j steps by 2. With five pay ids, rows start at 0,
        // 2 and 4, and the last row has no second item.
        for (int j = 0; j < itemPayIds.Count; j += 2)
        {
            GameObject item2 = NGUITools.GetChild(m_gridHigh.gameObject, itemRoot02, m_itemPrefHigh);
            var Class1 = ItemTool.GetItemClass(itemPayIds[j]);
            var itemObj1 = item2.transform.Find("ItemRoot/SquareItemBig1").gameObject;
            var itemObj1Zj = item2.transform.Find("ItemRoot/ZhanJiaItem1").gameObject;
            // Each slot has a generic child and a ZhanJiaEquip child, and exactly one of them is
            // activated.
            if (Class1 == EItemClass.ZhanJiaEquip)
            {
                var zhanJiaItemCtrl1 = this.CheckAndAddComp<ZhanJiaItemCtrl>(itemObj1Zj);
                SMDShenWangEquip shenwangItem1 = new SMDShenWangEquip();
                var zhanJiaEquip1 = FB_ShenWangZhanJiaEquipProvider.Instance.GetDataById(itemPayIds[j]);
                if (zhanJiaEquip1 == null)
                {
                    // A missing equip row ends Init here, so later rows, the high grid layout and
                    // the total label are not set.
                    return;
                }
                shenwangItem1.TabId = itemPayIds[j];
                shenwangItem1.Component = zhanJiaEquip1.Component;

                zhanJiaItemCtrl1.IsShowBtn(false);
                zhanJiaItemCtrl1.IsEquiped(false);
                zhanJiaItemCtrl1.IsShowCombat(false);
                zhanJiaItemCtrl1.SetItem(shenwangItem1);
                zhanJiaItemCtrl1.SetNoneBtnOnClick();

                itemObj1Zj.SetActive(true);
                itemObj1.SetActive(false);
            }
            else
            {
                var item1Ctrl = this.CheckAndAddComp<UIItemCtrl>(itemObj1);
                item = new CItem();
                item.ItemId = itemPayIds[j];
                // Uses the summed pay count; the equip branch shows no count.
                item.ItemCount = itemPayNums[j];
                item1Ctrl.ChangeItem(item, m_BitNum);
                item1Ctrl.SetBtnOnClickNoneBtnAndNoneGetPath();
                itemObj1.SetActive(true);
                itemObj1Zj.SetActive(false);
            }
            var itemObj2 = item2.transform.Find("ItemRoot/SquareItemBig2").gameObject;
            var itemObj2Zj = item2.transform.Find("ItemRoot/ZhanJiaItem2").gameObject;

            if (j + 1 < itemPayIds.Count)
            {
                var Class2 = ItemTool.GetItemClass(itemPayIds[j + 1]);
                if (Class2 == EItemClass.ZhanJiaEquip)
                {
                    var zhanJiaItemCtrl2 = this.CheckAndAddComp<ZhanJiaItemCtrl>(itemObj2Zj);
                    SMDShenWangEquip shenwangItem2 = new SMDShenWangEquip();
                    var zhanJiaEquip2 = FB_ShenWangZhanJiaEquipProvider.Instance.GetDataById(itemPayIds[j + 1]);
                    if (zhanJiaEquip2 == null)
                    {
                        return;
                    }
                    shenwangItem2.TabId = itemPayIds[j + 1];
                    shenwangItem2.Component = zhanJiaEquip2.Component;

                    zhanJiaItemCtrl2.IsShowBtn(false);
                    zhanJiaItemCtrl2.IsEquiped(false);
                    zhanJiaItemCtrl2.IsShowCombat(false);
                    zhanJiaItemCtrl2.SetItem(shenwangItem2);
                    zhanJiaItemCtrl2.SetNoneBtnOnClick();

                    itemObj2Zj.SetActive(true);
                    itemObj2.SetActive(false);
                }
                else
                {
                    var item2Ctrl = this.CheckAndAddComp<UIItemCtrl>(itemObj2);
                    item = new CItem();
                    item.ItemId = itemPayIds[j + 1];
                    item.ItemCount = itemPayNums[j + 1];
                    item2Ctrl.ChangeItem(item, m_BitNum);
                    item2Ctrl.SetBtnOnClickNoneBtnAndNoneGetPath();
                    itemObj2.SetActive(true);
                    itemObj2Zj.SetActive(false);
                }
            }
            else
            {
                // With an odd number of pay ids, the last row hides both of its second-slot
                // children.
                itemObj2.SetActive(false);
                itemObj2Zj.SetActive(false);
            }
        }

        if (null != m_gridHigh)
        {
            m_gridHigh.Reposition();
            m_scrollViewHigh.ResetPosition();
        }

        FB_ShenWangZhanJiaPaintingPay needHuShen = FB_ShenWangZhanJiaPaintingPayProvider.Instance.GetDataById(9813);
        if (needHuShen == null)
        {
            return;
        }
        // If pay row 9813 is missing, the label keeps its previous text.
        m_totalValue.text = needHuShen.Value.ToString();
    }

    /// <summary>
    /// Puts higher quality first: it returns -1 when id1's quality is greater. For example,
    /// qualities 5 and 3 give -1, and equal qualities give 0. An id with no table row sorts after
    /// the other, because a missing id1 returns 1 and a missing id2 returns -1.
    /// </summary>
    public int SortRewardItem(int id1, int id2)
    {
        int quality1 = 0;
        int quality2 = 0;
        if (ItemTool.GetItemClass(id1) == EItemClass.ZhanJiaEquip)
        {
            var zhanJiaItem = FB_ShenWangZhanJiaEquipProvider.Instance.GetDataById(id1);
            if (zhanJiaItem == null)
            {
                return 1;
            }
            quality1 = zhanJiaItem.Quality;
        }
        else
        {
            var Item = FB_CommonItemProvider.Instance.GetDataById(id1);
            if (Item == null)
            {
                return 1;
            }
            quality1 = Item.Quality;
        }
        if (ItemTool.GetItemClass(id2) == EItemClass.ZhanJiaEquip)
        {
            var zhanJiaItem = FB_ShenWangZhanJiaEquipProvider.Instance.GetDataById(id2);
            if (zhanJiaItem == null)
            {
                return -1;
            }
            quality2 = zhanJiaItem.Quality;
        }
        else
        {
            var Item = FB_CommonItemProvider.Instance.GetDataById(id2);
            if (Item == null)
            {
                return -1;
            }
            quality2 = Item.Quality;
        }
        if (quality1 != quality2)
        {
            if (quality1 > quality2)
            {
                return -1;
            }
            else
            {
                return 1;
            }
        }
        return 0;
    }

    public void OnClickClose()
    {
        //生成画师翻页音效
        GameManager.gameManager.SoundManager.PlaySoundEffect(22002);
        // Closes before firing the reset event, the same order OnClickBuy uses.
        UIManager.CloseUI(EXUIWindow.PaintRewardPreview);
        CEventManager.Instance.FireEvent(EEventType.Event_ResetPaintPanelFakeObj);
    }

    public void OnClickBuy()
    {
        //生成确认按钮音效
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        UIManager.CloseUI(EXUIWindow.PaintRewardPreview);
        // Closes the preview and then shows PaintBuyMessage.
        UIManager.ShowUI(EXUIWindow.PaintBuyMessage);
        CEventManager.Instance.FireEvent(EEventType.Event_ResetPaintPanelFakeObj);
    }
}
