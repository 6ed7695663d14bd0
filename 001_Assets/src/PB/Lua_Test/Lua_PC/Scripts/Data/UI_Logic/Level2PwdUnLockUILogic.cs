/*
 * Shows a password prompt and, once the server confirms the password, carries out the action that
 * asked for it. Other panels fire Event_UpdateLevel2PwdSelectUIType first, with an unlock type and
 * an optional integer; the handler stores both. The confirm button sends the typed text in a
 * CG_SetLevel2Pwd_Ask. When Event_Level2PwdRet arrives, the panel closes itself and
 * OnExitLevel2PwdUnLockPanel switches on the stored type. Each branch resumes the pending action:
 * it either calls back into the panel that is still open, or opens an OK/Cancel box whose static
 * callback sends the real request. Those callbacks check money again at click time and open the
 * buy-currency panel when funds are short.
 */
using System;
using UnityEngine;
using Games.Item;
using Games.Items;
using Games;
using Games.GlobeDefine;
using Games.LogicObj;
using Shark;

public class Level2PwdUnLockUILogic:ComponentBase
{
	/// <summary>
	/// Text field holding the typed password; its value goes straight into the request and is
	/// cleared to an empty string in OnDisable.
	/// </summary>
	private UIInput m_Input;
	private UILabel m_DescLabel;
	/// <summary>
	/// Which deferred action runs after the password succeeds. Only SetCurSelectUIType writes it,
	/// so until that event fires it keeps the enum's default value.
	/// </summary>
	private ELevel2PwdUnLockType m_curSelectUIType;

	/// <summary>
	/// Shared title bar, initialised with this panel's UIInfo and three currency displays.
	/// </summary>
	private UICommonTitle m_title;

	/// <summary>
	/// Widgets are bound before the event handlers are registered, so m_Input is assigned before
	/// OnDisable can ever clear it.
	/// </summary>
	public override void Awake()
	{
		SetAttributes();
		OnEnable();
	}
	
	/// <summary>
	/// Binds widgets by index from the attribute list. Game object 0 must carry UIInput and a
	/// UIButton, 1 a UILabel, 2 the title, and button 0 is confirm. Reordering the list in the
	/// prefab silently rebinds them.
	/// </summary>
	void	SetAttributes()	
	{
		AttributeList tAttrList = GetAttrList();
		m_Input				= tAttrList.m_lstGameObj[0].GetComponent<UIInput>();
		m_DescLabel    		= tAttrList.m_lstGameObj[1].GetComponent<UILabel>();

		// CheckAndAddComp is used here, where the other two widgets use GetComponent.
		m_title = this.CheckAndAddComp<UICommonTitle>(tAttrList.m_lstGameObj[2]);
		m_title.Init(UIInfo.Level2PwdUnLockUILogic, true, false,
			MONEYTYPE.MoneyType_BindZuanShi,
			MONEYTYPE.moneyType_ShengWangWeight,
			MONEYTYPE.MoneyType_Gold);
		// The confirm button only sends the request; the deferred action waits for the server
		// reply event.
		tAttrList.m_lstUIButton[0].onClick.Add(new EventDelegate(OnClickTrue));
		m_DescLabel.text = StrDictionary.GetClientDictionaryString("#{1669395}");
        // Clicks on the input field only play a sound; they need the UIButton on the same object
        // as the UIInput.
        m_Input.GetComponent<UIButton>().onClick.Add(new EventDelegate(InputClick));
    }

    /// <summary>
    /// Extra integer that arrives with the unlock type. Only UI_SkipMission reads it, as a mission
    /// id that must be positive.
    /// </summary>
    private int m_param = 0;   // 扩展参数 int
    /// <summary>
    /// Both subscriptions must stay paired with the UnRegisterEvent calls in OnDisable, using the
    /// same generic arguments, or handlers stay attached after the panel closes.
    /// </summary>
    public override void OnEnable()
	{
		CEventManager.Instance.RegisterEvent<int,int>(EEventType.Event_UpdateLevel2PwdSelectUIType, SetCurSelectUIType);
		CEventManager.Instance.RegisterEvent(EEventType.Event_Level2PwdRet,Level2PwdRet);
	}
	
	/// <summary>
	/// Clears the field after unsubscribing so the next opening starts with an empty password.
	/// </summary>
	public override void OnDisable()
	{
		CEventManager.Instance.UnRegisterEvent<int,int>(EEventType.Event_UpdateLevel2PwdSelectUIType, SetCurSelectUIType);
		CEventManager.Instance.UnRegisterEvent(EEventType.Event_Level2PwdRet,Level2PwdRet);
		m_Input.value = "";
	}

    // 重置二级密码,通知成功则关闭................
    public void Level2PwdRet()
    {
        UIManager.CloseUI(UIInfo.Level2PwdUnLockUILogic);
        OnExitLevel2PwdUnLockPanel();
    }

