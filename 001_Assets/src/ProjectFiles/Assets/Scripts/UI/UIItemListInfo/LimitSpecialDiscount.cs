/*
 * Drives the limited-time gift popup. UpdateData keeps only the FB_TimeLimitBag rows whose open
 * window contains the current server time, and closes the popup when none remain. InitBtnList maps
 * those rows onto LimitSpecialDiscountItem tab wrappers and clicks the selected or first tab. That
 * click calls OnClickTab, which fills the reward grid and uses timeLimitBagData to choose between
 * the recharge button and its bought state. A one-second timer calls UpdateLeftTime for the
 * countdown and refreshes through UpdateData once the window ends; the selected tab is kept in the
 * static LimitSpecialDiscountItem.select.
 */
using Shark;
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 限时购界面
/// </summary>
public class LimitSpecialDiscount : ComponentBase
{
    private GameObject[] tabObjs;
    private UIGrid rewardGrid;
    private GameObject rewardItemObj;
    private UISprite costDesSprite;
    private UILabel leftTimeLabel;
    private GameObject rechargeBtn;
    private GameObject rechargeBtn2;
    /// <summary>
    /// 已经充值过的限时礼包
    /// </summary>
    public static List<int> timeLimitBagData = null;
    private int m_BitNum = -1; // ItemShowType表中的BitNum
    /// <summary>
    /// Id of the countdown timer, -1 when none is running; each start checks it, so a second
    /// countdown is not created while one runs.
    /// </summary>
    private int timerID = -1;
    private string effectName = "WSUIeffect/WS_UI_anniutishi_04_tip";

