/*
 * Builds the sell side of the auction panel. It gathers the player's sellable items from one of
 * three bags (common, BenYuan or JieYuan), packs them into rows of three and feeds those rows to a
 * wrap-content list, and it also fills the player's own stall slots. m_EType and m_CurBagItemList
 * are the shared state: RefreshBagList sets the type, rebuilds the rows through the matching
 * Get...BagList method and asks the helper to redraw, and OnRenderWrapContent then reads both to
 * fill each visible row. Bag buttons, a selection event and data-update events all lead into
 * RefreshBagList, and OnEnable resets to the common bag before subscribing.
 */
using Games.Item;
using Shark;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class NewWantSaleLogic : ComponentBase
{
    /// <summary>
    /// Root of the bag area; UpdateBag moves it back to its local origin.
    /// </summary>
    private GameObject m_BagRoot;
    private UIScrollView m_BagScrollView;
    private UICustomWrapContent m_BagWrapContent;
    private GameObject m_SelectBagPanel;
    private UISprite m_SelectBagArrow;
    private UILabel m_SelectBagLabel;
    private UIWrapContentHelper m_BagWrapContentHelper;
    private UILabel m_StallCount;
    private UIScrollView m_StallScrollView;
    private UIGrid m_StallGrid;
    private Transform m_StallGridTr;
    private UIButton m_DealBtn;
    private GameObject normalSelect;
    private GameObject benYuanSelect;
    private GameObject jieYuanSelect;
    /// <summary>
    /// One entry per displayed row. Each inner list holds up to three items of the current bag's
    /// element type (CItem, SMDBenYuanItemUnit or SMDJieYuanItemUnit) stored as object, so
    /// OnRenderWrapContent must cast by m_EType.
    /// </summary>
    private List<List<object>> m_CurBagItemList = new List<List<object>>();
    /// <summary>
    /// Bag type the rows in m_CurBagItemList were built for; the render callback and the
    /// Update...BagList handlers branch on it.
    /// </summary>
    private EAuctionItemType m_EType;
    private const int AUCTION_COLUMNS = 3;
    /// <summary>
    /// Scratch copy of the bag scroll view's local position, saved before a rebuild so SpringPanel
    /// can move the view back to it.
    /// </summary>
    private Vector3 vPos;
    /// <summary>
    /// Z rotations for the drop-down arrow: 180 degrees while the bag selector is open, 0 while it
    /// is closed.
    /// </summary>
    private Vector3 m_ArrowDown = new Vector3(0f, 0f, 180f);
    private Vector3 m_ArrowUp = new Vector3(0f, 0f, 0f);
    /// <summary>
    /// Binds widgets by their fixed slot in the attribute list, so the prefab's list order must
    /// match these indices. Slots 0-8 are bag and stall widgets, 9 is the deal button, 10-12 are
    /// the three bag choices, 13 opens the selector and 14 closes it. It also wires the click
    /// handlers and makes sure every bag cell carries an AuctionSaleItem.
    /// </summary>
    private void InitInspector()
    {
        List<GameObject> m_lstGameObj = this.GetAttrList().m_lstGameObj;
        this.m_BagRoot = m_lstGameObj[0];
        this.m_BagScrollView = m_lstGameObj[1].GetComponent<UIScrollView>();
        this.m_BagWrapContent = m_lstGameObj[2].GetComponent<UICustomWrapContent>();
        this.m_SelectBagPanel = m_lstGameObj[3];
        this.m_SelectBagArrow = m_lstGameObj[4].GetComponent<UISprite>();
        this.m_SelectBagLabel = m_lstGameObj[5].GetComponent<UILabel>();
        this.m_StallCount = m_lstGameObj[6].GetComponent<UILabel>();
        this.m_StallScrollView = m_lstGameObj[7].GetComponent<UIScrollView>();
        this.m_StallGrid = m_lstGameObj[8].GetComponent<UIGrid>();
        this.m_StallGridTr = this.m_StallGrid.transform;
        this.normalSelect = m_lstGameObj[10];
        this.normalSelect.GetComponent<UIButton>().onClick.Add(new EventDelegate(new EventDelegate.Callback(this.CommonBagBtnOnClick)));
        this.benYuanSelect = m_lstGameObj[11];
        this.benYuanSelect.GetComponent<UIButton>().onClick.Add(new EventDelegate(new EventDelegate.Callback(this.BenYuanBtnOnClick)));
        this.jieYuanSelect = m_lstGameObj[12];
        this.jieYuanSelect.GetComponent<UIButton>().onClick.Add(new EventDelegate(new EventDelegate.Callback(this.JieYuanBtnOnClick)));
        m_lstGameObj[13].GetComponent<UIButton>().onClick.Add(new EventDelegate(new EventDelegate.Callback(this.ShowSelectBagPanel)));
        m_lstGameObj[14].GetComponent<UIButton>().onClick.Add(new EventDelegate(new EventDelegate.Callback(this.CloseSelectBagPanel)));
        this.m_DealBtn = m_lstGameObj[9].GetComponent<UIButton>();
        EventDelegate onDealClick = new EventDelegate(new EventDelegate.Callback(this.DealBtnOnClick));
        // Cleared first so the deal button ends up with DealBtnOnClick as its only handler, even
        // if the prefab already had some.
        this.m_DealBtn.onClick.Clear();
        this.m_DealBtn.onClick.Add(onDealClick);
        // Each child of the wrap content is one row and each of its children is one cell; adding
        // AuctionSaleItem here means the render callback finds the component already present.
        Transform wrapTr = this.m_BagWrapContent.transform;
        for (int i = 0; i < wrapTr.childCount; i++)
        {
            Transform rowTr = wrapTr.GetChild(i);
            int cellCount = rowTr.childCount;
            for (int j = 0; j < cellCount; j++)
            {
                GameObject goAddScript = rowTr.GetChild(j).gameObject;
                this.CheckAndAddComp<AuctionSaleItem>(goAddScript, true, null);
            }
        }
    }
    /// <summary>
    /// Inspector binding must come before the helper is created, since the helper wraps
    /// m_BagWrapContent. OnRenderEvent is set before OnEnable triggers the first refresh, so even
    /// the first rows are drawn by OnRenderWrapContent.
    /// </summary>
    public override void Awake()
    {
        this.InitInspector();
        this.m_BagWrapContentHelper = UIWrapContentHelper.Create(this.m_BagWrapContent);
        this.m_BagWrapContentHelper.OnRenderEvent = new UIWrapContentHelper.UIWrapContentRenderDelegate(this.OnRenderWrapContent);
        this.OnEnable();
    }
    /// <summary>
    /// Resets the panel to the common bag on every enable, then subscribes to the bag, stall and
    /// selection events.
    /// </summary>
    public override void OnEnable()
    {
        this.OpOpenWangSalePanel();
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateAuctionBackPack, new Action(this.UpdateCurBagByType));
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateMySaleItem, new Action(this.UpdateMySaleItemList));
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateBenYuanBagList, new Action(this.UpdateBenYuanBagList));
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateJieYuanBagList, new Action(this.UpdateJieYuanBagList));
        CEventManager.Instance.RegisterEvent<EAuctionItemType>(EEventType.Event_SelectAuctionBagByType, new Action<EAuctionItemType>(this.SelectAuctionBagByType));
    }
    public override void OnDisable()
    {
        // Each fresh Action wraps the same method on the same instance, so under .NET delegate
        // equality it matches the one subscribed in OnEnable.
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateAuctionBackPack, new Action(this.UpdateCurBagByType));
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateMySaleItem, new Action(this.UpdateMySaleItemList));
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateBenYuanBagList, new Action(this.UpdateBenYuanBagList));
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateJieYuanBagList, new Action(this.UpdateJieYuanBagList));
        CEventManager.Instance.UnRegisterEvent<EAuctionItemType>(EEventType.Event_SelectAuctionBagByType, new Action<EAuctionItemType>(this.SelectAuctionBagByType));
    }
    /// <summary>
    /// Fills the stall grid's slots from the user's stall list: slot i shows stall entry i and
    /// slots past the end are reset. Example: with 3 entries the label reads 3/8, slots 0-2 are
    /// filled and any later slots are reset.
    /// </summary>
    public void UpdateMySaleItemList()
    {
        List<SMDAuctionItem> userStall = GameManager.gameManager.AuctionManager.AuctionData.UserStall;
        if (userStall != null && userStall.Count > 0)
        {
            this.m_StallCount.text = userStall.Count.ToString() + "/8";
            int childCount = this.m_StallGridTr.childCount;
            for (int i = 0; i < childCount; i++)
            {
                GameObject stallItemObj = this.m_StallGrid.GetChild(i).gameObject;
                NewMySaleItem newMySaleItem = this.CheckAndAddComp<NewMySaleItem>(stallItemObj, true, null);
                if (i < userStall.Count)
                {
                    newMySaleItem.InitMySaleItem(userStall[i]);
                }
                else
                {
                    newMySaleItem.Reset();
                }
            }
        }
        else
        {
            // A null or empty stall list resets every slot and shows 0/8.
            this.m_StallCount.text = "0/8";
            int childCount = this.m_StallGridTr.childCount;
            for (int j = 0; j < childCount; j++)
            {
                GameObject stallItemObj = this.m_StallGridTr.GetChild(j).gameObject;
                NewMySaleItem newMySaleItem = this.CheckAndAddComp<NewMySaleItem>(stallItemObj, true, null);
                newMySaleItem.Reset();
            }
        }
    }
    /// <summary>
    /// Opening state: the common bag, scrolled back to the start, with its label and the manager's
    /// cached bag type set to match.
    /// </summary>
    private void OpOpenWangSalePanel()
    {
        this.RefreshBagList(EAuctionItemType.E_Common);
        this.m_BagScrollView.ResetPosition();
        this.m_SelectBagLabel.text = StrDictionary.GetClientDictionaryString(1662114, Array.Empty<object>());
        GameManager.gameManager.AuctionManager.CacheAuctionBagType = EAuctionItemType.E_Common;
    }
    /// <summary>
    /// Resets the scroll, clears the old rows, records the new type, rebuilds the rows for it and
    /// redraws. A type other than the three handled leaves the list empty, and the helper is
    /// refreshed with zero rows.
    /// </summary>
    private void RefreshBagList(EAuctionItemType eType)
    {
        this.m_BagWrapContentHelper.ResetScroll();
        this.m_CurBagItemList.Clear();
        this.m_EType = eType;
        switch (eType)
        {
            case EAuctionItemType.E_Common:
                this.GetCommonBagList();
                break;
            case EAuctionItemType.E_BenYuan:
                this.GetBenYuanBagList();
                break;
            case EAuctionItemType.E_JieYuan:
                this.GetJieYuanBagList();
                break;
        }
        // The count passed is the number of rows, not items: 7 items become 3 rows.
        if (this.m_CurBagItemList.Count > 0)
        {
            this.m_BagWrapContentHelper.Refresh(this.m_CurBagItemList.Count);
            return;
        }
        this.m_BagWrapContentHelper.Refresh(0);
    }
    /// <summary>
    /// Render callback for the wrap helper: nIndex is a row index into m_CurBagItemList and vObj is
    /// the pooled row object being reused. Rows past the data are hidden. Within a row, cells past
    /// the row's length or holding null are hidden, which is how the last partial row shows only 1
    /// or 2 cells.
    /// </summary>
    private void OnRenderWrapContent(GameObject vObj, int nIndex)
    {
        if (vObj == null)
        {
            return;
        }
        if (this.m_CurBagItemList.Count > 0)
        {
            if (nIndex < this.m_CurBagItemList.Count)
            {
                vObj.SetActive(true);
                List<object> rowItems = this.m_CurBagItemList[nIndex];
                Transform rowTr = vObj.transform;
                // Each row object needs at least three cell children, matching the three items per
                // row built by the Get...BagList methods.
                for (int i = 0; i < 3; i++)
                {
                    GameObject cellObj = rowTr.GetChild(i).gameObject;
                    if (i < rowItems.Count)
                    {
                        object cellData = rowItems[i];
                        if (cellData != null)
                        {
                            cellObj.SetActive(true);
                            // The cast follows m_EType, so the row list and m_EType must be set
                            // together, as RefreshBagList does.
                            EAuctionItemType eAuctionItemType = this.m_EType;
                            switch (eAuctionItemType)
                            {
                                case EAuctionItemType.E_Common:
                                    {
                                        CItem cItem = cellData as CItem;
                                        this.CheckAndAddComp<AuctionSaleItem>(cellObj, true, null).ChangeItem(cItem);
                                        break;
                                    }
                                case EAuctionItemType.E_BenYuan:
                                    {
                                        SMDBenYuanItemUnit sMDBenYuanItemUnit = cellData as SMDBenYuanItemUnit;
                                        this.CheckAndAddComp<AuctionSaleItem>(cellObj, true, null).ChangeItem(sMDBenYuanItemUnit);
                                        break;
                                    }
                                case EAuctionItemType.E_JieYuan:
                                    {
                                        SMDJieYuanItemUnit item = cellData as SMDJieYuanItemUnit;
                                        if (item != null)
                                        {
                                            // Drawing a JieYuan item marks it as no longer new.
                                            item.IsNew = false;
                                        }
                                        this.CheckAndAddComp<AuctionSaleItem>(cellObj, true, null).ChangeItem(item);
                                        break;
                                    }
                            }
                        }
                        else
                        {
                            cellObj.SetActive(false);
                        }
                    }
                    else
                    {
                        cellObj.SetActive(false);
                    }
                }
                return;
            }
            vObj.SetActive(false);
        }
    }
    /// <summary>
    /// Reacts to backpack updates only while the common bag is shown. The position is saved before
    /// RefreshBagList because that call resets the scroll; SpringPanel then moves the view back to
    /// the saved spot at strength 10, so the player keeps their place.
    /// </summary>
    private void UpdateCurBagByType()
    {
        if (this.m_EType == EAuctionItemType.E_Common)
        {
            this.vPos = this.m_BagScrollView.transform.localPosition;
            this.RefreshBagList(this.m_EType);
            SpringPanel.Begin(this.m_BagScrollView.gameObject, this.vPos, 10f);
        }
    }
    /// <summary>
    /// Filters the backpack through IsCanAuction and packs the items that pass, in backpack order,
    /// into rows of three. Example: 7 sellable items give fullRowCount 2 and restCount 1, so the
    /// rows hold items 0-2, 3-5 and 6.
    /// </summary>
    private void GetCommonBagList()
    {
        List<CItem> bagItems = GameManager.gameManager.PlayerDataPool.BackPack.GetList();
        List<CItem> saleItems = new List<CItem>();
        for (int i = 0; i < bagItems.Count; i++)
        {
            if (this.IsCanAuction(bagItems[i]))
            {
                saleItems.Add(bagItems[i]);
            }
        }
        int fullRowCount = saleItems.Count / 3;
        int restCount = saleItems.Count % 3;
        for (int i = 0; i < fullRowCount; i++)
        {
            List<object> row = new List<object>();
            for (int j = 0; j < 3; j++)
            {
                row.Add(saleItems[i * 3 + j]);
            }
            this.m_CurBagItemList.Add(row);
        }
        if (restCount > 0)
        {
            List<object> row = new List<object>();
            for (int k = 0; k < restCount; k++)
            {
                row.Add(saleItems[fullRowCount * 3 + k]);
            }
            this.m_CurBagItemList.Add(row);
        }
    }
    /// <summary>
    /// Same row packing as the common bag, but the sellable BenYuan items are first sorted with
    /// BenYuanItemCompare, so the rows follow the order given by BenYuanData.CompareTo.
    /// </summary>
    private void GetBenYuanBagList()
    {
        List<SMDBenYuanItemUnit> bagList = GameManager.gameManager.PlayerDataPool.BenYuanData.BagList;
        List<SMDBenYuanItemUnit> saleItems = new List<SMDBenYuanItemUnit>();
        for (int i = 0; i < bagList.Count; i++)
        {
            if (this.IsCanAuction(bagList[i]))
            {
                saleItems.Add(bagList[i]);
            }
        }
        NewWantSaleLogic.BenYuanItemCompare comparer = new NewWantSaleLogic.BenYuanItemCompare();
        saleItems.Sort(comparer);
        int fullRowCount = saleItems.Count / 3;
        int restCount = saleItems.Count % 3;
        for (int i = 0; i < fullRowCount; i++)
        {
            List<object> row = new List<object>();
            for (int j = 0; j < 3; j++)
            {
                row.Add(saleItems[i * 3 + j]);
            }
            this.m_CurBagItemList.Add(row);
        }
        if (restCount > 0)
        {
            List<object> row = new List<object>();
            for (int k = 0; k < restCount; k++)
            {
                row.Add(saleItems[fullRowCount * 3 + k]);
            }
            this.m_CurBagItemList.Add(row);
        }
    }
    /// <summary>
    /// Same as the BenYuan list, but sorted through Compare, which defers to JieYuanData.CompareTo.
    /// </summary>
    private void GetJieYuanBagList()
    {
        List<SMDJieYuanItemUnit> bagList = GameManager.gameManager.PlayerDataPool.JieYuanData.BagList;
        List<SMDJieYuanItemUnit> saleItems = new List<SMDJieYuanItemUnit>();
        for (int i = 0; i < bagList.Count; i++)
        {
            if (this.IsCanAuction(bagList[i]))
            {
                saleItems.Add(bagList[i]);
            }
        }
        saleItems.Sort(new Comparison<SMDJieYuanItemUnit>(this.Compare));
        int fullRowCount = saleItems.Count / 3;
        int restCount = saleItems.Count % 3;
        for (int i = 0; i < fullRowCount; i++)
        {
            List<object> row = new List<object>();
            for (int j = 0; j < 3; j++)
            {
                row.Add(saleItems[i * 3 + j]);
            }
            this.m_CurBagItemList.Add(row);
        }
        if (restCount > 0)
        {
            List<object> row = new List<object>();
            for (int k = 0; k < restCount; k++)
            {
                row.Add(saleItems[fullRowCount * 3 + k]);
            }
            this.m_CurBagItemList.Add(row);
        }
    }
    /// <summary>
    /// Comparison used to sort JieYuan items; the order is whatever JieYuanData.CompareTo defines.
    /// </summary>
    public int Compare(SMDJieYuanItemUnit x, SMDJieYuanItemUnit y)
    {
        return GameManager.gameManager.PlayerDataPool.JieYuanData.CompareTo(x, y);
    }
    /// <summary>
    /// Event-driven bag switch: rebuilds the list, sets the label for the three known types and
    /// caches the type on the auction manager. Unlike the BenYuan and JieYuan buttons, it makes no
    /// function-open check, plays no sound and leaves the selector panel as it is.
    /// </summary>
    private void SelectAuctionBagByType(EAuctionItemType eType)
    {
        this.m_EType = eType;
        this.RefreshBagList(this.m_EType);
        if (eType == EAuctionItemType.E_Common)
        {
            this.m_SelectBagLabel.text = StrDictionary.GetClientDictionaryString(1662114, Array.Empty<object>());
        }
        else if (eType == EAuctionItemType.E_BenYuan)
        {
            this.m_SelectBagLabel.text = StrDictionary.GetClientDictionaryString(1662115, Array.Empty<object>());
        }
        else if (eType == EAuctionItemType.E_JieYuan)
        {
            this.m_SelectBagLabel.text = StrDictionary.GetClientDictionaryString(1662116, Array.Empty<object>());
        }
        GameManager.gameManager.AuctionManager.CacheAuctionBagType = eType;
    }
    /// <summary>
    /// Same scroll-preserving refresh as UpdateCurBagByType, but it runs only while the JieYuan bag
    /// is shown.
    /// </summary>
    private void UpdateJieYuanBagList()
    {
        if (this.m_EType == EAuctionItemType.E_JieYuan)
        {
            this.vPos = this.m_BagScrollView.transform.localPosition;
            this.RefreshBagList(EAuctionItemType.E_JieYuan);
            SpringPanel.Begin(this.m_BagScrollView.gameObject, this.vPos, 10f);
        }
    }
    /// <summary>
    /// Same scroll-preserving refresh, run only while the BenYuan bag is shown.
    /// </summary>
    private void UpdateBenYuanBagList()
    {
        if (this.m_EType == EAuctionItemType.E_BenYuan)
        {
            this.vPos = this.m_BagScrollView.transform.localPosition;
            this.RefreshBagList(EAuctionItemType.E_BenYuan);
            SpringPanel.Begin(this.m_BagScrollView.gameObject, this.vPos, 10f);
        }
    }
    /// <summary>
    /// Coroutine: after the current frame has finished rendering, puts the bag root back at its
    /// local origin.
    /// </summary>
    private IEnumerator UpdateBag()
    {
       yield return new WaitForEndOfFrame();
       m_BagRoot.transform.localPosition = Vector3.zero;
    }

    /// <summary>
    /// A common item is sellable only when its item table row exists, is flagged as an auction item
    /// and the item is not bound. Then class 4 passes outright, and any other class also needs an
    /// entry in the auction item table. Example: an unbound class-2 item flagged for auction is
    /// still rejected if FB_AuctionItemProvider has no row for its ItemId.
    /// </summary>
    public bool IsCanAuction(CItem vItem)
    {
        if (vItem.GetCommonItemTab != null && vItem.GetCommonItemTab.IsAuctionItem)
        {
            if (vItem.BindFlag)
            {
                return false;
            }
            if (vItem.GetCommonItemTab.ClassID == 4)
            {
                return true;
            }
            if (FB_AuctionItemProvider.Instance.GetDataById(vItem.ItemId) != null)
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// A BenYuan item qualifies only if its base row exists, its Component is nonzero, and it is
    /// unbound, at level 0 and has no exp. Failing any one of these rejects it, for example a
    /// level-0 item with 1 exp.
    /// </summary>
    public bool IsCanAuction(SMDBenYuanItemUnit vItem)
    {
        FB_BenYuanItemBase itemBase = FB_BenYuanItemBaseProvider.Instance.GetDataById(vItem.Id);
        if (itemBase!=null)
        {
            if (itemBase.Component==0||vItem.IsBind||vItem.Level!=0||vItem.Exp>0)
            {
                return false;
            }
            return true;
        }
        return false;
    }
    /// <summary>
    /// A JieYuan item needs a base row with a nonzero Component; its bind state is not checked
    /// here.
    /// </summary>
    public bool IsCanAuction(SMDJieYuanItemUnit vItem)
    {
        FB_JieYuanBase fBJieYuanBase = FB_JieYuanBaseProvider.Instance.GetDataById(vItem.Id);
        if (fBJieYuanBase != null)
        {
            if (fBJieYuanBase.Component == 0)
            {
                return false;
            }
            return true;
        }
        return false;
    }
    /// <summary>
    /// Plays the click sound and asks the auction manager for the deal record.
    /// </summary>
    public void DealBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
        GameManager.gameManager.AuctionManager.GetDealRecord();
    }
    /// <summary>
    /// Opening the selector turns the arrow to 180 degrees. CloseSelectBagPanel turns it back to 0,
    /// and each of the three bag buttons calls it after handling the choice.
    /// </summary>
    public void ShowSelectBagPanel()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
        this.m_SelectBagPanel.SetActive(true);
        this.m_SelectBagArrow.transform.localEulerAngles = m_ArrowDown;
    }
    public void CloseSelectBagPanel()
    {
        this.m_SelectBagPanel.SetActive(false);
        this.m_SelectBagArrow.transform.localEulerAngles = m_ArrowUp;
    }
    /// <summary>
    /// Switching to the common bag needs no unlock check; the type, label text, cached type and
    /// closed selector are updated together.
    /// </summary>
    public void CommonBagBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
        this.m_EType = EAuctionItemType.E_Common;
        this.RefreshBagList(this.m_EType);
        this.m_SelectBagLabel.text = StrDictionary.GetClientDictionaryString(1662114, Array.Empty<object>());
        GameManager.gameManager.AuctionManager.CacheAuctionBagType = EAuctionItemType.E_Common;
        this.CloseSelectBagPanel();
    }
    /// <summary>
    /// The BenYuan bag is gated by bit 175 of the player's FunctionOpen flags. When that bit is
    /// off, the locked tip from function row 175 is shown if the row exists, the selector closes,
    /// and the current bag and m_EType stay unchanged.
    /// </summary>
    public void BenYuanBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
        if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, 175))
        {
            FB_FunctionBase functionBase = FB_FunctionBaseProvider.Instance.GetDataById(175);
            if (functionBase != null)
            {
                MessageTipManager.ShowTips(functionBase.LockedTipsID, Array.Empty<object>());
            }
            this.CloseSelectBagPanel();
            return;
        }
        this.m_EType = EAuctionItemType.E_BenYuan;
        this.RefreshBagList(this.m_EType);
        this.m_SelectBagLabel.text = StrDictionary.GetClientDictionaryString(1662115, Array.Empty<object>());
        GameManager.gameManager.AuctionManager.CacheAuctionBagType = EAuctionItemType.E_BenYuan;
        this.CloseSelectBagPanel();
    }
    /// <summary>
    /// Same gate as BenYuanBtnOnClick, using bit and function row 190, for the JieYuan bag.
    /// </summary>
    public void JieYuanBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
        if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, 190))
        {
            FB_FunctionBase functionBase = FB_FunctionBaseProvider.Instance.GetDataById(190);
            if (functionBase != null)
            {
                MessageTipManager.ShowTips(functionBase.LockedTipsID, Array.Empty<object>());
            }
            this.CloseSelectBagPanel();
            return;
        }
        this.m_EType = EAuctionItemType.E_JieYuan;
        this.RefreshBagList(this.m_EType);
        this.m_SelectBagLabel.text = StrDictionary.GetClientDictionaryString(1662116, Array.Empty<object>());
        GameManager.gameManager.AuctionManager.CacheAuctionBagType = EAuctionItemType.E_JieYuan;
        this.CloseSelectBagPanel();
    }
    /// <summary>
    /// Hides all three selection markers and then shows only the one for m_EType; an unknown type
    /// leaves all three hidden.
    /// </summary>
    private void SetSelectState()
    {
        this.normalSelect.SetActive(false);
        this.benYuanSelect.SetActive(false);
        this.jieYuanSelect.SetActive(false);
        switch (this.m_EType)
        {
            case EAuctionItemType.E_Common:
                this.normalSelect.SetActive(true);
                break;
            case EAuctionItemType.E_BenYuan:
                this.benYuanSelect.SetActive(true);
                break;
            case EAuctionItemType.E_JieYuan:
                this.jieYuanSelect.SetActive(true);
                break;
        }
    }
    /// <summary>
    /// Adapter so List.Sort can use BenYuanData.CompareTo as an IComparer.
    /// </summary>
    private class BenYuanItemCompare : IComparer<SMDBenYuanItemUnit>
    {
        public int Compare(SMDBenYuanItemUnit x, SMDBenYuanItemUnit y)
        {
            return GameManager.gameManager.PlayerDataPool.BenYuanData.CompareTo(x, y);
        }
    }
}
