/*
 * Shows the treasure-hunt shop. Each row gets an item's gift name, its discount, one item icon,
 * original and current prices with currency icons, a buy button and a sold/limit count. Rows are
 * built from the shop list in TreasureActivityData and from rows read through
 * FB_TreasureHuntShopItemProvider. Setup, event registration, row pooling, the id stored in each
 * row name and the countdown work as in the mission panel, with
 * Event_UpdateTimeLimitedTreasurePanel as this panel's own refresh event. A buy click checks the
 * player's balance for two currency types before sending Action 2 with the item id; other
 * currencies are sent without that check.
 */
using System;
using System.Collections.Generic;
using Shark;
using UnityEngine;
using Games.Item;
using Games.GlobeDefine;

public class TimeLimitedTreasurePanel : ComponentBase
{
    private TreasureActivityData m_TreasureActivityData
    {
        get
        {
            return GameManager.gameManager.PlayerDataPool.TreasureActivityData;
        }
    }

    private GameObject m_ItemPanel;
    private UIScrollView m_ItemSV;
    private UIGrid m_ItemGrid;
    private GameObject m_ItemUnit;
    private GameObject m_SquareItem;
    private UILabel m_TimeLabel;
    /// <summary>
    /// Cleared after the first fill, so the grid relayout and scroll reset happen once and later
    /// refreshes keep the scroll position.
    /// </summary>
    private bool m_IsFirst;
    /// <summary>
    /// Reused buffer, cleared and refilled from GetShopList on every refresh, so rows follow the
    /// order the data returns.
    /// </summary>
    private List<SMDShopStatus> m_ShowList;
    private int m_ItemShowType;
    /// <summary>
    /// Seconds component of the last countdown drawn; the starting value of -1 never matches a real
    /// seconds value, so the first Update always draws.
    /// </summary>
    private int nTime1;

    private void InitVariables()
    {
        CreateUpdateTimer(UpdateTimerType.OneThousand);
        m_IsFirst = true;
        m_ShowList = new List<SMDShopStatus>();
        m_ItemShowType = Utils.GetBitNumOfItemShowTypeList((int)eItemShowType.GIFT);
        nTime1 = -1;
    }

    private void InitInspector()
    {
        // Element order in the inspector list is fixed: 0 panel, 1 scroll view, 2 grid, 3 row
        // template, 4 item icon template, 5 countdown label.
        AttributeList attrList = GetAttrList();
        List<GameObject> goList = attrList.m_lstGameObj;
        m_ItemPanel = goList[0];
        m_ItemSV = goList[1].GetComponent<UIScrollView>();
        m_ItemGrid = goList[2].GetComponent<UIGrid>();
        m_ItemUnit = goList[3];
        m_SquareItem = goList[4];
        m_TimeLabel = goList[5].GetComponent<UILabel>();
    }

    public override void Awake()
    {
        // InitVariables and InitInspector must run before Start fills the list, and OnEnable is
        // called by hand so the refresh events are registered first.
        InitVariables();
        InitInspector();
        OnEnable();
        Start();
    }

    private void Start()
    {
        OnShow();
    }

