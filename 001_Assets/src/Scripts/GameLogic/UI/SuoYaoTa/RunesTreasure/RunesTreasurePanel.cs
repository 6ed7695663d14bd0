/*
 * Runs a rune treasure draw panel. On enable it sends an open request with type 2 and subscribes
 * to the item-select, treasure-value and effect-reset events. Init picks the reward row for the
 * player's highest explore tower, fills the prize slots and builds a grouped catalog of runes.
 * Clicking one or ten checks the free-draw time, ticket count (item 102500015) and rune bag room,
 * then sends a draw request of type 3 or 4. When Event_RunesTreasureItemSelect arrives, SelectItem
 * starts a coroutine that steps a highlight around the slots, stops on the chosen seat and opens
 * UI 251, whose callback fires Event_InitTreasureShowPanel. Update keeps the free-draw countdown
 * and red point current.
 */
using System.Collections.Generic;
using Shark;
using Games.Item;
using System.Collections;
using System;
using System.Linq;
using System.Text;
using Games;
using UnityEngine;
public class RunesTreasurePanel : ComponentBase
{
    /// <summary>
    /// Random source for the lap count in SelectItem.
    /// </summary>
    private System.Random example = new System.Random();
    public GameObject m_ItemList;
    public UILabel m_TreasureValue;

    public GameObject m_PlayEffect1;
    public GameObject m_PlayEffect2;
    public GameObject m_OneMask;
    public GameObject m_TenMask;
    public UILabel m_TimeLabel;
    public UILabel m_TimeLabelSuffix;
    public UILabel m_FreeLabel;
    public UILabel m_NormalLabel;
    public GameObject m_RedPoint;

    public GameObject m_RunesAllPanel;
    public UIScrollView m_ScrollView;
    public UITable m_Table;
    public Transform m_TableTr;
    public GameObject RuneAllItemPrefab;
    public GameObject m_ParentForGoldItem;
    public GameObject m_GoldItem;
    public GameObject m_Between;
    public GameObject m_DownInfo;
    private GameObject itemRoot01;

    CItem vShowItem = new CItem();
    public UILabel m_CountLabel;
    private int nEndItemId;
    /// <summary>
    /// Number of passes through seat 0 the spin counts before it switches from fast steps to slow
    /// steps.
    /// </summary>
    private int nNum;
    /// <summary>
    /// Seat currently highlighted by the spin; it is also the name of a child under m_ItemList.
    /// </summary>
    private int nNowSeat;
    /// <summary>
    /// Never assigned here, so UpdateShowPanel sends its default of 0 as the only star entry.
    /// </summary>
    private int nStarNum;
    /// <summary>
    /// Seat the draw must stop on, taken from the select event.
    /// </summary>
    private int nEndSeat;
    /// <summary>
    /// Set by OnClickShowItem to end the spin loop early; cleared at the start of each draw click.
    /// </summary>
    private bool IsStop;
    /// <summary>
    /// Reward row for the player's tower progress, chosen again in Init, UpdateTreasureValue and
    /// ResetEffect.
    /// </summary>
    private FB_RunesTreasureBase vTab;

    /// <summary>
    /// Starts at -1 so the first countdown frame always writes the label, since a real minute or
    /// second is never negative.
    /// </summary>
    private int m_lastTime = -1;
    /// <summary>
    /// Shop row that gives the gold price of one draw.
    /// </summary>
    private const int TreasureItemId = 1000011;
    /// <summary>
    /// Values from the last select event, forwarded to the result panel in UpdateShowPanel.
    /// </summary>
    private int nAddTreasureMoney;
    private int nAddRuneMoney;