	/// <summary>
	/// Only gives click feedback; the typed text is read later in OnClickTrue.
	/// </summary>
	void InputClick()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect((int)SoundEffectTable.UI_CLICK);
	}
	
	/// <summary>
	/// Sends the text exactly as typed with type Set. No length or emptiness check happens on the
	/// client; the server reply decides whether Level2PwdRet fires.
	/// </summary>
	public void OnClickTrue()
	{
        GameManager.gameManager.SoundManager.PlaySoundEffect((int)SoundEffectTable.UI_CLICK_Common);

        CG_SetLevel2Pwd_Ask tMsg = new CG_SetLevel2Pwd_Ask();
        tMsg.Level2PwdType = (int)ELevel2PwdSetType.Set;
		tMsg.strParam_1 = m_Input.value;
		
		NetworkSystem.Instance.SendMessage(tMsg);
	}

	/// <summary>
	/// The int is cast to the enum without a range check. A value matching no case makes
	/// OnExitLevel2PwdUnLockPanel do nothing. Param overwrites m_param on every call, including
	/// with 0.
	/// </summary>
	void SetCurSelectUIType(int uiType ,  int Param)
	{
		m_curSelectUIType = (ELevel2PwdUnLockType)uiType;

        m_param = Param;
    }

    /// <summary>
    /// Dispatches the action that was waiting for the password. Most branches look up the owning
    /// panel again through UIManager and do nothing if it is no longer open. A few branches end
    /// with return on missing data instead of break, which has the same effect since nothing
    /// follows the switch.
    /// </summary>
    void OnExitLevel2PwdUnLockPanel()
    {
        ELevel2PwdUnLockType temType = m_curSelectUIType;

        switch (temType)
        {
            // Re-runs the donation on the guild warehouse panel, which still holds the chosen
            // item.
            case ELevel2PwdUnLockType.UI_GuildWarehouseDonate:
                GameObject tGuildWarehouseWindow = UIManager.GetUIByUIInfo(UIInfo.GuildWarehousePanel);
                if (tGuildWarehouseWindow != null)
                {
                    GuildWarehousePanel tGuildWarehouseCtrl = this.CheckAndAddComp<GuildWarehousePanel>(tGuildWarehouseWindow);
                    tGuildWarehouseCtrl.OnDonation();
                }
                break;
            // Re-triggers the sale button of the auction entry the auction panel had selected when
            // the password was requested.
            case ELevel2PwdUnLockType.UI_AutionPutAway:
                GameObject tAuctionUIControlWindow = UIManager.GetUIByUIInfo(UIInfo.AuctionUI);
                if (tAuctionUIControlWindow != null)
                {
                    NewAuctionUIControl tNewAuctionControl = this.CheckAndAddComp<NewAuctionUIControl>(tAuctionUIControlWindow);
                    tNewAuctionControl.m_curSelectSaleUIItemCtrl.AuctionItemBtnOnClick();
                }
                break;
            // Same as above but for the buy entry held in m_curSelectBuyItem.
            case ELevel2PwdUnLockType.UI_AutionBuyByPassword:
                GameObject tAuctionUIControlWindow1 = UIManager.GetUIByUIInfo(UIInfo.AuctionUI);
                if (tAuctionUIControlWindow1 != null)
                {
                    NewAuctionUIControl tNewAuctionControl = this.CheckAndAddComp<NewAuctionUIControl>(tAuctionUIControlWindow1);
                    tNewAuctionControl.m_curSelectBuyItem.BuyBtnOnClick();
                }
                break;
            // Fires the decompose confirmation with the item the bag stored in
            // m_curSelectCitemForLevel2PwdUnLock before asking for the password.
            case ELevel2PwdUnLockType.UI_EquipSplit:
                GameObject tBagWindow = UIManager.GetUIByUIInfo(UIInfo.BagUI);
                if (tBagWindow != null)
                {
                    UIBagCtrl tBagCtrl = this.CheckAndAddComp<UIBagCtrl>(tBagWindow);
                    CEventManager.Instance.FireEvent(EEventType.Event_ShowEquipDecomposeMsgBox, tBagCtrl.m_curSelectCitemForLevel2PwdUnLock);
                }
                break;
            // The item is read while the bag is open and captured by the delegate. The jump event
            // fires only after the auction UI finishes loading, so its listener exists when the
            // event arrives.
            case ELevel2PwdUnLockType.UI_Auction:
                GameObject tBagWindow1 = UIManager.GetUIByUIInfo(UIInfo.BagUI);
                if (tBagWindow1 != null)
                {
                    CItem tCurCItem = ComponentFactory.Inst.GetComponent<UIBagCtrl>(tBagWindow1).m_curSelectCitemForLevel2PwdUnLock;

                    UILoadTask.OnOpenUIDelegate uiTask = delegate(bool bSynnc, object[] vParam)
                    {
                        CEventManager.Instance.FireEvent<object, EAuctionItemType>(EEventType.Event_JumpWantSaleUIStep0, tCurCItem, EAuctionItemType.EquipAuction);
                    };
                    UIManager.ShowUI(UIInfo.AuctionUI, uiTask);
                }
                break;
            // Asks for confirmation and passes the bag's selected item as the box parameter, so
            // AbandonItem receives it as its argument.
            case ELevel2PwdUnLockType.UI_Abandon:
                GameObject tBagWindow2 = UIManager.GetUIByUIInfo(UIInfo.BagUI);
                if(tBagWindow2 != null)
                {
                    CItem tCurCItem = this.CheckAndAddComp<UIBagCtrl>(tBagWindow2).m_curSelectCitemForLevel2PwdUnLock;
                    string color = ColorManager.ItemQualityColor[tCurCItem.GetQuality() - 1];
                    string name = tCurCItem.GetCommonItemTab.Name;
                    GameManager.gameManager.SoundManager.PlaySoundEffect((int)SoundEffectTable.UI_CLICK_YEWAI);
                    MessageBoxLogic.OpenOKCancelBox(StrDictionary.GetClientDictionaryString("#{11620}"), null, AbandonItem, null, tCurCItem,null);
                }
                break;
            // Sells the bag's selected item along one of three routes. Rare items get a
            // confirmation box that leads to PerSell. Stackable items open the batch-quantity
            // popup. Anything else sells one unit directly. With no main player it returns before
            // selling.
            case ELevel2PwdUnLockType.UI_Sell:
                GameObject tBagWindow3 = UIManager.GetUIByUIInfo(UIInfo.BagUI);
                if (tBagWindow3 != null)
                {
                    CItem tCurCItem = this.CheckAndAddComp<UIBagCtrl>(tBagWindow3).m_curSelectCitemForLevel2PwdUnLock;
                    Obj_MainPlayer tMainPlayer = Singleton<ObjManager>.Instance.MainPlayer;
                    if (tMainPlayer == null)
                        return;

                    if (tCurCItem.IsRareItem())
                    {
                        // Quality is 1-based while the colour table is 0-based: quality 3 uses
                        // ItemQualityColor[2].
                        string color = ColorManager.ItemQualityColor[tCurCItem.GetQuality() - 1];

                        string title = color + StrDictionary.GetClientDictionaryString("#{11657}", tCurCItem.GetName());
                        GameManager.gameManager.SoundManager.PlaySoundEffect((int)SoundEffectTable.UI_CLICK_YEWAI);
                        MessageBoxLogic.OpenOKCancelBox(title, "", PerSell, null, tCurCItem, null);
                    }
                    else if (tCurCItem.GetCommonItemTab.MaxStackSize > 1)
                    {
                        PopBatchUsed.OpenPopBatchUsedUI(tCurCItem, tMainPlayer.SellItem, PopBatchUsed.BatchTipType.Sell);
                    }
                    else
                    {
                        tMainPlayer.SellItem(tCurCItem, 1, false);
                    }
                    GameManager.gameManager.SoundManager.PlaySoundEffect((int)SoundEffectTable.UI_CLICK_YEWAI);
                }
                break;
            // Only opens the VIP panel; no request is sent here.
            case ELevel2PwdUnLockType.UI_VipXuFei:
                UIManager.ShowUI(UIInfo.VipPanel);
                break;
            // The message text depends on whether a real-money product id is set. OnClickYueKaOk
            // checks the same field again when OK is pressed, so the choice follows the data at
            // click time.
            case ELevel2PwdUnLockType.UI_YueKaTouZi:
                {
                    string strMsg = null;
                    if (GameManager.gameManager.PlayerDataPool.YueKaInvertRMBId > 0)
                    {
                        strMsg = StrDictionary.GetClientDictionaryString("#{38115}");
                    }
                    else
                    {
                        strMsg = StrDictionary.GetClientDictionaryString("#{38101}");
                    }

                    MessageBoxLogic.OpenOKCancelBox(strMsg,
                        null,
                        OnClickYueKaOk,
                        null,
                        null,
                        null,
                        NGUIText.Alignment.Left,
                        -1, -1,
                        StrDictionary.GetClientDictionaryString("#{1990001}"),
                        StrDictionary.GetClientDictionaryString("#{1990002}"));
                    GameManager.gameManager.SoundManager.PlaySoundEffect((int)SoundEffectTable.UI_CLICK_YEWAI);
                }
                break;
            // Reads the row currently selected in the merge activity panel and shows its cost and
            // amount. The row index, not the table row, is boxed as the callback parameter, and
            // OnClickMergeTouZiOk unboxes it as an int.
            case ELevel2PwdUnLockType.UI_MergeTouZi:
                {
                    GameObject ui = UIManager.GetUIByUIInfo(UIInfo.MergeActivityPanel);
                    if (ui == null)
                        return;

                    MergeActivityPanel panel = ComponentFactory.Inst.GetComponent<MergeActivityPanel>(ui);
                    int curSelectType = panel.m_MergeTouZiPanel.SelectIndex;

                    FB_MergeTouZiType temData = FB_MergeTouZiTypeProvider.Instance.GetDataById(curSelectType);
                    if (temData == null)
                        return;

                    string strMsg = null;
                    strMsg = StrDictionary.GetClientDictionaryString("#{38231}", temData.MoneyConsum,temData.MoneyNum);
                    MessageBoxLogic.OpenOKCancelBox(strMsg,
                        null,
                        OnClickMergeTouZiOk,
                        null,
                        curSelectType,
                        null,
                        NGUIText.Alignment.Left,
                        -1, -1,
                        StrDictionary.GetClientDictionaryString("#{1990001}"),
                        StrDictionary.GetClientDictionaryString("#{1990002}"));
                    GameManager.gameManager.SoundManager.PlaySoundEffect((int)SoundEffectTable.UI_CLICK_YEWAI);
                }
                break;
            // Offers the VIP investment only when none is active or no days remain. The player
            // also needs VIP level 4 or higher; below that a tip is shown. With an active
            // investment that still has days left, nothing happens.
            case ELevel2PwdUnLockType.UI_VipInvest:
                {
                    VIPInvestData temData = GameManager.gameManager.PlayerDataPool.VIPInvestData;

                    if (temData.IsHaveVIPInvest() == false || temData.ResidueInvestDays == 0)
                    {
                        if (GameManager.gameManager.PlayerDataPool.VipLvl >= 4)
                        {
                            // 弹出提示框
                            MessageBoxLogic.OpenOKCancelBox(StrDictionary.GetClientDictionaryString("#{9301}",
                                GameDefine_Globe.VIPINVEST_NEED_YUANBAO), null, MakeSureInvest, null, NGUIText.Alignment.Left);
                        }
                        else
                        {
                            // 请您先提升至VIP4再来尝试投资
                            MessageTipManager.ShowTips("#{1662468}");
                        }
                    }
                }
                break;
            // Same pattern as the monthly card: the message and the callback path both depend on
            // BossInvertRMBId being above zero.
            case ELevel2PwdUnLockType.UI_BOSSInvest:
                {
                    string strMsg = null;
                    if (GameManager.gameManager.PlayerDataPool.BossInvertRMBId > 0)
                    {
                        strMsg = StrDictionary.GetClientDictionaryString("#{38223}") ;
                    }
                    else
                    {
                        strMsg = StrDictionary.GetClientDictionaryString("#{38201}");
                    }

                    MessageBoxLogic.OpenOKCancelBox(strMsg,
                        null,
                        OnClickBossOk,
                        null,
                        null,
                        null,
                        NGUIText.Alignment.Left,
                        -1, -1,
                        StrDictionary.GetClientDictionaryString("#{1990001}"),
                        StrDictionary.GetClientDictionaryString("#{1990002}"));
                    GameManager.gameManager.SoundManager.PlaySoundEffect((int)SoundEffectTable.UI_CLICK_YEWAI);
                }
                break;
            // Confirms a first investment in the selected tier. InvestBtn receives the tier id and
            // checks the balance against that tier's MoneyConsum.
            case ELevel2PwdUnLockType.UI_YuanBaoInvest:
                {
                    GameObject ui = UIManager.GetUIByUIInfo(UIInfo.VIPMainPanel);
                    if (ui == null)
                        return;

                    VIPMainPanel panel = ComponentFactory.Inst.GetComponent<VIPMainPanel>(ui);
                    int curSelectType = panel.m_YuanBaoInvestPanel.SelectIndex;
                    

                    FB_SYHYuanBaoInvestType temData = FB_SYHYuanBaoInvestTypeProvider.Instance.GetDataById(curSelectType);
                    if (temData == null)
                        return;

                    string strMsg = null;
                    strMsg = StrDictionary.GetClientDictionaryString("#{134006}", temData.MoneyConsum, temData.MoneyNum);
                    MessageBoxLogic.OpenOKCancelBox(strMsg,
                        null,
                        InvestBtn,
                        null,
                        curSelectType,
                        null,
                        NGUIText.Alignment.Left,
                        -1, -1,
                        StrDictionary.GetClientDictionaryString("#{1990001}"),
                        StrDictionary.GetClientDictionaryString("#{1990002}"));
                    GameManager.gameManager.SoundManager.PlaySoundEffect((int)SoundEffectTable.UI_CLICK_YEWAI);
                }
                break;
            // Confirms an upgrade from the current tier, read from mission data, to the selected
            // one. The price shown is the difference in MoneyConsum: current 1000 and selected
            // 3000 shows 2000. Either tier missing from the table stops the branch.
            case ELevel2PwdUnLockType.UI_YuanBaoAddInvest:
                {
                    GameObject ui = UIManager.GetUIByUIInfo(UIInfo.VIPMainPanel);
                    if (ui == null)
                        return;

                    VIPMainPanel panel = ComponentFactory.Inst.GetComponent<VIPMainPanel>(ui);
                    int curSelectType = panel.m_YuanBaoInvestPanel.SelectIndex;
                    int temCurInvest = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((int)EMissionDataId.EMDI_YuanBaoInvest);

                    FB_SYHYuanBaoInvestType temTypeCur = FB_SYHYuanBaoInvestTypeProvider.Instance.GetDataById(temCurInvest);
                    if (temTypeCur == null)
                        return;

                    FB_SYHYuanBaoInvestType temTypeNext = FB_SYHYuanBaoInvestTypeProvider.Instance.GetDataById(curSelectType);
                    if (temTypeNext == null)
                        return;

                    string strMsg = null;
                    strMsg = StrDictionary.GetClientDictionaryString("#{134054}", temTypeNext.MoneyConsum - temTypeCur.MoneyConsum, temTypeNext.MoneyNum);
                    MessageBoxLogic.OpenOKCancelBox(strMsg,
                        null,
                        AddInvestBtnOnClick,
                        null,
                        curSelectType,
                        null,
                        NGUIText.Alignment.Left,
                        -1, -1,
                        StrDictionary.GetClientDictionaryString("#{1990001}"),
                        StrDictionary.GetClientDictionaryString("#{1990002}"));
                    GameManager.gameManager.SoundManager.PlaySoundEffect((int)SoundEffectTable.UI_CLICK_YEWAI);
                }
                break;
            // Ten draws need 10 keys. Any shortfall is priced at PayGold each: holding 4 shows a
            // cost of 6 × PayGold for 6 keys. With enough keys, request type 1 is sent without a
            // prompt.
            case ELevel2PwdUnLockType.UI_ItemTreasureTen:
                {
                    FB_ShopItem temShopData = FB_ShopItemProvider.Instance.GetDataById(GameDefine_Globe.ITEM_TREASURE_ID_YUANBAO);
                    if (temShopData == null)
                        return;

                    FB_CommonItem temItemData = FB_CommonItemProvider.Instance.GetDataById(GameDefine_Globe.ITEM_TREASURE_ID);
                    if (temItemData == null)
                        return;

                    int itemCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(GameDefine_Globe.ITEM_TREASURE_ID);
                    if (itemCount < 10)
                    {
                        MessageBoxLogic.OpenOKCancelBox(StrDictionary.GetClientDictionaryString("#{7901}", temItemData.Name, (10 - itemCount) * temShopData.PayGold, 10 - itemCount),
                            null, OnClickOk, null, 1, null, NGUIText.Alignment.Left, -1, -1, StrDictionary.GetClientDictionaryString("#{1990001}"), StrDictionary.GetClientDictionaryString("#{1990002}"));
                        GameManager.gameManager.SoundManager.PlaySoundEffect((int)SoundEffectTable.UI_CLICK_YEWAI);
                    }
                    else
                    {
                        OnClickOk(1);
                    }
                }
                break;
            // This branch checks for 45 keys, not 50, and sends request type 2. Holding 40 prompts
            // for 5 keys at 5 × PayGold.
            case ELevel2PwdUnLockType.UI_ItemTreasureFifty:
                {
                    FB_ShopItem temShopData = FB_ShopItemProvider.Instance.GetDataById(GameDefine_Globe.ITEM_TREASURE_ID_YUANBAO);
                    if (temShopData == null)
                        return;

                    FB_CommonItem temItemData = FB_CommonItemProvider.Instance.GetDataById(GameDefine_Globe.ITEM_TREASURE_ID);
                    if (temItemData == null)
                        return;

                    int itemCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(GameDefine_Globe.ITEM_TREASURE_ID);
                    if (itemCount < 45)
                    {
                        MessageBoxLogic.OpenOKCancelBox(StrDictionary.GetClientDictionaryString("#{7901}", temItemData.Name, (45 - itemCount) * temShopData.PayGold, 45 - itemCount),
                            null, OnClickOk, null, 2, null, NGUIText.Alignment.Left, -1, -1, StrDictionary.GetClientDictionaryString("#{1990001}"), StrDictionary.GetClientDictionaryString("#{1990002}"));
                        GameManager.gameManager.SoundManager.PlaySoundEffect((int)SoundEffectTable.UI_CLICK_YEWAI);
                    }
                    else
                    {
                        OnClickOk(2);
                    }
                }
                break;
            // Single draw with type 0. The prompt passes null for the first button text, unlike
            // the multi-draw prompts.
            case ELevel2PwdUnLockType.UI_ItemTreasureOne:
                {
                    FB_ShopItem temShopData = FB_ShopItemProvider.Instance.GetDataById(GameDefine_Globe.ITEM_TREASURE_ID_YUANBAO);
                    if (temShopData == null)
                        return;

                    FB_CommonItem temItemData = FB_CommonItemProvider.Instance.GetDataById(GameDefine_Globe.ITEM_TREASURE_ID);
                    if (temItemData == null)
                        return;

                    int itemCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(GameDefine_Globe.ITEM_TREASURE_ID);
                    if (itemCount < 1)
                    {
                        MessageBoxLogic.OpenOKCancelBox(StrDictionary.GetClientDictionaryString("#{7901}", temItemData.Name, temShopData.PayGold, 1),
                            null, OnClickOk, null, 0, null, NGUIText.Alignment.Left, -1, -1, null, StrDictionary.GetClientDictionaryString("#{1990002}"));
                        GameManager.gameManager.SoundManager.PlaySoundEffect((int)SoundEffectTable.UI_CLICK_YEWAI);
                    }
                    else
                    {
                        OnClickOk(0);
                    }
                }
                break;
		     // Skips the mission whose id came in as m_param; zero or negative ids are ignored.
		     case ELevel2PwdUnLockType.UI_SkipMission:
			
				if(m_param > 0)
					{
					GameManager.gameManager.MissionManager.MissionSkip(m_param);
					}
				break;
            // Single star wish, type 0. The message argument order here is price, count, then item
            // name, unlike the treasure prompts.
            case ELevel2PwdUnLockType.UI_StarWishOne:
                {
                    FB_ShopItem temShopData = FB_ShopItemProvider.Instance.GetDataById(GameDefine_Globe.STAR_WISH_ID_YUANBAO);
                    if (temShopData == null)
                        return;

                    FB_CommonItem temItemData = FB_CommonItemProvider.Instance.GetDataById(GameDefine_Globe.ITEM_STARWISH_ID);
                    if (temItemData == null)
                        return;

                    int itemCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(GameDefine_Globe.ITEM_STARWISH_ID);
                    if (itemCount < 1)
                    {
                        MessageBoxLogic.OpenOKCancelBox(StrDictionary.GetClientDictionaryString("#{30005011}", temShopData.PayGold, 1, temItemData.Name),
                            null, OnClickStarWishOk, null, 0, null, NGUIText.Alignment.Left, -1, -1, null, StrDictionary.GetClientDictionaryString("#{1990002}"));
                        GameManager.gameManager.SoundManager.PlaySoundEffect((int)SoundEffectTable.UI_CLICK_YEWAI);
                    }
                    else
                    {
                        OnClickStarWishOk(0);
                    }
                }
                break;
            // Ten-wish mode needs 30 items. Holding 12 prompts for 18 at 18 × PayGold; with 30 or
            // more, type 1 is sent directly.
            case ELevel2PwdUnLockType.UI_StarWishTen:
                {
                    FB_ShopItem temShopData = FB_ShopItemProvider.Instance.GetDataById(GameDefine_Globe.STAR_WISH_ID_YUANBAO);
                    if (temShopData == null)
                        return;

                    FB_CommonItem temItemData = FB_CommonItemProvider.Instance.GetDataById(GameDefine_Globe.ITEM_STARWISH_ID);
                    if (temItemData == null)
                        return;

                    int itemCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(GameDefine_Globe.ITEM_STARWISH_ID);
                    if (itemCount < 30)
                    {
                        int temCount = 30 - itemCount;

                        MessageBoxLogic.OpenOKCancelBox(StrDictionary.GetClientDictionaryString("#{30005011}", temCount * temShopData.PayGold, temCount, temItemData.Name),
                            null, OnClickStarWishOk, null, 1, null, NGUIText.Alignment.Left, -1, -1, StrDictionary.GetClientDictionaryString("#{1990001}"), StrDictionary.GetClientDictionaryString("#{1990002}"));
                        GameManager.gameManager.SoundManager.PlaySoundEffect((int)SoundEffectTable.UI_CLICK_YEWAI);
                    }
                    else
                    {
                        OnClickStarWishOk(1);
                    }
                }
                break;
            // Looks up the player's pending extra event. When its EvaLevel is at or below JiXiong,
            // a confirmation is shown; the description's dictionary id is a base id plus EvaLevel.
            // Above that threshold, the change request is sent at once.
            case ELevel2PwdUnLockType.UI_XingYunQiYuan:
                {
                    FB_XingYunGuideEvent eventData = FB_XingYunGuideEventProvider.Instance.GetDataById(GameManager.gameManager.PlayerDataPool.XingyunData.ExtraEventData.ExtraEventId);
                    if (null == eventData)
                        return;

                    if(eventData.EvaLevel <= (int)EYunShiLevel.JiXiong)
                    {
                        string evaColor = "[ECD77B]";
                        string evaDescStr = evaColor + StrDictionary.GetClientDictionaryString(30020023 + eventData.EvaLevel);
                        string msgStr = StrDictionary.GetClientDictionaryString("#{30020021}", evaDescStr);
                        string title = StrDictionary.GetClientDictionaryString("#{1672014}");
                        MessageBoxLogic.OpenOptionOkCancelBox(msgStr, title, XingYunQiYuanClick, null, null, NGUIText.Alignment.Left);
                    }
                    else
                    {
                        XingYunQiYuanClick((int)EFundType.HasExtraChangeGuideEvent);
                    }
                }
                break;
            // Leaves the follow-up to whatever listens for Event_TreasureCheckLevel2Pwd.
            case ELevel2PwdUnLockType.UI_NewTreasure:
                CEventManager.Instance.FireEvent(EEventType.Event_TreasureCheckLevel2Pwd);
                break;
			// These unlock types pass the password check and take no further action here.
			case ELevel2PwdUnLockType.UI_LingYuanGou1:
			case ELevel2PwdUnLockType.UI_LingYuanGou2:
			case ELevel2PwdUnLockType.UI_LingYuanGou3:
                break;
            case ELevel2PwdUnLockType.UI_StepUpChaiJie:
                break;
        }
    }

    /// <summary>
    /// The parameter is ignored. The replacement id is the first extra-list entry, or 0 when the
    /// list is null or empty. IsPlaying and HasZhanbu are set as soon as the request is sent,
    /// before any reply, and the XingYunBuQi panel is closed.
    /// </summary>
    private static void XingYunQiYuanClick(System.Object param)
    {
        // 星耀数不够时，不能改运
        if(!GameManager.gameManager.PlayerDataPool.XingyunData.HasEnoughMoney())
        {
            // When money is short, only a tip is shown and nothing is sent.
            MessageTipManager.ShowTips("#{3103}");
            return;
        }

        CG_XingYunExtra_Ask tMsg = new CG_XingYunExtra_Ask();
        if(null != GameManager.gameManager.PlayerDataPool.XingyunData.ExtraListData
            && GameManager.gameManager.PlayerDataPool.XingyunData.ExtraListData.Count >0)
        {
            tMsg.RepleaceGuideEventId = GameManager.gameManager.PlayerDataPool.XingyunData.ExtraListData[0].ExtraEventId;
        }
        else
        {
            tMsg.RepleaceGuideEventId = 0;
        }
        NetworkSystem.Instance.SendMessage(tMsg);
        GameManager.gameManager.PlayerDataPool.XingyunData.IsPlaying = true;
        GameManager.gameManager.PlayerDataPool.XingyunData.HasZhanbu = true;
        UIManager.CloseUI(UIInfo.XingYunBuQi);
    }

    /// <summary>
    /// param must be a boxed int; any other type throws on the cast. The callers use 0, 1 and 2 for
    /// one, ten and fifty draws. Clearing IsSort makes the warehouse sort again after new items
    /// arrive.
    /// </summary>
    public static void OnClickOk(object param)
    {
        CG_TreasureItem_Ask tCGMsg = new CG_TreasureItem_Ask();
        tCGMsg.Type = (int)param;
        NetworkSystem.Instance.SendMessage(tCGMsg);
        GameManager.gameManager.PlayerDataPool.TreasureWarehouseData.IsSort = false;  // 购买后要排序
    }

    /// <summary>
    /// param must be a boxed int: 0 for one wish, 1 for ten.
    /// </summary>
    public static void OnClickStarWishOk(object param)
    {
        CG_StarWish_Ask tCGMsg = new CG_StarWish_Ask();
        tCGMsg.Type = (int)param;
        NetworkSystem.Instance.SendMessage(tCGMsg);
    }

    /// <summary>
    /// Checks the balance again when OK is pressed, against the same cost difference the prompt
    /// showed. Too little opens the buy panel. Otherwise an upgrade request goes out with OptType
    /// TRUE, which tells it apart from InvestBtn's first-time FALSE.
    /// </summary>
    public static void AddInvestBtnOnClick(object param)
    {
        int selectId = (int)param;
        int temYuanBao = GameManager.gameManager.PlayerDataPool.Money.GetMoney_YuanBao();
        FB_SYHYuanBaoInvestType temSelctData = FB_SYHYuanBaoInvestTypeProvider.Instance.GetDataById(selectId);
        int temCurInvest = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((int)EMissionDataId.EMDI_YuanBaoInvest);
        FB_SYHYuanBaoInvestType temCurData = FB_SYHYuanBaoInvestTypeProvider.Instance.GetDataById(temCurInvest);
        if (temSelctData == null || temCurData == null)
            return;

        if (temYuanBao < temSelctData.MoneyConsum - temCurData.MoneyConsum)
        {
            UIManager.ShowUI(UIInfo.BuyYuanBaoPanel);
        }
        else
        {
            CG_YuanBaoInvest_Ask temMsg = new CG_YuanBaoInvest_Ask();
            temMsg.OptType = (int)EBOOLEAN.TRUE;
            temMsg.YuanBaoInvestType = selectId;
            NetworkSystem.Instance.SendMessage(temMsg);
        }
    }

    /// <summary>
    /// First-time investment: the full MoneyConsum of the selected tier must be on hand. Otherwise
    /// the buy panel opens instead of sending a request.
    /// </summary>
    public static void InvestBtn(object param)
    {
        int curSelectData = (int)param;
        int temYuanBao = GameManager.gameManager.PlayerDataPool.Money.GetMoney_YuanBao();
        FB_SYHYuanBaoInvestType temData = FB_SYHYuanBaoInvestTypeProvider.Instance.GetDataById(curSelectData);
        if (temData == null)
            return;

        if (temYuanBao < temData.MoneyConsum)
        {
            UIManager.ShowUI(UIInfo.BuyYuanBaoPanel);
        }
        else
        {
            CG_YuanBaoInvest_Ask temMsg = new CG_YuanBaoInvest_Ask();
            temMsg.OptType = (int)EBOOLEAN.FALSE;
            temMsg.YuanBaoInvestType = curSelectData;
            NetworkSystem.Instance.SendMessage(temMsg);
        }
    }

    /// <summary>
    /// With a real-money product id set, payment goes through RMBBuyData. Otherwise the cost comes
    /// from BossInvest row 1, and the request is sent only if the balance covers it.
    /// </summary>
    private static void OnClickBossOk(System.Object param)
    {
        if (GameManager.gameManager.PlayerDataPool.BossInvertRMBId > 0)
        {
            RMBBuyData(GameManager.gameManager.PlayerDataPool.BossInvertRMBId);
        }
        else
        {
            int temYuanBao = GameManager.gameManager.PlayerDataPool.Money.GetMoney_YuanBao();
            FB_BossInvestType temData = FB_BossInvestTypeProvider.Instance.GetDataById(1);
            if (temData == null)
                return;

            if (temYuanBao < temData.MoneyConsum)
            {
                UIManager.ShowUI(UIInfo.BuyYuanBaoPanel);
            }
            else
            {
                CG_BOSSInvest_Ask temMsg = new CG_BOSSInvest_Ask();
                temMsg.AskType = (int)EInvestType.Invest;
                NetworkSystem.Instance.SendMessage(temMsg);
            }
        }
    }

    /// <summary>
    /// Checks the same VIPINVEST_NEED_YUANBAO constant that the prompt displayed, and always
    /// requests the one-month investment type.
    /// </summary>
    private static void MakeSureInvest()
    {
        if (GameManager.gameManager.PlayerDataPool.Money.GetMoney_YuanBao() >= GameDefine_Globe.VIPINVEST_NEED_YUANBAO)
        {
            // 投资
            CG_VIPInvest_Ask tMsg = new CG_VIPInvest_Ask();
            tMsg.OptType = (int)EVipInvestAskType.Invest;
            tMsg.VIPInvestType = (int)EVipInvestType.VIIT_1Month;
            NetworkSystem.Instance.SendMessage(tMsg);
        }
        else
        {
            UIManager.ShowUI(UIInfo.BuyYuanBaoPanel);
        }
    }

    // 月卡投资和限时BOSS
    private static void RMBBuyData(int RMBID)
    {
        PlayerData playerData = GameManager.gameManager.PlayerDataPool;
        LoginData loginData = GameManager.gameManager.LoginInfo;
        FB_RMB temData = FB_RMBProvider.Instance.GetDataById(RMBID);
        if (temData != null)
        {
            int temPayCount = 1;
            if (temData.ShopId > 0)
            {
                temPayCount = 1;
            }
            else
            {
                temPayCount = temData.Price / 10;
            }
            Utils.Pay(temData.Name, temData.ID, 1, temData.Price, temData.Name, playerData.Money.GetMoney_YuanBao(), Singleton<ObjManager>.Instance.MainPlayer.GUID.ToString(), playerData.MainPlayerBaseAttr.Level,
                playerData.MainPlayerBaseAttr.RoleName, loginData.AccData.m_nServerId.ToString(), loginData.AccData.m_strServerName, "Vip" + playerData.VipLvl,
                temData.PlatformProductId, temData.ShopId, temPayCount. ToString());
        }
    }

    /// <summary>
    /// The real-money path returns early. Only when no product id is set does the in-game
    /// investment request go out.
    /// </summary>
    private static void OnClickYueKaOk(System.Object param)
    {
        if (GameManager.gameManager.PlayerDataPool.YueKaInvertRMBId > 0)
        {
            RMBBuyData(GameManager.gameManager.PlayerDataPool.YueKaInvertRMBId);
            return;
        }
        
        CG_YueKa_Ask tMsg = new CG_YueKa_Ask();
        tMsg.AskType = (int)EYueKaAskType.Invest;
        NetworkSystem.Instance.SendMessage(tMsg);
    }

    /// <summary>
    /// Uses the monthly-card message with AskType MergeTouZi. The tier index from the prompt
    /// becomes TouZiType.
    /// </summary>
    private static void OnClickMergeTouZiOk(System.Object param)
    {
        int type = (int)param;
        CG_YueKa_Ask tMsg = new CG_YueKa_Ask();
        tMsg.AskType = (int)EYueKaAskType.MergeTouZi;
        tMsg.TouZiType = type;
        NetworkSystem.Instance.SendMessage(tMsg);
    }

    /// <summary>
    /// Runs after the rare-item confirmation. It repeats the stack rule from UI_Sell: a stackable
    /// item type opens the batch popup, otherwise one unit is sold.
    /// </summary>
    void PerSell(System.Object param)
    {
        CItem tCurCItem = param as CItem;

        Obj_MainPlayer tMainPlayer = Singleton<ObjManager>.Instance.MainPlayer;
        if (tMainPlayer == null)
            return;

        if (tCurCItem.GetCommonItemTab.MaxStackSize > 1)
        {
            PopBatchUsed.OpenPopBatchUsedUI(tCurCItem, tMainPlayer.SellItem, PopBatchUsed.BatchTipType.Sell);
        }
        else
        {
            tMainPlayer.SellItem(tCurCItem, 1, false);
        }
    }

    /// <summary>
    /// Unlike PerSell, this decides by the actual ItemCount, not by the item type's stack limit. A
    /// stack of 3 opens the batch delete popup; a single item is deleted outright.
    /// </summary>
    public void AbandonItem(System.Object param)
    {
        CItem tCurCItem = param as CItem;

        Obj_MainPlayer tMainPlayer = Singleton<ObjManager>.Instance.MainPlayer;
        if (tMainPlayer == null)
            return;

        if (tCurCItem.ItemCount > 1)
        {
            PopBatchUsed.OpenPopBatchUsedUI(tCurCItem, tMainPlayer.DeleteItem, PopBatchUsed.BatchTipType.Delete);
        }
        else
        {
            tMainPlayer.DeleteItem(tCurCItem, tCurCItem.ItemCount);
        }
    }
}
