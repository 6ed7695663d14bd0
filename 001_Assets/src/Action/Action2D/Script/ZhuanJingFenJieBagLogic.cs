/*
 * Runs the decomposition bag panel. It lists the backpack items whose table UseLogicId is 53 in
 * rows of six, keeps a selection list of them, shows the summed decomposition points, and sends
 * the selected guids for decomposition. Awake binds the widgets and the wrap-content render
 * callback, then calls OnEnable and Start itself. Each refresh rebuilds the rows, preselects every
 * listed item and redraws a fixed number of rows. Item cells report selection changes through
 * Event_SelectZhuanJingFenJieItem, which updates the selection and point total; the decompose
 * button sends every selected guid, closes the panel and fires the red-point check.
 */
using System.Collections.Generic;
using Games.Item;
using UnityEngine;
using Shark;
using UnityEngine.Serialization;

public class ZhuanJingFenJieBagLogic : ComponentBase
{
    Color GreyCol = new Color(0.333f, 0.333f, 0.334f);
    Color WriteCol = new Color(1, 1, 1);

    UIScrollView m_ScrollView;
    UICustomWrapContent m_WrapContent;
    UILabel m_FenJiePoint;
    UIButton m_CloseBtn;
    UIButton m_FenJieBtn;

    UIWrapContentHelper m_WrapContentHelper = null;

    /// <summary>
    /// Rows of at most BAG_COLUMNS items, rebuilt by RefreshContent; OnRenderWrapContent reads it
    /// by row index.
    /// </summary>
    List<List<CItem>> bagList = new List<List<CItem>>();

    /// <summary>
    /// Items currently chosen for decomposition. It is filled with every listed item on refresh and
    /// cleared on disable.
    /// </summary>
    List<CItem> m_CacheSelectList = new List<CItem>();
    
    const int BAG_COLUMNS = 6;  // 背包每行列数
    /// <summary>
    /// BAG_CAPACITY / BAG_COLUMNS = 50 rows are always handed to the wrap content, whatever the
    /// item count.
    /// </summary>
    const int BAG_CAPACITY = 300;  // 背包容量
    
    void InitInspector()
    {
        var attrList = transform.GetComponent<AttributeList>();
        var gameObjList = attrList.m_lstGameObj;
        m_ScrollView = gameObjList[0].GetComponent<UIScrollView>();
        m_WrapContent = gameObjList[1].GetComponent<UICustomWrapContent>();
        var itemLabelList = attrList.m_lstLabel;
        m_FenJiePoint = itemLabelList[0];
        var btnList = attrList.m_lstUIButton;
        m_CloseBtn = btnList[0];
        // Click handlers are added here, so InitInspector must run once per instance; another call
        // would add them again.
        m_CloseBtn.onClick.Add(new EventDelegate(CloseUIOnClick));
        m_FenJieBtn = btnList[1];
        m_FenJieBtn.onClick.Add(new EventDelegate(FenJieBtnOnClick));
    }

    public override void Awake()
    {
        InitInspector();
        m_WrapContentHelper = UIWrapContentHelper.Create(m_WrapContent);
        m_WrapContentHelper.OnRenderEvent = OnRenderWrapContent;

        // OnEnable and Start are called directly from Awake, so the list is built and the points
        // shown as soon as the panel is created.
        OnEnable();
        Start();
    }
    public override void OnDestroy()
    {
        base.OnDestroy();
        OnDisable();
    }
    void Start()
    {
        RefreshContent();
        UpdateFenJiePoint();
    }