    //----------监听---------
    public override void OnEnable()
    {
        // Either the general treasure-activity event or this panel's own event rebuilds the shop
        // list.
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateTreasureActivityUI, UpdatePanelInfo);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateTimeLimitedTreasurePanel, UpdatePanelInfo);
    }

    public override void Update()
    {
        UpdateCountDown();
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateTreasureActivityUI, UpdatePanelInfo);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateTimeLimitedTreasurePanel, UpdatePanelInfo);
    }

    private void Dispose()
    {

    }

    //---------销毁---------
    public override void OnDestroy()
    {
        Dispose();
        // Calling OnDisable here removes both event handlers when the component is destroyed.
        OnDisable();
    }

    public void OnShow()
    {
        SetItemList();
    }

    public void OnHide()
    {

    }

    private void SetItemList()
    {
        m_ShowList.Clear();
        m_ShowList.AddRange(m_TreasureActivityData.GetShopList());

        FillListInfo(m_ShowList);
    }

    private void FillListInfo(List<SMDShopStatus> vList)
    {
        // Entry i reuses grid child i if present, otherwise a copy of m_ItemUnit is created, so
        // rows are pooled across refreshes.
        int curCount = 0;
        int len = vList.Count;
        for (int i = 0; i < len; ++i)
        {
            SMDShopStatus unit = vList[i];
            GameObject itemGo = null;
            if (curCount < m_ItemGrid.transform.childCount)
            {
                itemGo = m_ItemGrid.transform.GetChild(curCount).gameObject;
            }
            if (itemGo == null)
            {
                itemGo = UnityEngine.Object.Instantiate(m_ItemUnit, m_ItemGrid.transform);
            }
            itemGo.SetActive(true);
            // The row name holds the shop item id, which OnBuyBtnClick parses back from the
            // clicked button's parent.
            itemGo.name = unit.Id.ToString();

            SetItemUnitInfo(itemGo.transform, unit);

            curCount += 1;
        }

        //隐藏多余的
        for (int i = curCount; i < m_ItemGrid.transform.childCount; ++i)
        {
            // Rows beyond the list are hidden and named "-1", so the id < 0 check in OnBuyBtnClick
            // rejects them.
            Transform trans = m_ItemGrid.transform.GetChild(i);
            trans.gameObject.SetActive(false);
            trans.name = "-1";
        }

        if (m_IsFirst)
        {
            // The flag is cleared before the relayout, so only the first fill repositions the grid
            // and resets the scroll view.
            m_IsFirst = false;
            m_ItemGrid.Reposition();
            m_ItemSV.ResetPosition();
        }
    }

    private void SetItemUnitInfo(Transform trans, SMDShopStatus vUnit)
    {
        // A row with a null status or no table entry is left untouched and keeps what the pooled
        // row last showed.
        if (vUnit == null)
            return;

        FB_TreasureHuntShopItem item = FB_TreasureHuntShopItemProvider.Instance.GetDataById(vUnit.Id);
        if (item == null)
            return;

        // 物品
        Transform tfTemp = trans.Find("Name");
        if (tfTemp != null)
        {
            UIManager.SetLabel(tfTemp.GetComponent<UILabel>(), item.GiftName);
        }
        // 折扣
        tfTemp = trans.Find("Discount");
        if (tfTemp != null)
        {
            UIManager.SetLabel(tfTemp.GetComponent<UILabel>(), StrDictionary.GetClientDictionaryString(2010012, item.Discount));
        }
        // 道具
        tfTemp = trans.Find("Grid");
        if (tfTemp != null)
        {
            GameObject itemBack = null;
            // Reuses the Grid's first child icon or instantiates the template, so each row holds a
            // single item icon.
            if (tfTemp.childCount > 0)
            {
                itemBack = tfTemp.GetChild(0).gameObject;
            }
            else
            {
                itemBack = UnityEngine.Object.Instantiate(m_SquareItem, tfTemp);
            }
            UIItemCtrl ctrl = this.CheckAndAddComp<UIItemCtrl>(itemBack, true, null);
            CItem cur = ctrl.Item;
            if (cur == null)
                cur = new CItem();
            // The control's existing CItem is reused; CleanUp clears its previous fields before
            // the new id and count are set.
            cur.CleanUp();
            cur.ItemId = item.ItemId;
            cur.ItemCount = item.ItemNum;
            ctrl.ChangeItem(cur, m_ItemShowType);
            ctrl.SetBtnOnClickNoneBtnAndNoneGetPath();
        }
        // 原价
        tfTemp = trans.Find("Before");
        if (tfTemp != null)
        {
            // Before and Now each expect a label at child 0 and a currency sprite at child 1; both
            // use the item's single MoneyType, so only the amounts differ.
            Transform tt = tfTemp.GetChild(0);
            if (tt != null)
            {
                UIManager.SetLabel(tt.GetComponent<UILabel>(), item.Price.ToString());
            }
            tt = tfTemp.GetChild(1);
            if (tt != null)
            {
                UIManager.SetSprite(tt.GetComponent<UISprite>(), Utils.GetMoneyIcon((MONEYTYPE)item.MoneyType));
            }
        }
        // 现价
        tfTemp = trans.Find("Now");
        if (tfTemp != null)
        {
            Transform tt = tfTemp.GetChild(0);
            if (tt != null)
            {
                // CcurPrice is both the shown current price and the amount compared with the
                // balance in OnBuyBtnClick.
                UIManager.SetLabel(tt.GetComponent<UILabel>(), item.CcurPrice.ToString());
            }
            tt = tfTemp.GetChild(1);
            if (tt != null)
            {
                UIManager.SetSprite(tt.GetComponent<UISprite>(), Utils.GetMoneyIcon((MONEYTYPE)item.MoneyType));
            }
        }
        // buy
        tfTemp = trans.Find("BuyBtn");
        if (tfTemp != null)
        {
            // The buy button is shown on every row that has a table entry, whatever Sold is
            // compared with LimitItemNum.
            tfTemp.gameObject.SetActive(true);
            UIEventListener.Get(tfTemp.gameObject).onClick = OnBuyBtnClick;
        }
        // 限时次数
        tfTemp = trans.Find("Limited");
        if (tfTemp != null)
        {
            // Shows sold over limit, e.g. Sold 2 and LimitItemNum 5 give "2/5".
            UIManager.SetLabel(tfTemp.GetComponent<UILabel>(), vUnit.Sold + "/" + item.LimitItemNum);
        }
    }

    private void UpdateCountDown()
    {
        DateTime endTime = GameManager.gameManager.ServerCfg.TreasureHuntEndTime;
        // Multiplying by 10000 turns milliseconds into DateTime's 100 ns ticks.
        DateTime curTime = new DateTime(ServerTimeHelper.CurServerTime * 10000);
        if (curTime < endTime)
        {
            TimeSpan span = endTime - curTime;
            // Comparing only the seconds component rebuilds the label about once per second.
            if (nTime1 != span.Seconds)
            {
                nTime1 = span.Seconds;
                // Shows the two largest units starting from the first nonzero one, e.g. 2 days 4 h
                // gives days and hours, and 0 h 12 min gives minutes only.
                if (span.Days != 0)
                    m_TimeLabel.text = span.Days + Utils.Day + span.Hours + Utils.Hour;
                else if (span.Hours != 0)
                    m_TimeLabel.text = span.Hours + Utils.Hour + span.Minutes + Utils.Minute;
                else
                    m_TimeLabel.text = span.Minutes + Utils.Minute;
            }
        }
        else
        {
            m_TimeLabel.text = StrDictionary.GetClientDictionaryString(1671001);
        }
    }

    private void UpdatePanelInfo()
    {
        SetItemList();
    }

    //---------------------Callback---------------------
    private void OnBuyBtnClick(GameObject vGo)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);

        // 找id
        int id = -1;
        // The button's parent must be the row named with the item id; an unparsable or negative
        // name ends the click.
        if (!int.TryParse(vGo.transform.parent.name, out id))
            return;
        if (id < 0)
            return;

        // 查找项
        SMDShopStatus item = m_TreasureActivityData.GetShopUnit(id);
        if (item == null)
            return;

        // 表查找
        FB_TreasureHuntShopItem tData = FB_TreasureHuntShopItemProvider.Instance.GetDataById(item.Id);
        if (tData == null)
            return;

        // 货币检查
        long curNum;
        CG_TreasureHunt_Ask ask;
        // Only _MONEY and PRECIOUS_STONE_FREE are checked here. _MONEY uses its own balance, while
        // PRECIOUS_STONE_FREE adds the _MONEY balance: price 100 with 60 free stones and 50 _MONEY
        // gives 110, so the buy is sent.
        if (tData.MoneyType == (int)MONEYTYPE._MONEY ||
            tData.MoneyType == (int)MONEYTYPE.PRECIOUS_STONE_FREE)
        {
            curNum = -1;
            if (tData.MoneyType == (int)MONEYTYPE._MONEY)
                curNum = GameManager.gameManager.PlayerDataPool.Money.GetMoneyByType((int)MONEYTYPE._MONEY);
            else if (tData.MoneyType == (int)MONEYTYPE.PRECIOUS_STONE_FREE)
                curNum = GameManager.gameManager.PlayerDataPool.Money.GetMoneyByType((int)MONEYTYPE.PRECIOUS_STONE_FREE) +
                        GameManager.gameManager.PlayerDataPool.Money.GetMoneyByType((int)MONEYTYPE._MONEY);
            if (curNum < tData.CcurPrice)
            {
                // When the balance is short, the money-shortage UI opens and no request is sent.
                UIManager.ShowUI(UIInfo.MoneyNot);
                return;
            }
            // 发送购买
            ask = new CG_TreasureHunt_Ask();
            // Action 2 with the shop item id is the buy request.
            ask.Action = 2;
            ask.Param = id;
            NetworkSystem.Instance.SendMessage(ask);
        }
        else
        {
            // 发送购买
            ask = new CG_TreasureHunt_Ask();
            // Other currency types send the same request with no balance check on this side.
            ask.Action = 2;
            ask.Param = id;
            NetworkSystem.Instance.SendMessage(ask);
        }
    }
}