    #region Monobehaviour function
    public override void Awake()
    {
        AttributeList attrList = this.GetAttrList();
        // Three tab objects are bound; InitBtnList wraps them by position, one per open bag.
        tabObjs = new GameObject[3];
        tabObjs[0] = attrList.m_lstGameObj[0];
        tabObjs[1] = attrList.m_lstGameObj[1];
        tabObjs[2] = attrList.m_lstGameObj[2];
        rewardGrid = attrList.m_lstGameObj[4].GetComponent<UIGrid>();
        rewardItemObj = attrList.m_lstGameObj[5];
        costDesSprite = attrList.m_lstGameObj[6].GetComponent<UISprite>();
        leftTimeLabel = attrList.m_lstGameObj[8].GetComponent<UILabel>();
        rechargeBtn = attrList.m_lstGameObj[9];
        rechargeBtn2 = attrList.m_lstGameObj[10];
        attrList.m_lstUIButton[0].onClick.Add(new EventDelegate(OnClickRecharge));
        attrList.m_lstUIButton[1].onClick.Add(new EventDelegate(OnClickClose));

        this.m_BitNum = Utils.GetBitNumOfItemShowTypeList(UITableID.TableID.TABLE_LIMITBAG_SHOWTYPE);

        // Attaches the highlight effect to the recharge button once, during Awake.
        EffectManager.Instance.CreateEffect(effectName, rechargeBtn, 0, effectName, -1);

        // OnEnable is called directly so the event subscription is in place before UpdateData
        // builds the tabs.
        OnEnable();
        UpdateData();
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateRMBGift, InitBtnList);
        // The timer restarts only when tabs exist, one is selected and none is running, because
        // UpdateLeftTime reads the selected tab's data; the direct call refreshes the label
        // without waiting a second.
        if (tabItems.Count > 0 && LimitSpecialDiscountItem.select != null && this.timerID < 0)
        {
            this.timerID = TimerManager.Inst.CreateTimer(0f, 1f, -1, false, this.UpdateLeftTime, null, null, null);
            this.UpdateLeftTime(null);
        }
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateRMBGift, InitBtnList);
        // Resetting the id lets OnEnable or OnClickTab start a new timer later.
        if (this.timerID >= 0)
        {
            TimerManager.Inst.RemoveTimer(this.timerID);
            this.timerID = -1;
        }
    }

    #endregion

    /// <summary>
    /// Open bags in table order; index i matches tabItems[i].
    /// </summary>
    List<Shark.FB_TimeLimitBag> curData = new List<Shark.FB_TimeLimitBag>();
    /// <summary>
    /// Tab wrappers kept and reused across refreshes; extra ones are hidden rather than removed.
    /// </summary>
    List<LimitSpecialDiscountItem> tabItems = new List<LimitSpecialDiscountItem>();

    /// <summary>
    /// 刷新下现有数据
    /// </summary>
    void UpdateData()
    {
        // Clearing the selection makes InitBtnList select the first tab after a refresh.
        if (LimitSpecialDiscountItem.select != null)
        {
            LimitSpecialDiscountItem.select.SetBgDefault();
        }
        LimitSpecialDiscountItem.select = null;
        curData.Clear();
        List<Shark.FB_TimeLimitBag> datas = Shark.FB_TimeLimitBagProvider.Instance.ListData;
        //限购功能没开启直接不显示
        if (BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, 507))
        {
            // Rows are kept only while function flag 507 is set and CheckOpenState accepts them.
            for (int i = 0; i < datas.Count; i++)
            {
                if (CheckOpenState(datas[i]))
                {
                    curData.Add(datas[i]);
                }
            }
        }

        if (curData.Count > 0)
        {
            InitBtnList();
        }
        else
        {
            OnClickClose();
        }
    }

    /// <summary>
    /// 初始化时间列表
    /// </summary>
    void InitBtnList()
    {
        for (int i = 0; i < curData.Count; i++)
        {
            LimitSpecialDiscountItem item = null;
            if (i < tabItems.Count)
            {
                item = tabItems[i];
            }
            else
            {
                item = new LimitSpecialDiscountItem(tabObjs[i]);
                tabItems.Add(item);
            }
            item.Init(curData[i], OnClickTab);
            item.SetState(true);
        }

        for (int i = curData.Count; i < tabItems.Count; i++)
        {
            tabItems[i].SetState(false);
        }
        
        // Keeps the current tab when one is selected, as on an Event_UpdateRMBGift refresh;
        // otherwise the first tab is clicked, which runs OnClickTab through its stored callback.
        LimitSpecialDiscountItem item1 = LimitSpecialDiscountItem.select;
        if (item1 == null)
        {
            item1 = tabItems[0];
        }
        item1.OnClick(null);
    }

    void OnClickTab()
    {
        Shark.FB_TimeLimitBag data = LimitSpecialDiscountItem.select.data;
        int showRewardCount = 0;
        for (int i = 0; i < data.RewardIDListLength; i++)
        {
            // Negative ids are skipped; each shown reward reuses the grid child at its list
            // position or adds a new one from rewardItemObj.
            if (data.GetRewardIDList(i) >= 0)
            {
                GameObject showRewardBtn = null;
                if (i < rewardGrid.transform.childCount)
                {
                    showRewardBtn = rewardGrid.transform.GetChild(i).gameObject;
                    showRewardBtn.SetActive(true);
                }
                else
                {
                    showRewardBtn = NGUITools.AddChild(rewardGrid.gameObject, rewardItemObj, false);
                }
                UIItemCtrl ctrl = this.CheckAndAddComp<UIItemCtrl>(showRewardBtn);
                Games.Item.CItem item =new Games.Item.CItem();
                item.ItemId = data.GetRewardIDList(i);
                item.ItemCount = data.GetRewardCountList(i);
                item.BindFlag = true;
                ctrl.ChangeItem(item, m_BitNum);
                ctrl.SetBtnOnClickNoneBtnAndNoneGetPath();
                showRewardCount++;
            }
        }
        // Children past the shown count are hidden.
        for (int j = showRewardCount; j < rewardGrid.transform.childCount; j++)
        {
            rewardGrid.transform.GetChild(j).gameObject.SetActive(false);
        }
        rewardGrid.Reposition();

        costDesSprite.spriteName = data.DesSprite;

        //是否已经充值过了 需要服务器保存购买数据
        bool bought = timeLimitBagData.Contains(data.ID);

        // Exactly one of the two buttons shows: the recharge one when the bag id is not in
        // timeLimitBagData, the other one when it is.
        rechargeBtn.SetActive(!bought);
        rechargeBtn2.SetActive(bought);

        if (this.timerID < 0)
        {
            this.timerID = TimerManager.Inst.CreateTimer(0f, 1f, -1, false, this.UpdateLeftTime, null, null, null);
            this.UpdateLeftTime(null);
        }
    }

    void UpdateLeftTime(object obj)
    {
        Shark.FB_TimeLimitBag data = LimitSpecialDiscountItem.select.data;
        // Server time in milliseconds is turned into DateTime ticks, at 10,000 ticks per
        // millisecond.
        DateTime cur = new DateTime(ServerTimeHelper.CurServerTime * (long)TimeSpan.TicksPerMillisecond);
        DateTime end = cur;
        // For open type 1 the end is midnight of the open date plus OpenServerDay days, the same
        // end that CheckOpenState uses; other types keep end equal to now and go straight to the
        // refresh.
        if (data.OpenType == 1)
        {
            var openDate = GameManager.gameManager.ServerCfg.ServerOpenDate;
            openDate = new DateTime(openDate.Year, openDate.Month, openDate.Day);
            end = openDate.AddDays(data.OpenServerDay);
        }

        if (end > cur)
        {
            TimeSpan sp = end - cur;
            // Only the hours, minutes and seconds parts of the span are passed to the dictionary
            // format.
            leftTimeLabel.text = StrDictionary.GetClientDictionaryString(123000, sp.Hours, sp.Minutes, sp.Seconds);
        }
        else
        {
            // Once the window has ended, UpdateData filters again, which moves to the first
            // remaining tab or closes the popup.
            UpdateData();
        }
    }

    void OnClickRecharge()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(SoundTable.eSound.dialog_click);

        var playerData = GameManager.gameManager.PlayerDataPool;
        var loginInfo = GameManager.gameManager.LoginInfo;
        // BagPrice holds the id of the FB_RMB row to buy.
        int id = LimitSpecialDiscountItem.select.data.BagPrice;
        Shark.FB_RMB rmb = Shark.FB_RMBProvider.Instance.GetDataById(id);
        // Is 1 when the row has a shop id, otherwise Price divided by 10; for example, Price 60
        // gives 6, while Price itself is passed unscaled.
        int UnifyPrice = (rmb.ShopId > 0) ? 1 : (rmb.Price / 10);
        Utils.Pay(rmb.Name, rmb.ID, 1, rmb.Price, rmb.Name,
            playerData.Money.GetMoney_YuanBao(),
            Singleton<ObjManager>.Instance.MainPlayer.GUID.ToString(),
            playerData.MainPlayerBaseAttr.Level,
            playerData.MainPlayerBaseAttr.RoleName,
            loginInfo.AccData.m_nServerId.ToString(),
            loginInfo.AccData.m_strServerName,
            playerData.VipLvl.ToString(), rmb.PlatformProductId,
            rmb.ShopId, UnifyPrice.ToString());
    }

    void OnClickClose()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(SoundTable.eSound.dialog_close);
        // Stops the countdown before closing, so ticks end together with the popup.
        TimerManager.Inst.RemoveTimer(this.timerID);
        this.timerID = -1;
        UIManager.CloseUI(UIInfo.LimitSpecialDiscount);
    }

    /// <summary>
    /// 检查开启时段
    /// </summary>
    public static bool CheckOpenState(Shark.FB_TimeLimitBag data)
    {
        // Only open type 1 can return true; any other type is reported as closed.
        DateTime cur = new DateTime(ServerTimeHelper.CurServerTime * (long)TimeSpan.TicksPerMillisecond);
        if (data.OpenType == 1) //1=开服活动-按天活动
        {
            var openDate = GameManager.gameManager.ServerCfg.ServerOpenDate;
            openDate = new DateTime(openDate.Year, openDate.Month, openDate.Day);
            // Day 1 is the server open date itself: OpenServerDay 3 opens at midnight two days
            // after it and closes 24 hours later.
            DateTime start = openDate.AddDays(data.OpenServerDay - 1);
            DateTime end = start.AddDays(1);
            if (cur >= start && cur < end)
            {
                return true;
            }
        }
        return false;
    }
}

