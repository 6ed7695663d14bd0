/*
 * Drives a nine-cell prize box screen. It copies the player's saved box state from the data pool
 * into its temp_ fields and builds a grid of selectable prize rows from the table row that this
 * state names. It sends CG_TianJiBaoGe_Ask requests whose Type picks the action: 2 to refresh, 3
 * to confirm the chosen row and 4 to reset. Server replies arrive as events, which re-read the
 * data pool and redraw the buttons, the selection and the sub-panels. Once a row is confirmed,
 * TianJiOptionPanel shows the nine cells for that prize, and each cell-opening event is forwarded
 * to it.
 */
using System.Collections.Generic;
using Games.Item;
using Games.Network;
using Games.UI;
using Shark;
using UnityEngine;

public class TianJiBoxPanel : ComponentBase
{
    UnityEngine.GameObject m_TianJiItem;
    UIGrid m_Grid;
    UnityEngine.GameObject m_ResetPanel;
    UnityEngine.GameObject m_ConfirmPanel;
    TianJiOptionPanel m_OptionPanel;
    UILabel m_ConfirmBtnLabel;
    UIButton m_RefreshBtn;
    UIButton m_ResetBtn;
    UILabel m_RefreshPriceLabel;
    UILabel m_ResetCountLabel;
    UILabel m_ResetTipLabel;
    UIMoneyOpt m_Money;

    /// <summary>
    /// GetData overwrites these temp_ fields, and the config reads in OnEnable overwrite the two
    /// prices, so the initial values only matter before OnEnable runs.
    /// </summary>
    private int temp_TableID = -1;
    private int temp_StepIndex = 1;
    private int temp_ConfirmItemIndex = -1;
    /// <summary>
    /// Holds 1 while no row is confirmed, which enables refresh and makes the confirm button open
    /// the confirm dialog. It holds 0 after confirmation, which blocks refresh and makes confirm
    /// reopen the cell panel.
    /// </summary>
    private int temp_ConfirmCount = 1;
    private int temp_ResetCount = 2;
    /// <summary>
    /// This same array instance is handed to the option panel, and GetData refills it element by
    /// element, so the panel's stored reference sees later cell states.
    /// </summary>
    private int[] temp_CellState = new int[9];
    private int temp_WinIndex = -1;
    private int temp_RefreshPrice = 50;
    private int temp_ResetPrice = 50;

    /// <summary>
    /// The rows are created by the first UpdateItemList call and reused afterwards. m_SelectItem is
    /// the highlighted row, or null when nothing is selected.
    /// </summary>
    private List<TianJiItem> m_Items = null;
    private TianJiItem m_SelectItem = null;

    /// <summary>
    /// Widgets are bound by fixed positions in the attribute lists, so these indices must match the
    /// prefab's list order.
    /// </summary>
    void InitInspector()
	{
        var _attributeList = GetAttrList();

        m_TianJiItem = _attributeList.m_lstGameObj[1];
        m_Grid = _attributeList.m_lstGameObj[2].GetComponent<UIGrid>();
        m_ResetPanel = _attributeList.m_lstGameObj[3];
        m_ConfirmPanel = _attributeList.m_lstGameObj[4];
        m_OptionPanel = this.CheckAndAddComp<TianJiOptionPanel>(_attributeList.m_lstGameObj[5]);
        m_Money = this.CheckAndAddComp<UIMoneyOpt>(_attributeList.m_lstGameObj[6]);

        // Both sub-panels need a child named "UICommonTitle4" whose close callback only hides that
        // sub-panel. If the child is renamed, Find returns null and setup fails here.
        Transform resetTitleTrans = m_ResetPanel.transform.Find("UICommonTitle4");
        UICommonTitle resetTitle = this.CheckAndAddComp<UICommonTitle>(resetTitleTrans.gameObject);
        resetTitle.Init();
        resetTitle.closeCallBack = OnCloseResetPanel;
        resetTitle.SetTitle(StrDictionary.GetClientDictionaryString(30075006));

        Transform confirmTitleTrans = m_ConfirmPanel.transform.Find("UICommonTitle4");
        UICommonTitle confirmTitle = this.CheckAndAddComp<UICommonTitle>(confirmTitleTrans.gameObject);
        confirmTitle.Init();
        confirmTitle.closeCallBack = OnCloseConfirmPanel;
        confirmTitle.SetTitle(StrDictionary.GetClientDictionaryString(30075000));


        // Button 2 only opens the dialog or the cell panel. Button 3 (OnClickReconfirm) sends the
        // actual confirm request, and button 5 sends the reset.
        _attributeList.m_lstUIButton[0].onClick.Add(new EventDelegate(this.OnClickReset));
        _attributeList.m_lstUIButton[1].onClick.Add(new EventDelegate(this.OnClickRefresh));
        _attributeList.m_lstUIButton[2].onClick.Add(new EventDelegate(this.OnClickConfirm));
        _attributeList.m_lstUIButton[3].onClick.Add(new EventDelegate(this.OnClickReconfirm));
        _attributeList.m_lstUIButton[5].onClick.Add(new EventDelegate(this.OnClickConfirmReset));
        _attributeList.m_lstUIButton[6].onClick.Add(new EventDelegate(this.OnClickInfo));
        _attributeList.m_lstUIButton[7].onClick.Add(new EventDelegate(this.OnClickClose));

        m_ResetBtn = _attributeList.m_lstUIButton[0];
        m_RefreshBtn = _attributeList.m_lstUIButton[4];

        m_ConfirmBtnLabel = _attributeList.m_lstLabel[0];
        m_RefreshPriceLabel = _attributeList.m_lstLabel[1];
        m_ResetCountLabel = _attributeList.m_lstLabel[2];
        m_ResetTipLabel = _attributeList.m_lstLabel[3];
    }

