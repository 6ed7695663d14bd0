/*
 * Drives a popup for a daily egg-ball purchase activity. It shows pool counters, the reward items
 * for today's prize, a rolling list of recent buyers, a countdown to the daily 21:00 close, and
 * three sub-pages. GetTabBtns resolves the inspector references first, because RegisterEvent then
 * builds the buyer-label pool from NameListParent, applies any cached server reply and opens the
 * reward tab. Server replies arrive through the registered events and feed InitBuyPanel or
 * UpdateBuyYunGou, which share m_CurDayIsEnd, m_resLimitNum and the buyer-name list with the
 * button handlers. Update switches the header between countdown and end text and resets the panel
 * after midnight, while purchases go out as CG_YunGou_Ask requests carrying an operation type.
 */
using Games.Item;
using Shark;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text;
using UnityEngine;

public class YunGouUILogic : PopUIControl
{
    /// <summary>
    /// Tab numbers used by m_curTabIndex, OnSwitchPanel and SetPanel; they match the nIndex cases 1
    /// to 3 handled in InitPage.
    /// </summary>
    private enum TabsIndex
    {
        RewardShowPanel = 1,       //下一期展示
        LastRewardShowPanel,        //上期揭晓
        MyEasterEggPanel = 3,        //我的彩蛋
    }

    // Fields
    private int m_curTabIndex = -1;
    /// <summary>
    /// Ball sprite chosen by the last digit of an egg number, so the five colours repeat: number 27
    /// gives index 7, "ball_golden", and 5 and 10 both give "ball_purple".
    /// </summary>
    private string[] m_colorArray = new string[] { "ball_purple", "ball_red", "ball_golden", "ball_blue", "ball_green", "ball_purple", "ball_red", "ball_golden", "ball_blue", "ball_green" };
    private GameObject m_BuyPanel;                // 上半部分大奖彩蛋信息
    private UILabel m_JoinCount;                  // 参与人数
    private UILabel m_ResidueCount;               // 剩余球次
    private UILabel m_SellCount;                  // 已售球数
    private UILabel m_CurPeriod;                  // 当前阶段
    private Transform m_topTabsTrans;              // 页签按钮Root
    private GameObject m_rewardShowPanel;          // 下期展示界面
    private GameObject m_lastRewardShowPanel;      // 上期揭晓界面
    private GameObject m_myEasterEggPanel;         // 我的彩蛋界面
    private UIGrid m_RewardGrid;                  // 彩蛋奖池Grid
    private GameObject m_YunGouGiftItemObj;       // 彩蛋道具
    private GameObject m_BuyBtn;                  // 参与按钮
    private GameObject m_RecordPanel;             // 价格播报Panel
    /// <summary>
    /// Default unit price in YuanBao, replaced in InitInspector when config row 16500 exists;
    /// BuyBtnOnClick compares the balance against it once, BuySuper against 200 times it.
    /// </summary>
    private int m_OneBuyPrice = 450;               // 单次购买金额
    private GameObject m_effectRoot;              // 特效Root
    private GameObject m_effectPrefab;            // 特效Prefab
    private GameObject m_getBallEffect;           // 获取球特效Root
    private Animator m_ballsGroupAnim;            // 所有球Root
    private GameObject m_getBallAnim;             // 新获取球Root
    private UILabel m_curEasterEggLabel;          // 当前获得的彩蛋number
    private UISprite m_curEasterEggSprite;        // 当前获得的彩蛋颜色
    private UILabel m_xianGouLimitNum;            // 限购剩余数量
    private UILabel m_YuanBaoPriceLabel;          // 原宝标价
    private UIButton m_qiangGouBtn;               // 抢购按钮
    private UILabel m_ActivityTime;               // 活动倒计时
    private string m_ActivityStr;                 // 倒计时前时限文本
    private string m_EndStr;                      // 结束文本
    private string m_Hour;                        // 小时
    private string m_Minute;                      // 分钟
    private string m_Second;                      // 秒
    /// <summary>
    /// Buyer names in display order; InitNameList maps them onto the tail of m_UsingNameList, and
    /// UpdateBuyYunGou caps it at ten when it appends.
    /// </summary>
    private List<string> m_UsingNameStrList = new List<string>();         // 冗余消息数据集合
    /// <summary>
    /// Pool of label objects taken from the children of NameListParent in RegisterEvent; its size
    /// bounds how many names can show at once.
    /// </summary>
    private List<GameObject> m_UsingNameList = new List<GameObject>();          // 游戏内实际消息集合
    private GameObject NameListParent;            // 缓存GameObj父节点
    private string m_YunGouStr;                   // "云购彩蛋X1"
    private UIGrid m_nameGrid;
    private int m_BitNum;                         // 道具大小类型
    /// <summary>
    /// Set from each server reply; while true, purchases stop with tip 13115 until ResetBuyPanel
    /// clears it.
    /// </summary>
    private bool m_CurDayIsEnd;                   // 今日彩蛋是否结束
    private string m_MyName;
    /// <summary>
    /// Remaining rush-buy count, either BuySuperCount minus the length of CcurBuySuperList or a
    /// value pushed through UpdateResQiangGouCount; OnClickQiangGouBtn refuses at zero or below.
    /// </summary>
    private int m_resLimitNum;                    // 今日抢购剩余数量