    public override void OnEnable()
    {
        // Each enable rebuilds the rows and selects every item again; the points label is updated
        // by Start, not here.
        RefreshContent();
        CEventManager.Instance.RegisterEvent<CItem, bool>(EEventType.Event_SelectZhuanJingFenJieItem, SelectZhuanJingItem);
    }
    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<CItem,bool>(EEventType.Event_SelectZhuanJingFenJieItem, SelectZhuanJingItem);
        // The selection is cleared on disable, and OnDestroy also calls OnDisable, so the handler
        // is removed on destruction.
        m_CacheSelectList.Clear();
    }

    void RefreshContent()
    {
        bagList = SetZhuanJingItemBagList();
        ResetOnStart();
        m_WrapContentHelper.ResetScroll();
        m_WrapContentHelper.Refresh(BAG_CAPACITY / BAG_COLUMNS);
    }

    public void ResetOnStart()
    {
        // Every listed item starts out selected, so opening the panel proposes decomposing all of
        // them.
        m_CacheSelectList.Clear();
        for(int i = 0; i < bagList.Count; i++)
        {
            for (int j = 0; j < bagList[i].Count; j++)
            {
                CItem item = bagList[i][j];
                m_CacheSelectList.Add(item);
            }
        }
    }

    /// <summary>
    /// Sums UseParam × ItemCount over the selection, and items without a table row add nothing;
    /// e.g. stacks of 3 with UseParam 10 and 2 with UseParam 5 give 40. A total above zero enables
    /// the button and shows the total, while zero or less disables it and switches both sprites to
    /// the other pair.
    /// </summary>
    public void UpdateFenJiePoint()
    {
        int totalPoint = 0;
        for (int i = 0; i < m_CacheSelectList.Count; i++)
        {
            FB_CommonItem tab = m_CacheSelectList[i].GetCommonItemTab;
            int count = m_CacheSelectList[i].ItemCount;
            if (tab != null)
            {
                totalPoint += tab.UseParam * count;
            }
        }
        if(totalPoint > 0)
        {
            m_FenJiePoint.text = totalPoint.ToString();
            m_FenJieBtn.isEnabled = true;
            m_FenJieBtn.normalSprite = "1_public_btne_1";
            m_FenJieBtn.disabledSprite = "1_public_btne_1";
        }
        else
        {
            m_FenJiePoint.text = "0";
            m_FenJieBtn.isEnabled = false;
            m_FenJieBtn.normalSprite = "1_public_btne_0";
            m_FenJieBtn.disabledSprite = "1_public_btne_0";
        }
    }

    /// <summary>
    /// Linear search by guid, used for each rendered cell to show its selected state.
    /// </summary>
    private bool IsContains(long guid)
    {
        for (int i = 0; i < m_CacheSelectList.Count; i++)
        {
            if(m_CacheSelectList[i].ItemGuid == guid)
            {
                return true;
            }
        }
        return false;
    }

    public List<List<CItem>> SetZhuanJingItemBagList()
    {
        List<CItem> list = new List<CItem>();
        List<CItem> listEquipment = new List<CItem>();
        // The backpack list replaces the empty list created above, and only items whose table
        // UseLogicId is 53 are kept.
        list = GameManager.gameManager.PlayerDataPool.BackPack.GetList();
        for (int i = 0; i < list.Count; ++i)
        {
            if (list[i].GetCommonItemTab.UseLogicId == 53)
            {
                listEquipment.Add(list[i]);
            }           
        }
        FenJieCompare compare = new FenJieCompare();
        // Sorted with FenJieCompare before chunking, so rows follow that order.
        listEquipment.Sort(compare);

        // Chunked into rows of BAG_COLUMNS; e.g. 14 items give numLines 2 and restNum 2, so rows
        // of 6, 6 and 2. No items give an empty list.
        int numLines = listEquipment.Count / BAG_COLUMNS;
        int restNum = listEquipment.Count % BAG_COLUMNS;
        List<List<CItem>> realbagList = new List<List<CItem>>();
        //创建帅选后的背包数据
        for (int i = 0; i < numLines; i++)
        {
            List<CItem> itemList = new List<CItem>();
            for (int j = 0; j < BAG_COLUMNS; j++)
            {
                itemList.Add(listEquipment[i * BAG_COLUMNS + j]);
            }
            realbagList.Add(itemList);
        }
        if (restNum > 0)
        {
            List<CItem> itemList = new List<CItem>();
            for (int i = 0; i < restNum; i++)
            {
                itemList.Add(listEquipment[numLines * BAG_COLUMNS + i]);
            }
            realbagList.Add(itemList);
        }
        return realbagList;
    }

    /// <summary>
    /// Renders one wrap row. Rows with data show their items and selection marks, while the
    /// remaining slots of a short last row and all rows past the data show empty cells. The row
    /// object needs at least BAG_COLUMNS children.
    /// </summary>
    void OnRenderWrapContent(GameObject obj, int index)
    {
        if (obj == null)
        {
            return;
        }

        Transform root = obj.transform;
        if (index < bagList.Count)
        {
            obj.SetActive(true);
            List<CItem> lineItemList = bagList[index];
            for (int i = 0; i < BAG_COLUMNS; i++)
            {
                GameObject itemgo = root.GetChild(i).gameObject;
                itemgo.SetActive(true);

                if (i < lineItemList.Count)
                {
                    CItem item = lineItemList[i];
                    if (item != null)
                    {
                        // The selected state comes from the cache list, so it survives scrolling
                        // and the reuse of row objects.
                        this.CheckAndAddComp<UIItemCtrl>(itemgo).ChangeItem(item);

                        this.CheckAndAddComp<UIItemCtrl>(itemgo).SetZhuanJingFenJieBtnOnClick();

                        if(IsContains(item.ItemGuid))
                        {
                            this.CheckAndAddComp<UIItemCtrl>(itemgo).SetSelect(true);
                        }
                        else
                        {
                            this.CheckAndAddComp<UIItemCtrl>(itemgo).SetSelect(false);
                        }
                    }
                }
                else
                {
                    // Empty slots stay active and are cleared with a null item.
                    this.CheckAndAddComp<UIItemCtrl>(itemgo).ChangeItem(null);
                }
            }
        }
        else
        {
            obj.SetActive(true);
            for (int i = 0; i < BAG_COLUMNS; i++)
            {
                GameObject itemgo = root.GetChild(i).gameObject;
                itemgo.SetActive(true);
                this.CheckAndAddComp<UIItemCtrl>(itemgo).ChangeItem(null);
            }
        }

    }
    //关闭UI
    public void CloseUIOnClick()
    {
        UIManager.CloseUI(UIInfo.ZhuanJingFenJieBag);
    }

    /// <summary>
    /// Handles cell selection events: adding appends the item, while removing drops only the first
    /// entry with the same guid. The point total is recomputed either way.
    /// </summary>
    private void SelectZhuanJingItem(CItem item, bool isAdd)
    {
        if (isAdd)
        {
            m_CacheSelectList.Add(item);
        }
        else
        {
            for (int i = 0; i < m_CacheSelectList.Count; i++)
            {
                if (m_CacheSelectList[i].ItemGuid == item.ItemGuid)
                {
                    m_CacheSelectList.RemoveAt(i);
                    break;
                }
            }
        }

        UpdateFenJiePoint();
    }
    /// <summary>
    /// 分解
    /// </summary>
    public void FenJieBtnOnClick()
    {
        // Nothing is sent when the selection is empty. Otherwise, the panel closes right after the
        // decompose request and the red-point check event is fired.
        if (m_CacheSelectList.Count > 0)
        {
            List<long> guids = new List<long>();
            for (int i = 0; i < m_CacheSelectList.Count; i++)
            {
                guids.Add(m_CacheSelectList[i].ItemGuid);
            }
            if (guids.Count > 0)
            {
                GameManager.gameManager.PlayerDataPool.XingHunData.DecomposeZhuanJingItem(guids);
                UIManager.CloseUI(UIInfo.ZhuanJingFenJieBag);
                CEventManager.Instance.FireEvent(EEventType.Event_CheckZhuanJingRedPoint);
            }
        }
    }

    /// <summary>
    /// Sorts in descending order by SortId, then quality, then stack size; e.g. with equal SortId
    /// and quality, counts 5 and 2 put the 5-stack first. List.Sort only uses the sign of the
    /// subtraction result.
    /// </summary>
    private class FenJieCompare : IComparer<CItem>
    {
        public int Compare(CItem x, CItem y)
        {
            if (x.SortId() != y.SortId())
                return y.SortId() - x.SortId();
            else
            {
                if (x.GetQuality() != y.GetQuality())
                    return y.GetQuality() - x.GetQuality();
                else
                {
                    if (x.ItemCount != y.ItemCount)
                        return y.ItemCount - x.ItemCount;
                    else
                        return 0;
                }
            }
        }
    }
}