    // Use this for initialization
    public override void Awake()
    {
        // Setup, OnEnable and Start run in this order, so the widgets bound in InitInspector exist
        // before OnEnable uses them.
        this.InitInspector();
        this.OnEnable();
        this.Start();
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        // Calling OnDisable here unregisters the event handlers when the panel is destroyed.
        this.OnDisable();
    }

    void Start()
    {
        m_Money.InitBtn(MONEYTYPE.GAMEGOLD, MONEYTYPE.BIND_YUANBAO, MONEYTYPE.YUANBAO, MONEYTYPE.MONEYTYPE_END, MONEYTYPE.MONEYTYPE_END);
        m_Money.InitBtnAddShow(false, false, true, false, false);
    }

    public override void OnEnable()
    {
		//红点见面自动关闭
		GameManager.gameManager.PlayerDataPool.TianJiBaoGeRedPoint = false;
        // The order of these calls matters. The prices are read before SetRefreshBtnState prints
        // temp_RefreshPrice. GetData runs before UpdateItemList because the table row comes from
        // temp_TableID. UpdateItemList runs before SetConfirmItem because SetConfirmItem indexes
        // m_Items.
        m_ResetPanel.SetActive(false);
        m_ConfirmPanel.SetActive(false);
        m_OptionPanel.SetRootObjActive(false);

        // Client config entries 2710 and 2711 give the refresh and reset prices; OnClickReset
        // shows entry 2712 next to the remaining reset count.
        temp_RefreshPrice = FB_ClientConfigProvider.Instance.GetDataById(2710).Param;
        temp_ResetPrice = FB_ClientConfigProvider.Instance.GetDataById(2711).Param;
        GetData();
        UpdateItemList(temp_StepIndex);
        SetConfirmBtnText();
        SetResetBtnState();
        SetRefreshBtnState();
        SetConfirmItem();

        CEventManager.Instance.RegisterEvent(EEventType.Event_TianJiBaoHe_Sync, OnEvent_TianJiBaoHe_Sync);
        CEventManager.Instance.RegisterEvent(EEventType.Event_TianJiBaoHe_Reset, OnEvent_TianJiBaoHe_Reset);
        CEventManager.Instance.RegisterEvent(EEventType.Event_TianJiBaoHe_Refresh, OnEvent_TianJiBaoHe_Refresh);
        CEventManager.Instance.RegisterEvent(EEventType.Event_TianJiBaoHe_Confirm, OnEvent_TianJiBaoHe_Confirm);
        CEventManager.Instance.RegisterEvent<int, bool>(EEventType.Event_TianJiBaoHe_OpenCell, OnEvent_TianJiBaoHe_OpenCell);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_TianJiBaoHe_Sync, OnEvent_TianJiBaoHe_Sync);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_TianJiBaoHe_Reset, OnEvent_TianJiBaoHe_Reset);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_TianJiBaoHe_Refresh, OnEvent_TianJiBaoHe_Refresh);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_TianJiBaoHe_Confirm, OnEvent_TianJiBaoHe_Confirm);
        CEventManager.Instance.UnRegisterEvent<int, bool>(EEventType.Event_TianJiBaoHe_OpenCell, OnEvent_TianJiBaoHe_OpenCell);
    }

    /// <summary>
    /// Copies nine BoxStatus entries, so the data pool array must hold at least nine.
    /// </summary>
    private void GetData()
    {
        var dataPool_TianJi = GameManager.gameManager.PlayerDataPool.TianJiBaoGeData;
        temp_TableID = dataPool_TianJi.TableID;
        temp_StepIndex = dataPool_TianJi.CurrentSet;
        temp_ConfirmItemIndex = dataPool_TianJi.PrizeItem;
        temp_ConfirmCount = dataPool_TianJi.Confirm;
        temp_ResetCount = dataPool_TianJi.ResetTimes;
        temp_WinIndex = dataPool_TianJi.PrizePosition;

        for (int i = 0; i < 9; i++)
        {
            temp_CellState[i] = dataPool_TianJi.BoxStatus[i];
        }
    }

    //根据确认锁定之后的结果确定状态
    private void SetConfirmItem()
    {
        // When a confirmed index exists, that row is highlighted and becomes m_SelectItem, which
        // OnClickConfirm and OnEvent_TianJiBaoHe_Confirm then read. The index must be below
        // m_Items.Count.
        if (temp_ConfirmItemIndex >= 0)
        {
            for (int i = 0; i < m_Items.Count; ++i)
            {
                m_Items[i].SetEnabled(false);
                m_Items[i].SetSelect(i == temp_ConfirmItemIndex);
            }

            m_SelectItem = m_Items[temp_ConfirmItemIndex];
        }
        else
        {
            for (int i = 0; i < m_Items.Count; ++i)
            {
                m_Items[i].SetEnabled(true);
                m_Items[i].SetSelect(false);
            }
        }
    }

    //便于扩展，读表数据存在这里
    private void UpdateItemList(int setIndex)
    {
        // Rows are created only on the first call, one for each table entry whose item id is
        // non-negative. Later calls, such as after a refresh, re-init the existing rows from the
        // current table row.
        var data = FB_TianJiBaoGeProvider.Instance.GetDataById(temp_TableID);

        if (m_Items == null)
        {
            m_Items = new List<TianJiItem>();
            for (int i = 0; i < data.ItemIDListLength; i++)
            {
                if (data.GetItemIDList(i) >= 0)
                {
                    var item = NGUITools.AddChild(m_Grid.gameObject, m_TianJiItem);
                    m_Items.Add(this.CheckAndAddComp<TianJiItem>(item));
                }
            }
        }

        for (int i = 0; i < m_Items.Count; ++i)
        {
            m_Items[i].SetEnabled(true);
            // The row index i passed here is what OnClickReconfirm later sends as the confirm
            // parameter.
            m_Items[i].Init(i, this, data.GetItemIDList(i), data.GetItemNumberList(i),
                data.GetMoneyTypeList(i), data.GetPriceList(i), data.GetPriceSaleList(i));
        }
    }

    void OnClickClose()
    {
        UIManager.CloseUI(UIInfo.TianJiBaoHePanel);
    }

    void OnClickReset()
    {
        UIAnimationUtil.AddPopUIAnimation(UIAnimationUtil.AnimationType.ANIMATION_POP, m_ResetPanel);
        // The format fills in the remaining reset count and config entry 2712.
        m_ResetCountLabel.text = string.Format(StrDictionary.GetClientDictionaryString(30075008), temp_ResetCount, FB_ClientConfigProvider.Instance.GetDataById(2712).Param);
		m_ResetTipLabel.text = StrDictionary.GetClientDictionaryString(30075007);
    }

    void OnClickRefresh()
    {
        // Refreshing is ignored once a row is confirmed (count 0).
        if (temp_ConfirmCount == 0)
        {
            return;
        }
        else
        {

            // When bound currency is short, the gap is covered from unbound currency. For example,
            // price 50 with 30 bound gives needMoney 20: if unbound is at least 20, a confirm box
            // shows 20 and sends on OK, otherwise tip 11413 appears. With enough bound currency,
            // the same Type 2 request is sent directly.
            if (GameManager.gameManager.PlayerDataPool.Money.GetMoney_BindYuanBao() < temp_RefreshPrice)
            {
                int needMoney = temp_RefreshPrice - (int)GameManager.gameManager.PlayerDataPool.Money.GetMoney_BindYuanBao();
                if (GameManager.gameManager.PlayerDataPool.Money.GetMoney_YuanBao() >= needMoney)
                {

                    MessageBoxLogic.OpenOKCancelBox(StrDictionary.GetClientDictionaryString(740125, needMoney),
                        null, delegate (object param) {
                            CG_TianJiBaoGe_Ask result = new CG_TianJiBaoGe_Ask();
                            result.Type = 2;
                            result.Param = 0;
                            NetworkSystem.Instance.SendMessage(result);
                        });
                }
                else
                {

                    MessageTipManager.ShowTips(11413);
                }
                return;
            }
            else
            {
                CG_TianJiBaoGe_Ask result = new CG_TianJiBaoGe_Ask();
                result.Type = 2;
                result.Param = 0;
                NetworkSystem.Instance.SendMessage(result);
            }

        }
    }

    void OnClickConfirm()
    {
        // Before confirmation a selected row is required. After confirmation, the cell panel
        // reopens with the row SetConfirmItem chose, priced and typed by the confirmed index.
        if (temp_ConfirmCount == 1)
        {
            if (m_SelectItem == null)
            {
                MessageTipManager.ShowTips(30075012);
                return;
            }

            UIAnimationUtil.AddPopUIAnimation(UIAnimationUtil.AnimationType.ANIMATION_POP, m_ConfirmPanel);
        }
        else
        {
            var data = FB_TianJiBaoGeProvider.Instance.GetDataById(temp_TableID);
            LogModule.DebugLog("data.RewardID = " + data.RewardID);
            LogModule.DebugLog("data.RewardNumber = " + data.RewardNumber);
            m_OptionPanel.Open(m_SelectItem.ItemId, m_SelectItem.ItemCount,
                data.RewardID, data.RewardNumber, temp_CellState, temp_WinIndex, data.GetPriceSaleList(temp_ConfirmItemIndex), data.GetMoneyTypeList(temp_ConfirmItemIndex));

        }
    }

    /// <summary>
    /// Sends Type 3 with the selected row's index. m_SelectItem must not be null, which
    /// OnClickConfirm checked before opening this dialog.
    /// </summary>
    void OnClickReconfirm()
    {
        var _result = new CG_TianJiBaoGe_Ask();
        _result.Type = 3;
        _result.Param = m_SelectItem.Index;
        NetworkSystem.Instance.SendMessage(_result);
    }

    /// <summary>
    /// A reset needs at least one remaining reset and enough unbound currency for temp_ResetPrice;
    /// otherwise a tip is shown and nothing is sent.
    /// </summary>
    void OnClickConfirmReset()
    {
        if (temp_ResetCount <= 0)
        {
            MessageTipManager.ShowTips(30075010);
            return;
        }

        if (GameManager.gameManager.PlayerDataPool.Money.GetMoney_YuanBao() < temp_ResetPrice)
        {
            MessageTipManager.ShowTips(30075011);
            return;
        }

        var _result = new CG_TianJiBaoGe_Ask();
        _result.Type = 4;
        _result.Param = 0;
        NetworkSystem.Instance.SendMessage(_result);
    }

    void OnClickInfo()
    {
        var _data = FB_UIInfoProvider.Instance.GetDataById(UIInfo.TianJiBaoHePanel);
		string _titleStr = StrDictionary.GetClientDictionaryString(_data.GetMoreInfoTitleIdList(0));
		HelpTipsUI.OpenWaitBox(StrDictionary.GetClientDictionaryString(_data.GetMoreInfoContentIdList(0)), _titleStr);
    }

    void OnCloseResetPanel()
    {
        m_ResetPanel.SetActive(false);
    }

    void OnCloseConfirmPanel()
    {
        m_ConfirmPanel.SetActive(false);
    }

    /// <summary>
    /// Keeps a single selection: it clears the old highlight before setting the new one, and
    /// passing null just clears it.
    /// </summary>
    public void SelectItem(TianJiItem item)
    {
        if (m_SelectItem != null)
        {
            m_SelectItem.SetSelect(false);
        }
        m_SelectItem = item;
        if (m_SelectItem != null)
        {
            m_SelectItem.SetSelect(true);
        }
    }

    void SetConfirmBtnText()
    {
        m_ConfirmBtnLabel.text = temp_ConfirmCount == 1 ? StrDictionary.GetClientDictionaryString(30075002) : StrDictionary.GetClientDictionaryString(30075003);
    }

    void SetRefreshBtnState()
    {
        // Every sprite state gets the same name, so the button looks the same when hovered or
        // pressed. It is light blue and clickable only while no row is confirmed.
        m_RefreshBtn.gameObject.GetComponent<UISprite>().spriteName = temp_ConfirmCount == 1 ? "ButtonLightBlue" : "ButtonGray";
        m_RefreshBtn.pressedSprite = temp_ConfirmCount == 1 ? "ButtonLightBlue" : "ButtonGray";
        m_RefreshBtn.hoverSprite = temp_ConfirmCount == 1 ? "ButtonLightBlue" : "ButtonGray";
        m_RefreshBtn.disabledSprite = temp_ConfirmCount == 1 ? "ButtonLightBlue" : "ButtonGray";
        m_RefreshBtn.normalSprite = temp_ConfirmCount == 1 ? "ButtonLightBlue" : "ButtonGray";
        m_RefreshBtn.isEnabled = temp_ConfirmCount == 1;
        m_RefreshPriceLabel.text = temp_RefreshPrice.ToString();
    }

    void SetResetBtnState()
    {
        // The reset button is visible only after confirmation and once a winning position is known
        // (temp_WinIndex >= 0). It is grey and disabled when no resets remain.
        m_ResetBtn.gameObject.SetActive(temp_ConfirmCount == 0 && temp_WinIndex >= 0);
        m_ResetBtn.gameObject.GetComponent<UISprite>().spriteName = temp_ResetCount > 0 ? "ButtonBlue" : "ButtonGray";
        m_ResetBtn.pressedSprite = temp_ResetCount > 0 ? "ButtonBlue" : "ButtonGray";
        m_ResetBtn.hoverSprite = temp_ResetCount > 0 ? "ButtonBlue" : "ButtonGray";
        m_ResetBtn.disabledSprite = temp_ResetCount > 0 ? "ButtonBlue" : "ButtonGray";
        m_ResetBtn.normalSprite = temp_ResetCount > 0 ? "ButtonBlue" : "ButtonGray";
        m_ResetBtn.isEnabled = temp_ResetCount > 0;
    }

    /// <summary>
    /// Sync does a full redraw and closes every sub-panel.
    /// </summary>
    void OnEvent_TianJiBaoHe_Sync()
    {
        GetData();
        SelectItem(null);
        SetConfirmBtnText();
        SetResetBtnState();
        SetRefreshBtnState();
        UpdateItemList(temp_StepIndex);
        m_ResetPanel.SetActive(false);
        m_ConfirmPanel.SetActive(false);
        m_OptionPanel.SetRootObjActive(false);
    }

    /// <summary>
    /// Reset keeps the rows' content without calling UpdateItemList; it clears the selection,
    /// re-enables the rows and refreshes the balances.
    /// </summary>
    void OnEvent_TianJiBaoHe_Reset()
    {
        GetData();
        SelectItem(null);
        SetConfirmBtnText();
        SetResetBtnState();
        SetRefreshBtnState();
        m_ResetPanel.SetActive(false);
        for (int i = 0; i < m_Items.Count; ++i)
        {
            m_Items[i].SetEnabled(true);
        }
        m_Money.RefreshAll();
    }

    /// <summary>
    /// Refresh reloads the row contents from the table row and clears the selection.
    /// </summary>
    void OnEvent_TianJiBaoHe_Refresh()
    {
        GetData();
        SelectItem(null);
        UpdateItemList(temp_StepIndex);
        m_Money.RefreshAll();
    }

    /// <summary>
    /// SetConfirmItem must run before Open below, because it sets m_SelectItem to the confirmed row
    /// whose item the panel shows.
    /// </summary>
    void OnEvent_TianJiBaoHe_Confirm()
    {
        GetData();
        SetConfirmBtnText();
        SetResetBtnState();
        SetRefreshBtnState();
        SetConfirmItem();
        m_ConfirmPanel.SetActive(false);

        var data = FB_TianJiBaoGeProvider.Instance.GetDataById(temp_TableID);
        m_OptionPanel.Open(m_SelectItem.ItemId, m_SelectItem.ItemCount, 
            data.RewardID, data.RewardNumber, temp_CellState, temp_WinIndex, data.GetPriceSaleList(temp_ConfirmItemIndex), data.GetMoneyTypeList(temp_ConfirmItemIndex));
    }

    /// <summary>
    /// Re-reading the data lets the reset button appear once a win position is known; the animation
    /// itself is left to the option panel.
    /// </summary>
    void OnEvent_TianJiBaoHe_OpenCell(int index, bool win)
    {
        GetData();
        SetResetBtnState();
        m_OptionPanel.OnEvent_TianJiBaoHe_OpenCell(index, win);
        m_Money.RefreshAll();
    }
}