/// <summary>
/// Wraps one tab object: it finds the Bg and Label sprites, routes the object's click to OnClick,
/// and holds the bag row and callback set by Init. The static select field is the single
/// highlighted tab shared by all wrappers, swapped on each click.
/// </summary>
public class LimitSpecialDiscountItem
{
    private GameObject obj;
    private UISprite bg;
    private UISprite label;
    public Shark.FB_TimeLimitBag data;
    private Action action;
    public static LimitSpecialDiscountItem select;

    public LimitSpecialDiscountItem(GameObject obj)
    {
        this.obj = obj;
        bg = obj.transform.Find("Bg").GetComponent<UISprite>();
        label = obj.transform.Find("Label").GetComponent<UISprite>();
        UIEventListener.Get(obj).onClick = OnClick;
    }

    public void Init(Shark.FB_TimeLimitBag data, Action action)
    {
        this.data = data;
        this.label.spriteName = data.TabSprite;
        this.action = action;
    }

    public void SetState(bool state)
    {
        // The Unity object check also skips an object that has been destroyed.
        if (this.obj)
        {
            this.obj.SetActive(state);
        }
    }

    public void OnClick(GameObject go)
    {
        // The previous tab is un-highlighted before this one becomes the selection, and the
        // callback runs afterwards, so OnClickTab sees the new selection.
        if (select == null)
        {
            select = this;
            select.bg.spriteName = "limitSpecialDiscount02";
        }
        else
        {
            select.bg.spriteName = "limitSpecialDiscount01";
            select = this;
            select.bg.spriteName = "limitSpecialDiscount02";
        }
        if (this.action != null)
        {
            this.action();
        }
    }

    /// <summary>
    /// 设置底图为非选项状态
    /// </summary>
    public void SetBgDefault()
    {
        if (this.bg)
        {
            this.bg.spriteName = "limitSpecialDiscount01";
        }
    }
}