    /// <summary>
    /// Display flags from show type list 6304 for the prize slots; m_BitNum2 from list 6307 is used
    /// for the catalog entries.
    /// </summary>
    private int m_BitNum;
    private int m_BitNum2;
    /// <summary>
    /// Binds the serialized objects and labels by index, so their order in the attribute list must
    /// match these indices; index 16 is the catalog close button.
    /// </summary>
    public override void Awake()
    {
        m_BitNum = Utils.GetBitNumOfItemShowTypeList(6304);
        m_BitNum2 = Utils.GetBitNumOfItemShowTypeList(6307);
        var data = GetAttrList();
        var objs = data.m_lstGameObj;
        m_ItemList = objs[0];
        m_TreasureValue = objs[1].GetComponent<UILabel>();
        m_PlayEffect1 = objs[2];
        m_PlayEffect2 = objs[15];
        m_OneMask = objs[3];
        m_TenMask = objs[4];
        m_RedPoint = objs[6];

        m_RunesAllPanel = objs[7];
        m_ScrollView = objs[8].GetComponent<UIScrollView>();
        m_Table = objs[9].GetComponent<UITable>();
        m_TableTr = m_Table.transform;
        RuneAllItemPrefab = objs[10];

        m_ParentForGoldItem = objs[11];
        m_GoldItem = objs[12];
        m_Between = objs[13];
        m_DownInfo = objs[14];

        slider = objs[17].GetComponent<UISlider>(); 
        oneBtnSpMoney = objs[18];
        oneBtnSpTicket = objs[19];
        tenBtnSpMoney = objs[20];
        tenBtnSpTicket = objs[21];
        sliderEffect = objs[22];
        m_TimeLabel = objs[5].GetComponent<UILabel>();


        m_TimeLabelSuffix = data.m_lstLabel[0];
        m_FreeLabel = data.m_lstLabel[1];
        m_CountLabel = data.m_lstLabel[2];
        sliderProgress = data.m_lstLabel[3];
        m_money1 = data.m_lstLabel[4];
        m_money2 = data.m_lstLabel[5];
        m_NormalLabel = data.m_lstLabel[6];
        // Created once; InitAllRunes hands it to HideChildren and GetChild when it reuses or
        // creates group rows.
        if (itemRoot01 == null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(gameObject);
        }
        UIEventListener.Get(objs[16]).onClick = CloseAllRunes;
        UIEventListener.Get(m_Between.transform.Find("OneBtn/Bg").gameObject).onClick = OnClickOne;
        UIEventListener.Get(m_Between.transform.Find("TenBtn/Bg").gameObject).onClick = OnClickTen;
        UIEventListener.Get(m_DownInfo.transform.Find("Btn").gameObject).onClick = OnClickAllRunes;
        UIEventListener.Get(m_Between.transform.Find("TenBtn/MaskSprite").gameObject).onClick = OnClickShowItem;

        // Called directly so the open request goes out and the handlers are registered before Init
        // builds the slots.
        OnEnable();
        Init();


        // Requests a per-frame timer; Update is the per-frame step that refreshes the countdown
        // and red point.
        CreateUpdateTimer(UpdateTimerType.FRAME);
    }