    // Properties
    protected override int SubPanelBaseId { get { return 5100; } }

    // Methods
    private void InitInspector()
    {
        // Indices into the attribute lists are positional, so the object, label and button order
        // in the list must match these assignments exactly; a reorder wires the wrong widget
        // without any error.
        var list = GetAttrList();
        var goList = list.m_lstGameObj;
        m_YunGouGiftItemObj = goList[0];
        NameListParent = goList[1];
        m_RewardGrid = goList[2].GetComponent<UIGrid>();
        m_topTabsTrans = goList[3].transform;
        m_RecordPanel = goList[4];
        m_rewardShowPanel = goList[5];
        m_lastRewardShowPanel = goList[6];
        m_myEasterEggPanel = goList[7];
        m_effectRoot = goList[8];
        m_effectPrefab = goList[9];
        m_ballsGroupAnim = goList[10].GetComponent<Animator>();
        // Starts the ball group animation from its first frame; UpdateBuyYunGou restarts it the
        // same way after each new ball.
        m_ballsGroupAnim.Play("EasterEggsShow", 0, 0);
        m_getBallAnim = goList[11];
        m_nameGrid = goList[12].GetComponent<UIGrid>();

        m_getBallAnim.SetActive(false);
        // The new-ball object starts hidden and is toggled on only when a purchase reply carries
        // an egg; the effect prefab is instanced once under the effect root.
        m_getBallEffect = NGUITools.AddChild(m_effectRoot, m_effectPrefab, false);

        var labels = list.m_lstLabel;
        m_JoinCount = labels[0];
        m_ResidueCount = labels[1];
        m_SellCount = labels[2];
        m_CurPeriod = labels[3];
        m_ActivityTime = labels[4];
        m_curEasterEggLabel = labels[5];
        m_xianGouLimitNum = labels[6];
        m_YuanBaoPriceLabel = labels[7];
        m_curEasterEggSprite = list.m_lstSprite[0];
        
        var btns = list.m_lstUIButton;
        btns[0].onClick.Add(new EventDelegate(GetLastBtnOnClick));          // param[0]按键属性 参与记录按钮事件(getbutton)
        btns[1].onClick.Add(new EventDelegate(HelpBtnOnClick));             // param[1]按键属性 帮助说明按钮事件
        btns[2].onClick.Add(new EventDelegate(BuyBtnOnClick));              // param[2]按键属性 参与按钮点击事件
        btns[3].onClick.Add(new EventDelegate(CloseUIBtnOnClick));          // param[3]按键属性 关闭界面按钮事件
        btns[4].onClick.Add(new EventDelegate(OnClickRewardShowPanel));     // param[4]按键属性 推荐页按钮事件
        btns[5].onClick.Add(new EventDelegate(OnClickMyEasterEggPanel));    // param[5]按键属性 我的彩蛋点击切页
        // Rush-buy button; it asks for confirmation before BuySuper sends the request.
        btns[6].onClick.Add(new EventDelegate(OnClickQiangGouBtn));

        var item = FB_ClientConfigProvider.Instance.GetDataById(16500);
        // Without row 16500 the 450 default stays.
        if (item != null) { m_OneBuyPrice = item.Param; }
            
    }

