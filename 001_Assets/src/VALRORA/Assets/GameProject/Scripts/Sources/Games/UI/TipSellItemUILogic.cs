/*
 * Shows a confirmation panel for items about to be sold and sends the sale request. Items arrive
 * through the Event_InitTipSellItem event. They are sorted, appended to m_CacheList and drawn as
 * grid cells, and their SellPrice values are summed into the total label. Clicking a cell plays a
 * short scale tween, removes that item from m_CacheList and recomputes the total, and RecyeleItem
 * hides the cell when the tween finishes. The sell button sends the guids of whatever is still in
 * m_CacheList. The listener is registered in OnEnable, which Awake also calls directly, and it is
 * removed in OnDisable and OnDestroy.
 */
using Common;
using Games.GlobeDefine;
using Games.Item;
using Games.RenderIT;
using Shark;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class TipSellItemUILogic : ComponentBase
{
    /// <summary>
    /// Minimum number of grid cells fetched: with 3 items, 50 cells are taken and 3 are filled;
    /// with 60 items, 60 cells are taken.
    /// </summary>
    private const int TOTAL_COUNT = 50;


    #region Attribute

    UIScrollView m_SellScrollView;
    UIGrid m_SellGrid;
    GameObject m_SellItemObj;
    UILabel m_SellPrice;
    GameObject m_CommonItemPrefab;

    GameObject itemRoot01;
    /// <summary>
    /// Items still marked for sale; it is the source for both the displayed total and the guid list
    /// sent by SellBtnOnClick.
    /// </summary>
    List<CItem> m_CacheList;

    //工具条
    UICommonTitle m_title;
    #endregion

    #region Member
    int m_nSellPrice = 0;
    /// <summary>
    /// Cells clicked in CancleItem wait here until their tween ends; RecyeleItem takes them out in
    /// click order.
    /// </summary>
    Queue<GameObject> mTweenGoCache;
    /// <summary>
    /// Replaced in Awake by the value from Utils.GetBitNumOfItemShowTypeList and then passed to
    /// every UIItemCtrl.ChangeItem call.
    /// </summary>
    private int m_tipSellItemCtrlBitNum = 1048575;
    #endregion


    /// <summary>
    /// Reads widgets by fixed index from the AttributeList, so the indices must match the order set
    /// up on the prefab.
    /// </summary>
    void SetAttributes()
    {
        AttributeList attrs = GetAttrList() as AttributeList;
        m_SellScrollView = attrs.m_lstGameObj[0].GetComponent<UIScrollView>();
        m_SellGrid = attrs.m_lstGameObj[1].GetComponent<UIGrid>();
        m_SellItemObj = attrs.m_lstGameObj[2];
        m_SellPrice = attrs.m_lstGameObj[3].GetComponent<UILabel>();
        m_CommonItemPrefab = attrs.m_lstGameObj[4];

        m_title = CheckAndAddComp<UICommonTitle>(attrs.m_lstGameObj[5]);
        m_title.Init(255, true, false, MONEYTYPE.MONEY_GOLD, MONEYTYPE.MONEY_GEM, MONEYTYPE.MONEY_ENERGY, MONEYTYPE.MONEY_END);

        mTweenGoCache = new Queue<GameObject>();

        attrs.m_lstUIButton[0].onClick.Add(new EventDelegate(SellBtnOnClick));
        attrs.m_lstUIButton[1].onClick.Add(new EventDelegate(GotoSetUIBtnOnClick));
    }

    #region Function
    /// <summary>
    /// awake
    /// </summary>
    public override void Awake()
    {
        SetAttributes();

        // Created once and passed with the grid to NGUITools.HideChildren and GetChild for every
        // refresh.
        if(null == itemRoot01)
            itemRoot01 = UIManager.CreateEmptyNode(gameObject);

        m_CacheList = new List<CItem>();

        //初始化ui
        m_nSellPrice = 0;

        m_tipSellItemCtrlBitNum = Utils.GetBitNumOfItemShowTypeList(2102);

        OnEnable();
    }


    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<List<CItem>>(EEventType.Event_InitTipSellItem, InitTipSellItem);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<List<CItem>>(EEventType.Event_InitTipSellItem, InitTipSellItem);
    }

    public override void OnDestroy()
    {
        OnDisable();
    }

    void InitTipSellItem(List<CItem> vList)
    {
        // Sorts the caller's list in place before it is appended.
        vList.Sort((x, y) =>
        {
            return SellItemCompare(x, y);
        });

        // Appends rather than replaces, so items from an earlier event stay listed and are redrawn
        // with the new ones.
        m_CacheList.AddRange(vList);

        // Hides the previous cells first, so slots that this pass leaves empty do not keep stale
        // content.
        NGUITools.HideChildren(m_SellGrid, itemRoot01);
        int count = m_CacheList.Count;
        for (int i = 0; i < Mathf.Max(TOTAL_COUNT, count); i++)
        {
            GameObject itemCell = NGUITools.GetChild(m_SellGrid.gameObject, itemRoot01, m_SellItemObj); 
            if (i < count)
            {
                CItem cItem = m_CacheList[i];
                // Each filled slot gets a new instance of the common item prefab, parented under
                // the cell.
                GameObject cPrefab = GameObject.Instantiate<GameObject>(m_CommonItemPrefab, itemCell.transform);
                cPrefab.SetActive(true);
                cPrefab.name = "Item";
                UIItemCtrl ctrl = CheckAndAddComp<UIItemCtrl>(cPrefab);
                ctrl.ChangeItem(cItem, m_tipSellItemCtrlBitNum);
                TweenScale ts = cPrefab.GetComponent<TweenScale>();
                if(null == ts)
                {
                    ts = cPrefab.AddComponent<TweenScale>();
                }
                // The tween is left disabled here; CancleItem turns it on to shrink the cell from
                // 1.1 to 1 over 0.15 seconds.
                ts.enabled = false;
                ts.from = new Vector3(1.1f,1.1f,1.1f);
                ts.to = Vector3.one;
                ts.duration = 0.15f;
                UIEventListener.Get(ctrl.gameObject).onClick = CancleItem;
                // Adds to the running total, which is then shown by UpdateSize's counterpart
                // UpdateSellPrice below.
                m_nSellPrice += cItem.GetCommonItemTab.SellPrice;
            }
        }

        UpdateSellPrice();

        // The grid is laid out first so that the scroll view resets against the new content
        // bounds.
        m_SellGrid.Reposition();
        m_SellScrollView.ResetPosition();
    }

    //排序规则：品阶->附加属性数量
    public int SellItemCompare(CItem x, CItem y)
    {
        if (x.GetQuality() == y.GetQuality())
        {
            return x.GetEquipAttrTab.Component - y.GetEquipAttrTab.Component;
        }
        else
            return x.GetQuality() - y.GetQuality();
    }
        
    /// <summary>
    /// Clearing onClick first stops a second click from queuing the same cell twice. The total is
    /// rebuilt from the remaining items rather than decremented.
    /// </summary>
    public void CancleItem(GameObject vObj)
    {
        UIItemCtrl itemCtrl = CheckAndAddComp<UIItemCtrl>(vObj);
        TweenScale ts = vObj.transform.GetComponent<TweenScale>();
        UIEventListener.Get(vObj).onClick = null;
        mTweenGoCache.Enqueue(vObj);
        ts.SetOnFinished(RecyeleItem);
        ts.enabled = true;
        itemCtrl.SetSelect(true);
        m_CacheList.Remove(itemCtrl.Item);

        int price = 0;
        for (int i = 0; i < m_CacheList.Count; ++i)
        {
            price += m_CacheList[i].GetCommonItemTab.SellPrice;
        }     
        m_nSellPrice = price;
        UpdateSellPrice();
    }


    /// <summary>
    /// Each finished tween dequeues one cell and deactivates it; the guards make an extra callback
    /// harmless.
    /// </summary>
    public void RecyeleItem()
    {
        if (null == mTweenGoCache)
            return;
        if (mTweenGoCache.Count <= 0)
            return;
        GameObject go = mTweenGoCache.Dequeue();
        if (null != go)
            go.SetActive(false);
    }

    private void UpdateSellPrice()
    {
        m_SellPrice.text = m_nSellPrice.ToString();
    }

    
    /// <summary>
    /// 一键出售批量
    /// </summary>
    public void GotoSetUIBtnOnClick()
    {
        //打开出售设置界面
        CloseUIBtnOnClick();

        // Runs only after UI_Sale_Setting reports it is shown, so the auto-sell event reaches the
        // opened panel.
        System.Action OnOpenedCallback = delegate ()
            {
                CEventManager.Instance.FireEvent(EEventType.Event_GotoAutoSellSet, null);
            };
        UIManager.ShowUI(EUIID.UI_Sale_Setting, delegate (bool bSync, object[] vParams)
        {
            (OnOpenedCallback)?.Invoke();
        });
    }


    /// <summary>
    /// 出售按钮回调（服务器）
    /// </summary>
    public void SellBtnOnClick()
    {
        // With nothing left to sell, no message is sent and the panel stays open.
        if (m_CacheList.Count == 0)
        {
            return;
        }

        List<long> vTypeIndexList = new List<long>();
        for (int i = 0; i < m_CacheList.Count; i++)
        {
            vTypeIndexList.Add(m_CacheList[i].ItemGuid);
        }

        CG_ShopSell_Ask msg = new CG_ShopSell_Ask();
        msg.Type = (uint)1;//手动出售
        msg.ItemGuids.AddRange(vTypeIndexList);
        NetworkSystem.Instance.SendMessage(msg);
        // The panel closes right after sending, without waiting for a server reply.
        CloseUIBtnOnClick();
    }

    public void CloseUIBtnOnClick()
    {
        UIManager.CloseUI(EUIID.UI_SellItemConfirm);
    }

    #endregion
}