    /// <summary>
    /// Each registration here has a matching removal in OnDisable with the same generic arguments
    /// and handler.
    /// </summary>
    public override void OnEnable()
    {
        OnShow();
        CEventManager.Instance.RegisterEvent<int, int, int, int>(EEventType.Event_RunesTreasureItemSelect, SelectItem);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_UpdateTreasureValue, UpdateTreasureValue);
        CEventManager.Instance.RegisterEvent(EEventType.Event_ResetRuneTreasureEffect, ResetEffect);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<int, int, int, int>(EEventType.Event_RunesTreasureItemSelect, SelectItem);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_UpdateTreasureValue, UpdateTreasureValue);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_ResetRuneTreasureEffect, ResetEffect);
    }

    /// <summary>
    /// Unregisters the events so no handler runs after the panel is gone.
    /// </summary>
    public override void OnDestroy()
    {
        OnDisable();
    }

    /// <summary>
    /// Clears the stored page to -1 and asks the server to open the treasure panel with type 2.
    /// </summary>
    public void OnShow()
    {
        GameManager.gameManager.PlayerDataPool.HunJiangXunBaoPage = -1;
        CG_OpenTreasureItemPanel_Ask Msg = new CG_OpenTreasureItemPanel_Ask();
        Msg.Type = 2;
        Shark.NetworkSystem.Instance.SendMessage(Msg);
    }



    /// <summary>
    /// Refreshes ticket count and prices, then fills each prize slot from vTab and finally starts
    /// the idle effects and builds the catalog.
    /// </summary>
    private void Init()
    {
        UpdateCountShow();
        InitMoneyShow();

        int nTowerId = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.MDI_MaxExploreTower);



        // The loop stops at the first row whose TowerId exceeds the player's highest tower, so
        // vTab is the last row at or below it when ListData is ordered by TowerId. Example: rows
        // at 0, 50 and 100 with the player at 70 give the row for 50.
        List<FB_RunesTreasureBase> Example = FB_RunesTreasureBaseProvider.Instance.ListData;
        vTab = null;
        for (int i = 0; i < Example.Count; i++)
        {
            if (Example[i].TowerId > nTowerId)
            {
                break;
            }
            vTab = Example[i];
        }

        // With no row at or below the player's tower, no slots, effects or catalog are set up.
        if (vTab == null)
        {
            return;
        }

        // Slot children are named by index; slots 0 and 1 have an extra GameObject level above the
        // item widget.
        for (int i = 0; i < vTab.ItemListLength; i++)
        {
            CItem item = new CItem();
            item.ItemId = vTab.GetItemList(i);
            var commonItemTable = FB_CommonItemProvider.Instance.GetDataById(vTab.GetItemList(i));
            // A missing item row returns from Init, so later slots, PlayEffect and InitAllRunes
            // are all skipped.
            if (commonItemTable == null)
            {
                return;
            }
            string strColor = Utils.GetFellowNameColor(commonItemTable.Quality);
            if (i == 0 || i == 1)
            {
                this.CheckAndAddComp<UIItemCtrl>(m_ItemList.transform.Find(i + "/GameObject/SquareItemBig").gameObject, true, null).ChangeItem(item, m_BitNum);
                this.CheckAndAddComp<UIItemCtrl>(m_ItemList.transform.Find(i + "/GameObject/SquareItemBig").gameObject, true, null).SetBtnOnClickNoneBtnAndNoneGetPath();
            }
            else
            {
                this.CheckAndAddComp<UIItemCtrl>(m_ItemList.transform.Find(i + "/SquareItemBig").gameObject, true, null).ChangeItem(item, m_BitNum);
                this.CheckAndAddComp<UIItemCtrl>(m_ItemList.transform.Find(i + "/SquareItemBig").gameObject, true, null).SetBtnOnClickNoneBtnAndNoneGetPath();
            }

            // Hides any highlight left from an earlier spin.
            m_ItemList.transform.Find(i + "/Select").gameObject.SetActive(false);

            var goSelect = m_ItemList.transform.Find(i + "/Select").gameObject;
            // The highlight effect is created only when Select has no children, so running Init
            // again adds no second copy.
            if (goSelect.transform.childCount == 0)
            {
                EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_xunbao_02", goSelect, 0, "BG_FirstEffect");
            }



            m_ItemList.transform.Find(i + "/Name").GetComponent<UILabel>().text = strColor + commonItemTable.Name;
        }
        PlayEffect();
        InitAllRunes();
    }


    /// <summary>
    /// Stores the value for the result panel, chooses vTab again and shows progress toward
    /// MustGetCount on the slider.
    /// </summary>
    public void UpdateTreasureValue(int TreasureValue)
    {
        m_TreasureValueInt = TreasureValue;
        float fTreasureValue = TreasureValue;
        int nTowerId = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.MDI_MaxExploreTower);



        List<FB_RunesTreasureBase> Example = FB_RunesTreasureBaseProvider.Instance.ListData;
        vTab = null;
        for (int i = 0; i < Example.Count; i++)
        {
            if (Example[i].TowerId > nTowerId)
            {
                break;
            }
            vTab = Example[i];
        }

        if (vTab == null)
        {
            return;
        }
        // Example: a value of 30 with MustGetCount 100 sets the slider to 0.3 and the label to
        // "30/100".
        float fMustGetCount = vTab.MustGetCount;
        float fValue = fTreasureValue / fMustGetCount;

        // A value of 0 over a MustGetCount of 0 gives NaN, which is shown as an empty slider.
        if (float.IsNaN(fValue))
        {
            fValue = 0;
        }
        slider.value = fValue;
        StringBuilder sb = MyStrBuilder.Get();
        sb.Append(m_TreasureValueInt);
        sb.Append("/");
        sb.Append(fMustGetCount);
        string localStr = sb.ToString();
        MyStrBuilder.Recycle(sb);
        sliderProgress.text = localStr;
        // The slider effect is hidden only when the value is exactly zero.
        sliderEffect.SetActive(TreasureValue == 0 ? false : true);
        UpdateCountShow();
        InitMoneyShow();
    }


    private UISlider slider;
    private UILabel sliderProgress;
    private GameObject sliderEffect;
    private UILabel m_money1;
    private UILabel m_money2;
    private GameObject oneBtnSpMoney;
    private GameObject oneBtnSpTicket;
    private GameObject tenBtnSpMoney;
    private GameObject tenBtnSpTicket;

    /// <summary>
    /// One draw costs 1 ticket when at least one is held, else the shop PayGold; ten draws cost 8
    /// tickets, else 8 times PayGold. Example: 5 tickets and PayGold 50 show 1 on the ticket icon
    /// and 400 on the gold icon. If either table row is missing, labels and icons are left
    /// unchanged.
    /// </summary>
    private void InitMoneyShow()
    {
        int nOnePrice = 0;
        int nTenPrice = 0;
        
        int CoinCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(102500015);
        var shopTab = FB_ShopItemProvider.Instance.GetDataById(TreasureItemId);
        if (shopTab == null)
        {
            return;
        }
        var commonItemTable = FB_CommonItemProvider.Instance.GetDataById(102500015);
        if (commonItemTable == null)
        {
            return;
        }
        nOnePrice = 1;
        if (CoinCount < 1)
        {
            nOnePrice = shopTab.PayGold;
        }
        oneBtnSpMoney.SetActive(CoinCount < 1);
        oneBtnSpTicket.SetActive(CoinCount >= 1);
        nTenPrice = 8;
        if (CoinCount < 8)
        {
            nTenPrice = 8 * shopTab.PayGold;
        }
        tenBtnSpMoney.SetActive(CoinCount < 8);
        tenBtnSpTicket.SetActive(CoinCount >= 8);
        m_money1.text = nOnePrice.ToString();
        m_money2.text = nTenPrice.ToString();
    }
    
    public void UpdateCountShow()
    {
        int CoinCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(102500015);
        m_CountLabel.text = CoinCount.ToString();
    }
    /// <summary>
    /// Handles the draw result: records the money gains, resets the spin state and starts the spin
    /// toward nSeat.
    /// </summary>
    public void SelectItem(int nSeat, int nItemId, int AddTreasureMoney,int AddRuneMoney)
    {
        nAddTreasureMoney = AddTreasureMoney;
 
        nAddRuneMoney=AddRuneMoney;
        // If the free time has passed, it is moved 86,400,000 ms (24 hours) past the current
        // server time, so the countdown starts at once.
        if (GameManager.gameManager.PlayerDataPool.FreeRunesTreasureTime < ServerTimeHelper.CurServerTime)
        {
            GameManager.gameManager.PlayerDataPool.FreeRunesTreasureTime = ServerTimeHelper.CurServerTime + 86400000;
        }
        IsStop = false;
        // Every spin starts at seat 6.
        nNowSeat = 6;
        // Next(0, 1) returns 0, so nNum is 3 on each draw.
        nNum = example.Next(0, 1);
        nNum += 3;

        nEndSeat = nSeat;
        vShowItem = new CItem();
        CEventManager.Instance.FireEvent(EEventType.Event_CheckAllRedPoint);
        CEventManager.Instance.FireEvent(EEventType.Event_RunesTreasureRedPoint);
        vShowItem.ItemId = nItemId;
        // vShowItem is the item the result panel shows after the spin.
        AddAndProcessCoroutine(TreasureItemEff());
    }


    /// <summary>
    /// The masks cover both draw buttons while the spin runs, and OnClickAllRunes ignores clicks
    /// while m_OneMask is active. i counts arrivals at seat 0. With nNum 3 and a start at seat 6,
    /// steps stay fast (0.05 s) through the end of the first lap and two full laps, then on
    /// reaching seat 0 the third time i is 3, nNum-1-i is -1 and the slow phase begins from seat 0.
    /// </summary>
    public IEnumerator TreasureItemEff()
    {
        m_OneMask.SetActive(true);
        m_TenMask.SetActive(true);
        int i = 0;
        while (i <= nNum)
        {
            // IsStop is only read here, so after OnClickShowItem the loop can still finish the
            // step it is waiting on.
            if (IsStop)
            {
                break;
            }

            if (nNowSeat == 0)
            {
                i++;
            }

            if (nNum - 1 - i >= 0)
            {
                yield return new WaitForSeconds(0.05f);
                // Switching Select off and on again restarts the highlight on this seat even if it
                // was already active.
                m_ItemList.transform.Find(nNowSeat + "/Select").gameObject.SetActive(false);
                m_ItemList.transform.Find(nNowSeat + "/Select").gameObject.SetActive(true);
                GameManager.gameManager.SoundManager.PlaySoundEffect(22012);
                nNowSeat++;
                // Wraps back to seat 0 after the last slot child.
                nNowSeat %= m_ItemList.transform.childCount;
            }
            else
            {
                // Slow phase: each step waits 0.1 s.
                yield return new WaitForSeconds(0.1f);
                if (nEndSeat < 4)
                {
                    nEndSeat += 16;
                }
                // Within 4 seats of the target an extra wait of 0.1 + (4 - distance) × 0.05 s is
                // added. Example: target 10 at seat 7 waits 0.1 + 0.15 s; at seat 10 it waits 0.1
                // + 0.3 s and then stops.
                if (nEndSeat % 16 - nNowSeat <= 4)
                {
                    yield return new WaitForSeconds(0.1f + (4 - (nEndSeat % 16 - nNowSeat)) * 0.05f);
                }
                // On the target seat, the highlight stays there and the result UI is opened after
                // a delay.
                if (nEndSeat % 16 == nNowSeat)
                {
                    m_ItemList.transform.Find(nNowSeat + "/Select").gameObject.SetActive(false);
                    m_ItemList.transform.Find(nNowSeat + "/Select").gameObject.SetActive(true);
                    GameManager.gameManager.SoundManager.PlaySoundEffect(22012);
                    AddAndProcessCoroutine(ShowTreasureShowUI());
                    break;
                }
                else
                {
                    m_ItemList.transform.Find(nNowSeat + "/Select").gameObject.SetActive(false);
                    m_ItemList.transform.Find(nNowSeat + "/Select").gameObject.SetActive(true);
                    GameManager.gameManager.SoundManager.PlaySoundEffect(22012);
                    nNowSeat++;
                    nNowSeat %= m_ItemList.transform.childCount;
                }
            }
        }

        // Runs after the loop ends by reaching the target or by IsStop, so the draw buttons are
        // usable again.
        m_OneMask.SetActive(false);
        m_TenMask.SetActive(false);
    }


    /// <summary>
    /// A single draw is sent as type 3 whether it is free, paid by ticket or paid by gold. When the
    /// free time has passed it is sent at once.
    /// </summary>
    public void OnClickOne(GameObject vObj)
    {
        IsStop = false;
        var shopTab = FB_ShopItemProvider.Instance.GetDataById(TreasureItemId);
        if (shopTab == null)
        {
            return;
        }
        var commonItemTable = FB_CommonItemProvider.Instance.GetDataById(102500015);
        if (commonItemTable == null)
        {
            return;
        }
        if (GameManager.gameManager.PlayerDataPool.FreeRunesTreasureTime <= ServerTimeHelper.CurServerTime)
        {
            OnClickOk(3);
            return;
        }


        // Without a ticket a confirm box shows the item name and one PayGold; OnClickOk is its
        // confirm handler and 3 is the type handed along.
        if (GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(102500015) < 1)
        {
            MessageBoxLogic.OpenOKCancelBox(StrDictionary.GetClientDictionaryString(7901, commonItemTable.Name, shopTab.PayGold, 1), null, OnClickOk, null, 3);
            GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
            return;
        }
        OnClickOk(3);
    }

    /// <summary>
    /// The ten draw has no free path; it needs 8 tickets or a confirm box for the gap.
    /// </summary>
    public void OnClickTen(GameObject vObj)
    {
        IsStop = false;
        var shopTab = FB_ShopItemProvider.Instance.GetDataById(TreasureItemId);
        if (shopTab == null)
        {
            return;
        }
        var commonItemTable = FB_CommonItemProvider.Instance.GetDataById(102500015);
        if (commonItemTable == null)
        {
            return;
        }

        int CoinCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(102500015);

        // The box asks for the missing count only. Example: 5 tickets and PayGold 50 show 150 gold
        // for 3 tickets, while the button label shows 400.
        if (CoinCount < 8)
        {
     
            MessageBoxLogic.OpenOKCancelBox(StrDictionary.GetClientDictionaryString(7901, commonItemTable.Name, (8 - CoinCount) * shopTab.PayGold, 8 - CoinCount), null, OnClickOk, null, 4);
            GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
            return;
        }
        OnClickOk(4);
    }

    /// <summary>
    /// Picks vTab again and hides every slot highlight, using the current row's slot count.
    /// </summary>
    public void ResetEffect()
    {
        int nTowerId = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.MDI_MaxExploreTower);
        List<FB_RunesTreasureBase> Example = FB_RunesTreasureBaseProvider.Instance.ListData;
        vTab = null;
        for (int i = 0; i < Example.Count; i++)
        {
            if (Example[i].TowerId > nTowerId)
            {
                break;
            }
            vTab = Example[i];
        }
        if (vTab != null)
        {
            for (int i = 0; i < vTab.ItemListLength; i++)
            {
                m_ItemList.transform.Find(i + "/Select").gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Clicking the mask on the ten button skips the spin: IsStop ends the loop and the result UI
    /// opens at once.
    /// </summary>
    public void OnClickShowItem(GameObject vObj)
    {
        IsStop = true;
        UIManager.ShowUI(251, UpdateShowPanel);
        m_OneMask.SetActive(false);
        m_TenMask.SetActive(false);
    }

    /// <summary>
    /// Waits 0.7 s so the final highlight is seen before the result UI opens.
    /// </summary>
    public IEnumerator ShowTreasureShowUI()
    {
        yield return new WaitForSeconds(0.7f);
        UIManager.ShowUI(251, UpdateShowPanel);
    }

    /// <summary>
    /// Callback once UI 251 is shown: refreshes the ticket count, shows an item tip and fills the
    /// result panel through an event. The lists come from pools and are passed on with the event.
    /// </summary>
    private void UpdateShowPanel(bool bSuccess, object[] param)
    {
        UpdateCountShow();
        MessageTipManager.ShowItemTips(vShowItem.ItemId, 1);
        List<CItem> list = MyListPool<CItem>.Get();
        list.Clear();
        list.Add(vShowItem);
        List<int> list2 = MyListPool<int>.Get();
        list2.Add(nStarNum);
        CEventManager.Instance.FireEvent(EEventType.Event_InitTreasureShowPanel, list, list2, nAddTreasureMoney, nAddRuneMoney,m_TreasureValueInt, 3, null);
    }
    /// <summary>
    /// param must be a boxed int (3 or 4), since it is cast straight to int. When the rune bag
    /// check fails only a tip is shown and nothing is sent.
    /// </summary>
    public void OnClickOk(object param)
    {
        if (!CanTreasureItemRune())
        {
            MessageTipManager.ShowTips(2030149);
        }
        else
        {
            Shark.CG_TreasureItem_Ask msg = new CG_TreasureItem_Ask();
            msg.Type = (int)param;
            Shark.NetworkSystem.Instance.SendMessage(msg);
            // Marks the warehouse data unsorted after a draw request.
            GameManager.gameManager.PlayerDataPool.TreasureWarehouseData.IsSort = false;
        }


    }


    /// <summary>
    /// Returns true whenever the bag holds 180 runes or fewer. Above that it counts each rune of
    /// quality above 4 once, quality 4 runes once per group, skips RuneType 3 and quality below 4,
    /// and refuses when the count exceeds 180.
    /// </summary>
    public bool CanTreasureItemRune()
    {
        List<SMDRuneDataUnit> lst = GameManager.Instance.PlayerDataPool.RuneData.RuneDataBag;
        if (lst.Count <= 180)
        {
            return true;
        }
        List<SMDRuneDataUnit> lstSame = new List<SMDRuneDataUnit>();
        List<SMDRuneDataUnit> lstDiff = new List<SMDRuneDataUnit>();
        int n = 0;

        for (int i = 0; i < lst.Count; i++)
        {
            var rTab = FB_RuneAttrProvider.Instance.GetDataById(lst[i].Id);
            if (rTab == null)
            {
                continue;
            }
            if(rTab.RuneType == 3)
            {
                continue;
            }
            var cItemTab = FB_CommonItemProvider.Instance.GetDataById(lst[i].Id);
            if (cItemTab == null)
            {
                continue;
            }

            // A quality 4 rune starts a new group unless a kept one shares its ID / 10 and differs
            // by under 10. Example: 161000501 and 161000507 both give 16100050 and count once;
            // 161000511 starts another group.
            if (cItemTab.Quality == 4)
            {
                lstSame.Add(lst[i]);
                // The first quality 4 rune is added here; the check below then matches it against
                // itself, so it is not added twice.
                if (lstDiff.Count <= 0)
                {
                    lstDiff.Add(lst[i]);
                }

                bool isSame = true;
                for (int j = 0; j < lstDiff.Count; j++)
                {
                    if (Math.Abs(rTab.ID - lstDiff[j].Id) < 10 && rTab.ID / 10 == lstDiff[j].Id / 10)
                    {
                        isSame = false;
                        break;
                    }
                }
                if (isSame)
                {
                    lstDiff.Add(lst[i]);
                }
            }
            else if (cItemTab.Quality > 4)
            {
                n++;
            }
        }
        n += lstDiff.Count;

        if (n > 180)
        {
            return false;
        }
        return true;
    }
    /// <summary>
    /// While the free time is still ahead, a countdown replaces the free label; once it passes, the
    /// free label text is shown instead.
    /// </summary>
    public override void Update()
    {
        if (GameManager.gameManager.PlayerDataPool.FreeRunesTreasureTime >= ServerTimeHelper.CurServerTime)
        {

            m_FreeLabel.gameObject.SetActive(false);
            m_NormalLabel.gameObject.SetActive(true);
            long time = GameManager.gameManager.PlayerDataPool.FreeRunesTreasureTime - ServerTimeHelper.CurServerTime;

            if (time > 0)
            {
                // Milliseconds become seconds. Example: 3,725,000 ms is 3725 s, giving 1 h 2 min 5
                // s, shown as hours and minutes "01" and "02".
                time = time / 1000;
                int hour = (int)time / 3600;
                int minute = (int)time / 60 % 60;
                int second = (int)time % 60;
                // Under one hour it shows minutes and seconds; the label is rewritten only when
                // the shown unit changes.
                if (hour == 0)
                {
                    if (m_lastTime != second)
                    {
                        m_TimeLabel.text = StrDictionary.GetClientDictionaryString(7906, minute.ToString("00"), second.ToString("00"));
                        m_lastTime = second;
                    }
                }
                else
                {
                    if (m_lastTime != minute)
                    {
                        m_TimeLabel.text = StrDictionary.GetClientDictionaryString(7905, hour.ToString("00"), minute.ToString("00"));
                        m_lastTime = minute;
                    }
                }
                m_TimeLabelSuffix.text = StrDictionary.GetClientDictionaryString(7908);
            }

            m_TimeLabel.gameObject.SetActive(true);
            m_TimeLabelSuffix.gameObject.SetActive(true);
        }
        else
        {
            m_TimeLabel.gameObject.SetActive(false);
            m_TimeLabelSuffix.gameObject.SetActive(false);

            m_FreeLabel.text = StrDictionary.GetClientDictionaryString(2011304);
            m_FreeLabel.gameObject.SetActive(true);
            m_NormalLabel.gameObject.SetActive(false);


        }

        // The red point shows when a free draw is ready and the player's highest tower is at least
        // 101.
        if (GameManager.gameManager.PlayerDataPool.FreeRunesTreasureTime <= ServerTimeHelper.CurServerTime && GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.MDI_MaxExploreTower) >= 101 )
        {
            m_RedPoint.SetActive(true);
        }
        else
        {
            m_RedPoint.SetActive(false);
        }
    }

    /// <summary>
    /// Each idle effect is created only while its holder has no children, so repeated calls add
    /// nothing.
    /// </summary>
    public void PlayEffect()
    {


        if (m_PlayEffect1.transform.childCount == 0)
        {
            EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_xunbao_03", m_PlayEffect1, 0, "BG_FirstEffect");
        }

        if (m_PlayEffect2.transform.childCount == 0)
        {
            EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_xunbao_03", m_PlayEffect2, 0, "BG_FirstEffect");
        }
    }

    /// <summary>
    /// Builds the catalog: each rune passing the filters is put under a group row named by its
    /// unlock tower. Runes 161000505 and 161000515 skip both tower filters and go into group 0.
    /// </summary>
    private void InitAllRunes()
    {
        NGUITools.HideChildren(m_Table, itemRoot01, 0);

        int nLastTowerId = -1;
        Transform lastTransform = null;
        bool bIsNew = true;


        List<FB_RuneAttr> urAttribute = FB_RuneAttrProvider.Instance.ListData;
        for (int i = 0; i < urAttribute.Count; i++)
        {
            var cItemTab = FB_CommonItemProvider.Instance.GetDataById(urAttribute[i].ID);
            if (cItemTab == null)
            {
                continue;
            }
            if (urAttribute[i].LevelupType < 0)
            {
                continue;
            }
            // Only item qualities 2 to 5 are listed.
            if (cItemTab.Quality < 2 || cItemTab.Quality > 5)
            {
                continue;
            }
            if (urAttribute[i].UnlockTowID == -1 && cItemTab.Id != 161000505 && cItemTab.Id != 161000515)
            {
                continue;
            }
            if (urAttribute[i].UnlockTowID > GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.MDI_MaxExploreTower) && cItemTab.Id != 161000505 && cItemTab.Id != 161000515)
            {
                continue;
            }
            if (cItemTab.Id != 161000505 && cItemTab.Id != 161000515)
            {
                nLastTowerId = urAttribute[i].UnlockTowID;
            }
            else
            {
                nLastTowerId = 0;
            }
            bIsNew = false;
            lastTransform = m_TableTr.Find(nLastTowerId.ToString());
            // A group row is created on first need; bIsNew tells AddRuneAllItem to reuse the row's
            // template entry for its first rune instead of cloning.
            if (lastTransform == null)
            {
                lastTransform = NGUITools.GetChild(m_Table, itemRoot01, RuneAllItemPrefab).transform;
                lastTransform.name = nLastTowerId.ToString();


                var fbCopySceneTower = FB_CopySceneTowerProvider.Instance.GetDataById(nLastTowerId);
                // The first tower in the tower table gets no tower name; group 0 for the two
                // special runes gets dictionary string 2030151 if no other tower title applies.
                if (fbCopySceneTower != null && nLastTowerId != FB_CopySceneTowerProvider.Instance.ListData.First().Id)
                {
                    Transform tfTitle = lastTransform.Find("Title");
                    if (tfTitle != null)
                    {
                        UIManager.SetLabel(tfTitle.GetComponent<UILabel>(), fbCopySceneTower.TowerName);
                    }
                }
                else if (cItemTab.Id == 161000505 || cItemTab.Id == 161000515)
                {
                    Transform trTitle = lastTransform.Find("Title");
                    if (trTitle != null)
                    {
                        trTitle.gameObject.SetActive(true);
                        UIManager.SetLabel(trTitle.GetComponent<UILabel>(), StrDictionary.GetClientDictionaryString(2030151));
                    }
                }
                bIsNew = true;
            }

            Transform trMan = lastTransform.Find("List");
            if (trMan != null)
            {
                AddRuneAllItem(trMan, urAttribute[i].ID, bIsNew);
            }
        }
        // Lays out the table and scroll view once all groups are filled.
        m_Table.Reposition();
        m_ScrollView.ResetPosition();
    }

    /// <summary>
    /// Fills one catalog entry named by the rune id, either the template child 0 or a clone of it
    /// placed under the same list.
    /// </summary>
    private void AddRuneAllItem(Transform trans, int nId, bool bIsNew)
    {
        FB_CommonItem commonItem = FB_CommonItemProvider.Instance.GetDataById(nId);
        if (commonItem == null)
        {
            return;
        }
        Transform newTrans = null;
        if (bIsNew)
        {
            newTrans = trans.GetChild(0);
        }
        else
            newTrans = (Instantiate(trans.GetChild(0).gameObject, trans) as GameObject).transform;
        newTrans.name = nId.ToString();
        Transform trItem = newTrans.Find("SquareItemBig");
        if (trItem != null)
        {
            UIItemCtrl itemCtrl = this.CheckAndAddComp<UIItemCtrl>(trItem.gameObject, true, null);
            if (itemCtrl != null)
            {
                // The widget's existing CItem is reused after CleanUp; a new one is made only when
                // it has none.
                CItem item = itemCtrl.Item;
                if (item == null)
                {
                    item = new CItem();
                }
                item.CleanUp();
                item.ItemId = nId;
                itemCtrl.ChangeItem(item,m_BitNum2);
                itemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
            }
        }

        trItem = newTrans.Find("Name");
        if (trItem != null)
        {
            UILabel itemNameLable = trItem.GetComponent<UILabel>();
            UIManager.SetLabel(itemNameLable, commonItem.Name);
            // The name colour follows the item quality.
            UIManager.SetLabelColorByQuality(itemNameLable, commonItem.Quality);
        }
    }


    /// <summary>
    /// Last treasure value from UpdateTreasureValue, sent to the result panel.
    /// </summary>
    private int m_TreasureValueInt;
    /// <summary>
    /// Ignored while the spin masks are up. Each group's grid is laid out again, then the table,
    /// and the scroll view is reset to its start.
    /// </summary>
    public void OnClickAllRunes(GameObject vObj)
    {
        if (m_OneMask.activeSelf)
        {
            return;
        }
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        m_RunesAllPanel.SetActive(true);

        for (int i = 0; i < m_TableTr.childCount; i++)
        {
            Transform trList = m_TableTr.GetChild(i).Find("List");
            if (trList != null)
            {
                UIGrid uiGrid = trList.GetComponent<UIGrid>();
                if (uiGrid != null)
                {
                    uiGrid.Reposition();
                }
            }
        }
        m_Table.Reposition();
        m_ScrollView.ResetPosition();
    }



    /// <summary>
    /// Plays the click sound, then hides the catalog.
    /// </summary>
    public void CloseAllRunes(GameObject vObj)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        CloseRunes();
    }


    /// <summary>
    /// Hides the catalog without a sound.
    /// </summary>
    public void CloseRunes()
    {
        m_RunesAllPanel.SetActive(false);
    }
}