    /// <summary>
    /// Attaches the page logic for tab nIndex to its GameObject and registers it; indices other
    /// than 1 to 3 attach nothing, and a null page returns before any component is added.
    /// </summary>
    protected override void InitPage(int nIndex, GameObject go, UIPageControl page)
    {
        if (page == null)
        {
            return;
        }
        switch (nIndex)
        {
            case 1:  // 推荐页
                RewardShowUILogic logic1 = this.CheckAndAddComp<RewardShowUILogic>(go, true, null);
                page.InitControl(go);
                AddCompentList(logic1);
                break;
            case 2:  // 开奖页
                LastYunGouGiftUILogic logic2 = this.CheckAndAddComp<LastYunGouGiftUILogic>(go, true, null);
                page.InitControl(go);
                AddCompentList(logic2);
                break;
            case 3:  // 我的彩蛋
                MyEasterEggUILogic logic4 = this.CheckAndAddComp<MyEasterEggUILogic>(go, true, null);
                page.InitControl(go);
                AddCompentList(logic4);
                break;
            default:  
                break;
        }
    }

    protected override void GetTabBtns()
    {
        // Must run first: m_topTabsTrans is null until InitInspector assigns it, and RegisterEvent
        // later reads NameListParent set there.
        InitInspector();
        MainPanel = transform.Find("MainPanel");
        RightTabButtons = m_topTabsTrans;
        InitLabels();
        // Item display size passed to every UIItemCtrl.ChangeItem call in the reward grid.
        m_BitNum = Utils.GetBitNumOfItemShowTypeList(6703);
        m_BuyPanel = transform.Find("MainPanel/Main").gameObject;
        m_BuyBtn = transform.Find("MainPanel/Main/BuyBtnRoot/BuyBtn").gameObject;

        CreateUpdateTimer(UpdateTimerType.FRAME);

    }

    /// <summary>
    /// Caches the player's role name, appended as a buyer entry after a purchase, and the
    /// dictionary strings shared by the countdown, the end text and each buyer line.
    /// </summary>
    private void InitLabels()
    {
        m_MyName = GameManager.gameManager.PlayerDataPool.MainPlayerBaseAttr.RoleName;

        StringBuilder activityString = MyStrBuilder.Get();
        activityString.Append("[FFEAC5]");
        activityString.Append(StrDictionary.GetClientDictionaryString(1662478));
        activityString.Append("[-]");
        // The string is copied out before Recycle returns the pooled builder, the same pattern
        // used in UpdateTimeLimit and InitNameList.
        string retActivityStr = activityString.ToString();
        MyStrBuilder.Recycle(activityString);

        m_ActivityStr = retActivityStr;
        m_EndStr = StrDictionary.GetClientDictionaryString(1662505);   // 彩蛋派发已结束
        m_YunGouStr = StrDictionary.GetClientDictionaryString(1662477);  // 云购彩蛋
        m_Hour = Utils.Hour;
        m_Minute = Utils.Minute;
        m_Second = Utils.Second;
    }

    protected override void RegisterEvent()
    {
        // Subscribes to four activity events, then hides and pools every buyer label, replays the
        // cached server reply if one exists so the panel fills without waiting, and finally opens
        // the reward tab.
        CEventManager.Instance.RegisterEvent<GC_YunGou_Ret>(EEventType.Event_InitYunGou, InitYunGou);
        CEventManager.Instance.RegisterEvent<GC_YunGou_Ret, bool>(EEventType.Event_UpdateBuyYunGou, UpdateBuyYunGou);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_YunGouSwitchPanel, OnSwitchPanel);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_UpdateYunGouQiangGouCount, UpdateResQiangGouCount);
        for (int i = 0; i < NameListParent.transform.childCount; i++)
        {
            GameObject child = NameListParent.transform.GetChild(i).gameObject;
            child.SetActive(false);
            m_UsingNameList.Add(child);
        }

        // With no cached reply the counters keep their existing text until Event_InitYunGou fires.
        if (GameManager.gameManager.PlayerDataPool.CacheYunGouData != null)
        {
            InitYunGou(GameManager.gameManager.PlayerDataPool.CacheYunGouData);
        }

        OnClickRewardShowPanel();

    }

    protected override void UnRegisterEvent()
    {
        // Removes exactly the four handlers added in RegisterEvent; the label pool is cleared only
        // in OnDestroy.
        CEventManager.Instance.UnRegisterEvent<GC_YunGou_Ret>(EEventType.Event_InitYunGou, InitYunGou);
        CEventManager.Instance.UnRegisterEvent<GC_YunGou_Ret, bool>(EEventType.Event_UpdateBuyYunGou, UpdateBuyYunGou);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_YunGouSwitchPanel, OnSwitchPanel);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_UpdateYunGouQiangGouCount, UpdateResQiangGouCount);
    }

    protected override void InitRedPointFunc()
    {
        // Page 3's red point is driven by CheckMyEasterEggRedPoint, which returns false.
        SetPageRedPoint(3, CheckMyEasterEggRedPoint);
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        m_UsingNameStrList.Clear();
        m_UsingNameList.Clear();
    }

    /// <summary>
    /// Two flags form a small state machine for Update: Trigger21Time holds the ended state from
    /// the 21:00 trigger until the midnight trigger, and Trigger00Time asks for a single
    /// ResetBuyPanel call.
    /// </summary>
    bool Trigger00Time;
    bool Trigger21Time;
    /// <summary>
    /// Each call takes one branch: end text while Trigger21Time holds, entering the ended state on
    /// the 21:00 trigger, or otherwise redrawing the countdown. On the call that enters the ended
    /// state the label is left unchanged, and the end text appears from the next call.
    /// </summary>
    public override void Update()
    {
        if (Trigger21Time) // 21点后显示结束文本
        {
            m_ActivityTime.text = m_ActivityStr + m_EndStr;

            // Midnight leaves the ended state and requests the reset handled below in the same
            // call.
            if (TimeCheckHelp.IsTrigger(ETriggerType.EEveryDay, 0))   // 0点时检测
            {
                Trigger00Time = true; Trigger21Time = false;
            }
        }
        else if (TimeCheckHelp.Instance.IsTrigger_BeginTime(ETimeType.EEveryDay, 2100))// 达到21点时
        {
            Trigger00Time = false; Trigger21Time = true;
        }
        else
        {
            UpdateTimeLimit();
        }

        // The flag is cleared right after ResetBuyPanel so the reset runs once per midnight
        // trigger.
        if (Trigger00Time)// 0点时重置
        {
            ResetBuyPanel();
            Trigger00Time = false; 
        }
    }
    // Private && protected Methods
    

    private void InitYunGou(GC_YunGou_Ret vMsg)
    {
        // 刷新上半部分
        InitBuyPanel(vMsg);
    }

    /// <summary>
    /// Either the 21:00 trigger or the isEnd argument counts as ended.
    /// </summary>
    private bool CheckYunGouEnd(bool isEnd)
    {
        // 符合Trigger时  或者  已售卖结束 均 结束
        if (TimeCheckHelp.Instance.IsTrigger_BeginTime(ETimeType.EEveryDay, 2100) || isEnd) // 达到21点时
        {
            return true;  // 结束
        }
        return false; // 未结束
    }

    /// <summary>
    /// Periods 1 to 3 map to their dictionary names; any other value looks up id -1.
    /// </summary>
    private string GetCurPeriodStr(int curPeriod)
    {
        int id = -1;
        switch (curPeriod)
        {
            case 1:
                id = 1662480;  //512限定装备·黄金彩蛋
                break;
            case 2:
                id = 1662481;  //全属成长·绿宝石彩蛋
                break;
            case 3:
                id = 1662482;  // 幻灵材料·蓝宝石彩蛋
                break;
        }
        return StrDictionary.GetClientDictionaryString(id);

    }

    /// <summary>
    /// Puts the header back to the start of a day: day not ended, 0 participants, 300 balls left, 0
    /// sold, period 1, and today's rewards written into the existing grid cells. It reuses children
    /// by index, so the grid must already hold at least RewardListLength children created by
    /// InitBuyPanel.
    /// </summary>
    private void ResetBuyPanel()
    {
        m_CurDayIsEnd = false;

        FB_YunGou item = GetBaoDiYunGouGift();
        if (item != null)
        {
            m_JoinCount.text = "0";
            m_ResidueCount.text = "300";
            m_SellCount.text = "0";
            m_CurPeriod.text = GetCurPeriodStr(1);
            for (int i = 0; i < item.RewardListLength; i++)
            {
                GameObject go = m_RewardGrid.GetChild(i).gameObject;
                UIItemCtrl logic = this.CheckAndAddComp<UIItemCtrl>(go, true, null);
                CItem goods = new CItem();
                goods.ItemId = item.GetRewardList(i);
                goods.ItemCount = item.GetRewardNumList(i);
                logic.ChangeItem(goods, m_BitNum);
                logic.SetBtnOnClickNoneBtnAndNoneGetPath();
            }
            m_RewardGrid.Reposition();

            // 宝箱按钮可点击（---必须在按钮未销毁前调用---）
            if (m_curTabIndex == (int)TabsIndex.RewardShowPanel)
            {
                CEventManager.Instance.FireEvent(EEventType.Event_YunGouResetRewardShowPanel);
            }

        }
        else
        {
            LogModule.ErrorLog("GetBaoDiYunGouGift is Null");
        }

    }

    /// <summary>
    /// Fills the header from a full server reply: rush-buy count, unit price, counters, period, one
    /// reward cell per entry of today's FB_YunGou row, and the buyer list. With no row for today it
    /// logs an error and leaves counters and list as they were.
    /// </summary>
    private void InitBuyPanel(GC_YunGou_Ret vMsg)
    {
        m_BuyPanel.SetActive(true);
        m_CurDayIsEnd = vMsg.CurDayIsEnd;
        // 刷新抢购剩余次数
        m_resLimitNum = vMsg.BuySuperCount - vMsg.CcurBuySuperList.Count;
        m_xianGouLimitNum.text = (m_resLimitNum > 0 ? "[5FFFB9]" : "[FF5D6B]") + m_resLimitNum.ToString();
        // 刷新原宝购买亿次单价
        UIManager.SetLabel(m_YuanBaoPriceLabel, m_OneBuyPrice.ToString());

        FB_YunGou item = GetBaoDiYunGouGift();
        if (item != null)
        {
            m_JoinCount.text = vMsg.JoinCount + "";       // 参与人数刷新
            m_ResidueCount.text = vMsg.YunGouTotalCount + ""; // 剩余次数刷新
            // The pool is treated as 300 balls, so sold is 300 minus remaining: 260 remaining
            // shows 40 sold.
            m_SellCount.text = (300 - vMsg.YunGouTotalCount) + "";     // 已售数量刷新
            m_CurPeriod.text = GetCurPeriodStr(vMsg.CurPeriod);                   // 当前批次刷新
            for (int i = 0; i < item.RewardListLength; i++)       // 宝箱刷新
            {
                // Instances a new cell from m_YunGouGiftItemObj for each reward; ResetBuyPanel
                // later rewrites cells by index instead.
                GameObject go = NGUITools.AddChild(m_RewardGrid.gameObject, m_YunGouGiftItemObj, false);
                UIItemCtrl logic = this.CheckAndAddComp<UIItemCtrl>(go, true, null);
                CItem goods = new CItem();
                goods.ItemId = item.GetRewardList(i);
                goods.ItemCount = item.GetRewardNumList(i);
                logic.ChangeItem(goods, m_BitNum);
                logic.SetBtnOnClickNoneBtnAndNoneGetPath();
            }
            m_RewardGrid.Reposition();
            m_UsingNameStrList.Clear();
            // The server list is copied in reverse, so its last name becomes the first entry here.
            for (int i = vMsg.NameList.Count - 1; i >= 0; i--)    // 参与记录刷新
            {
                m_UsingNameStrList.Add(vMsg.NameList[i]);
            }
            InitNameList();
        }
        else
        {
            LogModule.ErrorLog("GetBaoDiYunGouGift is Null");
        }
    }

    /// <summary>
    /// Handles a purchase reply. isReset recomputes the rush-buy count as in InitBuyPanel, and the
    /// day-ended flag is stored before the checks below. After 21:00 or once the day has ended it
    /// shows a tip and returns, leaving counters, buyer list and animation untouched.
    /// </summary>
    private void UpdateBuyYunGou(GC_YunGou_Ret vMsg, bool isReset)
    {
        // 重置则刷新抢购次数
        if (isReset)
        {
            m_resLimitNum = vMsg.BuySuperCount - vMsg.CcurBuySuperList.Count;
            m_xianGouLimitNum.text = (m_resLimitNum > 0 ? "[5FFFB9]" : "[FF5D6B]") + m_resLimitNum.ToString();
        }

        m_CurDayIsEnd = vMsg.CurDayIsEnd;  // 今日购买是否结束
        if (TimeCheckHelp.Instance.IsTrigger_BeginTime(ETimeType.EEveryDay, 2100))
        {
            MessageTipManager.ShowTips(13114);
            return;
        }
        else if (m_CurDayIsEnd)
        {
            MessageTipManager.ShowTips(13115);
            return;
        }

        // 刷新参与记录
        if (vMsg.YunGouTotalCount > 0 && vMsg.YunGouTotalCount < 300)
        {
            if (m_UsingNameStrList.Count >= 10)
            {
                m_UsingNameStrList.RemoveAt(0);
            }

            m_UsingNameStrList.Add(m_MyName);
            InitNameList();

        }

        m_JoinCount.text = vMsg.JoinCount + "";
        // 刷新剩余球数
        m_ResidueCount.text = vMsg.YunGouTotalCount + "";
        // 刷新已售球数
        m_SellCount.text = (300 - vMsg.YunGouTotalCount) + "";
        // 刷新当前阶段
        m_CurPeriod.text = GetCurPeriodStr(vMsg.CurPeriod);

        // 刷新购买获得球的动画效果和当前获得球显示
        if (vMsg.OwnColorEggList.Count > 0)
        {
            // The newest egg is the last list element; its number is shown and its colour taken
            // from m_colorArray. The ball object is switched off then on so its animation replays
            // even if it was already active.
            int vnum = vMsg.OwnColorEggList[vMsg.OwnColorEggList.Count - 1];
            m_curEasterEggLabel.text = vnum + "";
            m_curEasterEggSprite.spriteName = m_colorArray[vnum % 10];
            m_ballsGroupAnim.Play("EasterEggsShow", 0, 0);
            m_getBallAnim.SetActive(false);
            m_getBallAnim.SetActive(true);

            GameManager.gameManager.SoundManager.PlaySoundEffect(23024);
        }
    }

    // 刷新倒计时
    private void UpdateTimeLimit()
    {
        // Server time is in milliseconds and becomes ticks by multiplying by TicksPerMillisecond.
        // The target is 20:59:59 on the same date, and Duration makes the difference non-negative.
        // Example: 18:30:00 gives 2:29:59, written "02:29:59" after the padding below.
        DateTime now = new DateTime(ServerTimeHelper.CurServerTime * TimeSpan.TicksPerMillisecond);
        DateTime then = new DateTime(now.Year, now.Month, now.Day, 20, 59, 59);
        TimeSpan nowSpan = new TimeSpan(now.Ticks);
        TimeSpan thenSpan = new TimeSpan(then.Ticks);
        TimeSpan subSpan = thenSpan.Subtract(nowSpan).Duration();

        StringBuilder timeString = MyStrBuilder.Get();
        timeString.Append(m_ActivityStr);
        timeString.Append("[5fffb9]");

        // Each part is zero-padded by hand to two digits; only Hours, Minutes and Seconds are
        // read, so whole days in the span are not shown.
        if (subSpan.Hours < 10)
        {
            timeString.Append("0");
        }
        timeString.Append(subSpan.Hours);
        timeString.Append(":");
        if (subSpan.Minutes < 10)
        {
            timeString.Append("0");
        }
        timeString.Append(subSpan.Minutes);
        timeString.Append(":");
        if (subSpan.Seconds < 10)
        {
            timeString.Append("0");
        }
        timeString.Append(subSpan.Seconds);
        string retTimeString = timeString.ToString();
        MyStrBuilder.Recycle(timeString);

        m_ActivityTime.text = retTimeString;
    }

    public void HelpBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        string title = StrDictionary.GetClientDictionaryString(13104);
        string content = StrDictionary.GetClientDictionaryString(13103);
        HelpTipsUI.OpenWaitBox(title, content, NGUIText.Alignment.Left, 0);
    }

    public void GetLastBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        // Sends the GETLAST operation; no reply handling happens in this method.
        CG_YunGou_Ask msgLast = new CG_YunGou_Ask();
        msgLast.OptType = (int)EClientYunGouFlag.CLIENT_YUNGOU_OPT_GETLAST;
        NetworkSystem.Instance.SendMessage(msgLast);
    }

    public void CloseUIBtnOnClick()
    {
        UIManager.CloseUI(321);
        GameManager.gameManager.SoundManager.PlaySoundEffect(22002);
    }

    /// <summary>
    /// Checks run in order: 21:00 cutoff (tip 13114), day already ended (tip 13115), enough YuanBao
    /// for one unit price, then the daily VIP count. Too little YuanBao opens UI 281 instead of
    /// sending anything.
    /// </summary>
    public void BuyBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);

        if (TimeCheckHelp.Instance.IsTrigger_BeginTime(ETimeType.EEveryDay, 2100))
        {
            MessageTipManager.ShowTips(13114);
            return;
        }
        else if (m_CurDayIsEnd)
        {
            MessageTipManager.ShowTips(13115);
            return;
        }
        else if (GameManager.gameManager.PlayerDataPool.Money.GetMoney_YuanBao() >= m_OneBuyPrice)
        {
            int curCount = 0;
            // The mission record packs a refresh stamp and a count as stamp * 1000 + count. If the
            // stamp matches the current daily refresh time the count is the last three digits;
            // otherwise it dates from an earlier day and counts as 0. Example: S*1000+7 gives
            // curCount 7 when CheckRefreshTime returns S.
            int nowRecord = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.MD_DELEGATE_PALACE_REFRESH_PACK);
            int refreshTime = (int)TimeCheckHelp.CheckRefreshTime(nowRecord / 1000, ERefreshType.ERT_EVERYDAY);
            if (nowRecord / 1000 == refreshTime)
            {
                curCount = nowRecord % 1000;
            }
            else
            {
                curCount = 0;
            }
           

            // Row 10 of the VIP limit table gives a cap per VIP level; the request is sent while
            // under the cap, or regardless of it once the 18:00 trigger is reached. With no row
            // nothing is sent.
            FB_VIPLimit item = FB_VIPLimitProvider.Instance.GetDataById(10);
            if (item != null)
            {
                int maxLimit = item.GetVIPList(GameManager.gameManager.PlayerDataPool.VipLvl);
                if (curCount < maxLimit ||Shark.TimeCheckHelp.Instance.IsTrigger_BeginTime(ETimeType.EEveryDay,1800))
                {
                    CG_YunGou_Ask msg = new CG_YunGou_Ask();
                    msg.OptType = (int)EClientYunGouFlag.CLIENT_YUNGOU_OPT_BUYCOUNT;
                    NetworkSystem.Instance.SendMessage(msg);
                }
                else
                {
                    string content = StrDictionary.GetClientDictionaryString(13106);
                    string title = StrDictionary.GetClientDictionaryString(13105);
                    MessageBoxLogic.OpenOKBox(content, title, null, NGUIText.Alignment.Center, null, -1f, null);
                }
            }
        }
        else
        {
            UIManager.ShowUI(281);
        }

    }


    /// <summary>
    /// Shows the record panel only when there are names, then fills the pool from its end. delta is
    /// labels minus names: with 10 labels and 3 names, labels 0 to 6 hide and 7 to 9 show names 0
    /// to 2. With more names than labels delta is negative and the last names show, e.g. 10 labels
    /// and 12 names display names 2 to 11.
    /// </summary>
    private void InitNameList()
    {
        if (m_UsingNameStrList.Count <= 0)
        {
            m_RecordPanel.SetActive(false);
        }
        else
        {
            m_RecordPanel.SetActive(true);
        }

        for (int i = 0; i < m_UsingNameList.Count; i++)
        {
            GameObject nameLabelObj = m_UsingNameList[i];
            int delta = m_UsingNameList.Count - m_UsingNameStrList.Count;
            // 数据正常且i大于等于冗余
            if (i >= delta)
            {
                Transform trans = nameLabelObj.transform;
                Vector3 initial = trans.localPosition;
                // 位置初始化
                trans.localPosition = initial;

                UILabel nameLabel = nameLabelObj.GetComponent<UILabel>();

                nameLabelObj.SetActive(true);
                string retname = m_UsingNameStrList[i - delta];

                StringBuilder nameString = MyStrBuilder.Get();
                nameString.Append("[5FFFB9]");
                nameString.Append(retname);
                nameString.Append("[-]");
                nameString.Append(m_YunGouStr);
                string retnameString = nameString.ToString();
                MyStrBuilder.Recycle(nameString);

                nameLabel.text = retnameString;
            }
            else
            {
                // Hidden labels are moved to the origin before the grid is repositioned.
                nameLabelObj.SetActive(false);
                nameLabelObj.transform.localPosition = Vector3.zero;
            }
        }
        // The grid is repositioned only below ten names; at ten or more the labels keep their
        // current layout.
        if (m_UsingNameStrList.Count < 10)
        {
            m_nameGrid.Reposition();
        }
    }

    /// <summary>
    /// Picks today's FB_YunGou row from the day count since the server's configured start date.
    /// Both dates are cut to midnight and Duration makes the gap non-negative, so the start date
    /// itself is day one. Example: a start three days ago gives 3 + 1 = 4, and YunGouType 10 shifts
    /// it to row 14; a negative YunGouType leaves 4. A null result is logged by both callers.
    /// </summary>
    private FB_YunGou GetBaoDiYunGouGift()
    {
        // 获取服务端Config数据
        ServerConfig cfg = GameManager.gameManager.ServerCfg;
        DateTime now = new DateTime(ServerTimeHelper.CurServerTime * TimeSpan.TicksPerMillisecond);
        DateTime nowDate = new DateTime(now.Year, now.Month, now.Day);
        DateTime startDate = new DateTime(cfg.YunGouStartTime.Year, cfg.YunGouStartTime.Month,
                cfg.YunGouStartTime.Day);
        TimeSpan startSpan = new TimeSpan(startDate.Ticks);
        TimeSpan todaySpan = new TimeSpan(nowDate.Ticks);

        TimeSpan subSpan = todaySpan.Subtract(startSpan).Duration();
        int subDay = subSpan.Days + 1;
        if (cfg.YunGouType >= 0)
        {
            subDay = cfg.YunGouType + subDay;
        }

        FB_YunGou item = FB_YunGouProvider.Instance.GetDataById(subDay);

        return item;
    }

    /// <summary>
    /// Lets other pages switch tabs through Event_YunGouSwitchPanel; numbers outside 1 to 3 are
    /// ignored.
    /// </summary>
    private void OnSwitchPanel(int tabIndex)
    {
        switch ((TabsIndex)tabIndex)
        {
            case TabsIndex.RewardShowPanel:
                OnClickRewardShowPanel();
                break;
            case TabsIndex.LastRewardShowPanel:
                OnClickLastRewardShowPanel();
                break;
            case TabsIndex.MyEasterEggPanel:
                OnClickMyEasterEggPanel();
                break;
            default:
                break;
        }
    }

    private void OnClickRewardShowPanel()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        m_curTabIndex = (int)TabsIndex.RewardShowPanel;
        SetPanel(m_curTabIndex);
    }

    /// <summary>
    /// Clicking the already open result tab does not call SetPanel again but fires an event asking
    /// that page to refresh; unlike the other two tabs it plays no click sound.
    /// </summary>
    private void OnClickLastRewardShowPanel()
    {
        if (m_curTabIndex == (int)TabsIndex.LastRewardShowPanel)
        {
            // 手动更新当前页
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateLastYunGouOnLastPanel);
            return;
        }

        m_curTabIndex = (int)TabsIndex.LastRewardShowPanel;
        SetPanel(m_curTabIndex);
    }

    private void OnClickMyEasterEggPanel()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        m_curTabIndex = (int)TabsIndex.MyEasterEggPanel;
        SetPanel(m_curTabIndex);
    }

    /// <summary>
    /// Refuses with tip 13121 when no rush buys remain; otherwise a confirmation box runs BuySuper
    /// on OK.
    /// </summary>
    private void OnClickQiangGouBtn()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        if (m_resLimitNum <= 0)
        {
            MessageTipManager.ShowTips(13121);
            return;
        }
        string msgContent = StrDictionary.GetClientDictionaryString(13122);
        MessageBoxLogic.OpenOKCancelBox(msgContent, null,
            new MessageBoxLogic.OnOKClick(BuySuper), null, NGUIText.Alignment.Center, -1, -1,
            StrDictionary.GetClientDictionaryString(1990001),
                StrDictionary.GetClientDictionaryString(1990002), null);
    }

    /// <summary>
    /// A rush buy needs 200 times the unit price in YuanBao, 90000 with the 450 default; short of
    /// that UI 281 opens and no request is sent.
    /// </summary>
    private void BuySuper()
    {
        if (GameManager.gameManager.PlayerDataPool.Money.GetMoney_YuanBao() < m_OneBuyPrice * 200)
        {
            UIManager.ShowUI(281);
            return;
        }
        //策划需求：直接进行购买
        CG_YunGou_Ask msg = new CG_YunGou_Ask();
        msg.OptType = (int)EClientYunGouFlag.CLIENT_YUNGOU_OPT_BUYSUPERCOUNT;
        NetworkSystem.Instance.SendMessage(msg);
    }

    /// <summary>
    /// Server push of the remaining rush-buy count, shown with the same green or red tag rule as
    /// the full reply.
    /// </summary>
    private void UpdateResQiangGouCount(int resCount)
    {
        m_resLimitNum = resCount;
        m_xianGouLimitNum.text = (m_resLimitNum > 0 ? "[5FFFB9]" : "[FF5D6B]") + m_resLimitNum.ToString();
    }

    private bool CheckMyEasterEggRedPoint()
    {
        return false;
    }


}
