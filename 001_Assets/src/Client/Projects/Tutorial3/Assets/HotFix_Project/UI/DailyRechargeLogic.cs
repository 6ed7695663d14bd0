/*
 * Runs the daily-recharge panel with three reward tiers, 1 to 3 for the left, middle and right
 * tabs. OnEnable collects the tier rows from the award table, registers for
 * Event_RefreshDailyRecharge and starts a countdown timer; Awake first fills the fields, then
 * calls OnEnable, then picks a starting tab and builds the target rows, so awards is filled before
 * any tier lookup. A tier is reached when EMDI_NewRecharge modulo 1000000 is at least that tier's
 * Parm, and counts as unclaimed while its bit in EMDI_NewRechargeData is clear. Selecting a tab
 * sets the buttons and the reward for the current day; the refresh event redraws red dots, target
 * rows and buttons.
 */
using UnityEngine;
using System.Collections.Generic;
using Games.Item;
using Shark;
using System;
public class DailyRechargeLogic : ComponentBase
{
    /// <summary>
    /// Tier rows with ParmSec 1 for the current DailyRechargeActType, in table order; tier n uses
    /// entry n-1, so at least three entries are needed.
    /// </summary>
    private List<FB_SYHXianYuShengHuiAward> awards = new List<FB_SYHXianYuShengHuiAward>();
    /// <summary>
    /// Tab in use, 1 to 3; -1 until InitFirstEnter picks one.
    /// </summary>
    private int SelectIndex = -1;
    /// <summary>
    /// -1 means no countdown timer exists.
    /// </summary>
    private int timerID = -1;
    private int m_BitNum = -1;

    private string effectName = "WSUIeffect/WS_UI_anniutishi_01_big";

    private UIGrid m_RewardGrid;
    private GameObject m_RewardObj;
    private GameObject itemRoot01;

    private GameObject m_LeftSelect;
    private GameObject m_LeftNoSelect;
    private GameObject m_MidSelect;
    private GameObject m_MidNoSelect;
    private GameObject m_RightSelect;
    private GameObject m_RightNoSelect;

    private UIGrid m_TargetGrid;
    private GameObject m_TargetObj;
    private GameObject itemRoot02;

    private GameObject m_RechargeBtn;
    private GameObject m_LingQuBtn;
    private GameObject m_YiLingQu;

    private GameObject m_LeftRed;
    private GameObject m_MidRed;
    private GameObject m_RightRed;

    private UILabel m_TimeLable;
    private UIItemCtrl m_mainRewardCtrl;

    string m_Tian;
    string m_Shi;
    string m_Fen;
    string m_Miao;
    string m_Str1;
    string m_Str2;

    /// <summary>
    /// Added in GetOpenServerDays before rounding up.
    /// </summary>
    private TimeSpan m_OneMinuTimeSpan = new TimeSpan(0, 1, 0);

    /// <summary>
    /// Seventeen game objects, one label and seven buttons are read by position, so the prefab's
    /// AttributeList must keep this order.
    /// </summary>
    void InitInspector()
    {
        m_Tian = Utils.Day;
        m_Shi = Utils.Hour;
        m_Fen = Utils.Minute;
        m_Miao = Utils.Second;

        m_Str1 = StrDictionary.GetClientDictionaryString(2003107);
        m_Str2 = StrDictionary.GetClientDictionaryString(2003108);

        AttributeList mAtrList = transform.GetComponent<AttributeList>();
        List<GameObject> ilist = mAtrList.m_lstGameObj;
        m_RewardGrid = ilist[0].GetComponent<UIGrid>();
        m_RewardObj = ilist[1];
        m_LeftSelect = ilist[2];
        m_LeftNoSelect = ilist[3];
        m_MidSelect = ilist[4];
        m_MidNoSelect = ilist[5];
        m_RightSelect = ilist[6];
        m_RightNoSelect = ilist[7];
        m_TargetGrid = ilist[8].GetComponent<UIGrid>();
        m_TargetObj = ilist[9];

        m_RechargeBtn = ilist[10];
        m_LingQuBtn = ilist[11];
        m_YiLingQu = ilist[12];
        m_LeftRed = ilist[13];
        m_MidRed = ilist[14];
        m_RightRed = ilist[15];
        m_mainRewardCtrl = CheckAndAddComp<UIItemCtrl>(ilist[16]);
        List<UILabel> llist = mAtrList.m_lstLabel;
        m_TimeLable = llist[0];
        List<UIButton> blist = mAtrList.m_lstUIButton;
        blist[0].onClick.Add(new EventDelegate(OnCloseBtn));
        blist[1].onClick.Add(new EventDelegate(RechargeOnClickBtn));
        blist[2].onClick.Add(new EventDelegate(LingQuBtnOnClick));
        blist[3].onClick.Add(new EventDelegate(OnClickHelp));
        blist[4].onClick.Add(new EventDelegate(RightOnClick));
        blist[5].onClick.Add(new EventDelegate(MidOnClick));
        blist[6].onClick.Add(new EventDelegate(LeftOnClick));
        // Empty nodes created once and passed along with the reward grid and the target grid when
        // their children are hidden and fetched.
        if (itemRoot01 == null)
        {
            this.itemRoot01 = UIManager.CreateEmptyNode(this.gameObject);
        }
        if (itemRoot02 == null)
        {
            this.itemRoot02 = UIManager.CreateEmptyNode(this.gameObject);
        }
    }
    public override void Awake()
    {
        InitInspector();
        // OnEnable must run before InitFirstEnter, since it fills awards, which the tier lookups
        // index.
        OnEnable();
        InitFirstEnter();
    }
    /// <summary>
    /// Timer callback; obj is unused. More than a day left shows days and hours, e.g. m_Str1 "2"
    /// day "5" hour; under a day, hours and minutes; under an hour, minutes and seconds. From
    /// DailyRechargeEnd on it shows m_Str2.
    /// </summary>
    public void CountDown(object obj)
    {
        System.DateTime dtTimeEnd = GameManager.gameManager.ServerCfg.DailyRechargeEnd;
        System.DateTime serverTime = new System.DateTime(ServerTimeHelper.CurServerTime * 10000);

        if (serverTime < dtTimeEnd)
        {
            TimeSpan ts = (dtTimeEnd - serverTime);
            if (ts.Days > 0)
            {
                m_TimeLable.text = m_Str1 + ts.Days + m_Tian + ts.Hours + m_Shi;
            }
            else if (ts.Hours > 0)
            {
                m_TimeLable.text = m_Str1 + ts.Hours + m_Shi + ts.Minutes + m_Fen;
            }
            else
            {
                m_TimeLable.text = m_Str1 + ts.Minutes + m_Fen + ts.Seconds + m_Miao;
            }
        }
        else
        {
            m_TimeLable.text = m_Str2;
        }
    }
    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_RefreshDailyRecharge, RefreshBtn);
        // Creating the timer only when none exists keeps a second one from starting; CountDown
        // runs at once so the label is filled before the first tick.
        if (timerID < 0)
        {
            timerID = TimerManager.Inst.CreateTimer(0.0f, 1.0f, -1, false, CountDown);
            CountDown(null);
        }
        m_BitNum = Utils.GetBitNumOfItemShowTypeList(7401);

        EffectManager.Instance.CreateEffect(effectName, m_RechargeBtn, 0, effectName, -1);
        EffectManager.Instance.CreateEffect(effectName, m_LingQuBtn, 0, effectName, -1);

        List<FB_SYHXianYuShengHuiAward> Awards = FB_SYHXianYuShengHuiAwardProvider.Instance.ListData;

        for (int i = 0; i < Awards.Count; i++)
        {
            // Keeps rows of this server's recharge activity type whose ParmSec is 1.
            if (Awards[i].XianYuId == GameManager.gameManager.ServerCfg.DailyRechargeActType && Awards[i].ParmSec == 1)
            {
                awards.Add(Awards[i]);
            }
        }
    }
    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_RefreshDailyRecharge, RefreshBtn);
        // Resetting to -1 lets the next OnEnable create a fresh timer.
        if (timerID >= 0)
        {
            TimerManager.Inst.RemoveTimer(timerID);
            timerID = -1;
        }
    }
    public void InitFirstEnter()
    {
        // InitFirstIndex always returns 1 to 3, so exactly one tab handler runs and sets the
        // buttons and rewards.
        SelectIndex = InitFirstIndex();
        if (SelectIndex == 1)
            LeftOnClick();
        else if (SelectIndex == 2)
            MidOnClick();
        else if (SelectIndex == 3)
            RightOnClick();
        InitTargetInfo();
    }
    /// <summary>
    /// Returns the first reached, unclaimed tier, or 3 when there is none, and lights a red dot on
    /// every reached, unclaimed tier; tier bits are numbered from 1. The loop stops at the first
    /// tier not reached. Example: Value 500, Parms 100, 300, 600, tier 1 claimed and tier 2 not:
    /// tier 1 gets no dot, tier 2 gets a dot and becomes the result, tier 3 stops the loop, so 2 is
    /// returned.
    /// </summary>
    public int InitFirstIndex()
    {
        int retIndex = 3;
        int Value = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_NewRecharge) % 1000000;
        m_LeftRed.SetActive(false);
        m_MidRed.SetActive(false);
        m_RightRed.SetActive(false);

        for (int i = 1; i <= 3; i++)
        {
            if (Value < awards[i - 1].Parm)
                break;

            bool bFlag = false;
            if (this.GetTreasureRecord(i, (int)EMissionDataId.EMDI_NewRechargeData) == true)
                bFlag = true;
            if (i == 1 && bFlag == true)
            {
                m_LeftRed.SetActive(true);
                if (retIndex == 3)
                    retIndex = i;
            }
            else if (i == 2 && bFlag == true)
            {
                m_MidRed.SetActive(true);
                if (retIndex == 3)
                    retIndex = i;
            }
            else if (i == 3 && bFlag == true)
            {
                m_RightRed.SetActive(true);
                if (retIndex == 3)
                    retIndex = i;
            }
        }
        return retIndex;
    }
    /// <summary>
    /// Redraws every target row with -1, so each keeps the FB_DailyRecharge row it loaded.
    /// </summary>
    public void UpdateShopInfo()
    {
        for (int i = 0; i < m_TargetGrid.GetChildList().Count; i++)
            this.CheckAndAddComp<DailyRechargeItem>(m_TargetGrid.GetChildList()[i].gameObject).InitItem(-1);
    }
    /// <summary>
    /// Resets all three tabs to unselected before a handler selects one.
    /// </summary>
    public void CloseAllBtn()
    {
        m_LeftSelect.SetActive(false);
        m_LeftNoSelect.SetActive(true);
        m_MidSelect.SetActive(false);
        m_MidNoSelect.SetActive(true);
        m_RightSelect.SetActive(false);
        m_RightNoSelect.SetActive(true);
    }
    public void LeftOnClick()
    {
        CloseAllBtn();
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
        m_LeftSelect.SetActive(true);
        m_LeftNoSelect.SetActive(false);
        SelectIndex = 1;
        InitBtn(SelectIndex);
        InitAwardInfo(1);
    }
    public void MidOnClick()
    {
        CloseAllBtn();
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
        m_MidSelect.SetActive(true);
        m_MidNoSelect.SetActive(false);
        SelectIndex = 2;
        InitBtn(SelectIndex);
        InitAwardInfo(2);
    }
    public void RightOnClick()
    {
        CloseAllBtn();
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
        m_RightSelect.SetActive(true);
        m_RightNoSelect.SetActive(false);
        SelectIndex = 3;
        InitBtn(SelectIndex);
        InitAwardInfo(3);
    }
    public void InitAwardInfo(int Index)
    {
        ServerConfig serverConfig = GameManager.gameManager.ServerCfg;
        int WorldLvl = serverConfig.DailyRechargeWorldLvl;
        // The stage is chosen only among awards rows, filtered by the tier's Parm and capped by
        // the world level.
        FB_SYHXianYuShengHuiAward re = GetBonusStage(WorldLvl, awards[Index-1].Parm);
        if (re == null)
            return;
        // The bonus row id moves on by one for each day since DailyRechargeStart: day 1 uses
        // AwardIdex, day 3 uses AwardIdex plus 2.
        FB_SYHBonusByStage mBase = FB_SYHBonusByStageProvider.Instance.GetDataById(re.AwardIdex + (GetOpenServerDays(serverConfig.DailyRechargeStart) - 1));
        if (mBase == null)
            return;
        NGUITools.HideChildren(m_RewardGrid, itemRoot01);
        // The first item goes to the main reward control; the rest fill the grid from index 1.
        if (mBase.GetItemIDList(0) != -1)
        {
            CItem item = new CItem();
            item.ItemId = mBase.GetItemIDList(0);
            item.ItemCount = mBase.GetItemNumList(0);
            item.BindFlag = true;
            m_mainRewardCtrl.ChangeItem(item, m_BitNum);
            m_mainRewardCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
        }
        for (int i = 1; i < mBase.ItemIDListLength; i++)
        {
            if (mBase.GetItemIDList(i) != -1)
            {
                // Each remaining id other than -1 goes into a child fetched with GetChild under
                // m_RewardGrid, with m_RewardObj as the item object.
                GameObject ChildItem = NGUITools.GetChild(m_RewardGrid.gameObject, itemRoot01, m_RewardObj);
                UIItemCtrl Ctrl = CheckAndAddComp<UIItemCtrl>(ChildItem);

                Games.Item.CItem item = new Games.Item.CItem();
                item.ItemId = mBase.GetItemIDList(i);
                item.ItemCount = mBase.GetItemNumList(i);
                item.BindFlag = true;
                Ctrl.ChangeItem(item, m_BitNum);
                Ctrl.SetBtnOnClickNoneBtnAndNoneGetPath();
            }
        }
        m_RewardGrid.Reposition();
    }
    public void OnClickHelp()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
        HelpTipsUI.OpenWaitBox(StrDictionary.GetClientDictionaryString(151001), StrDictionary.GetClientDictionaryString(151000));
    }
    public void LingQuBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
        // Sends the tier number 1 to 3 as AwardIndex; target rows send their own row ID through
        // the same message.
        if (SelectIndex >= 1 && SelectIndex <= 3)
        {
            CG_DailyRechargeAward_Ask vNetData = new CG_DailyRechargeAward_Ask();
            vNetData.AwardIndex = SelectIndex;
            NetworkSystem.Instance.SendMessage(vNetData);
        }
    }
    /// <summary>
    /// InitFirstIndex is run for its red dots only; its result is dropped so the tab in use stays
    /// selected.
    /// </summary>
    public void RefreshBtn()
    {
        InitFirstIndex();
        UpdateShopInfo();
        InitBtn(SelectIndex); 
    }
    /// <summary>
    /// Same three states as a target row: tier not reached shows m_RechargeBtn, reached and
    /// unclaimed shows m_LingQuBtn, reached with its bit set shows m_YiLingQu. Other Index values
    /// change nothing.
    /// </summary>
    public void InitBtn(int Index)
    {
        if (Index >= 1 && Index <= 3)
        {
            if (GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_NewRecharge) % 1000000 < awards[Index - 1].Parm)
            {
                m_YiLingQu.SetActive(false);
                m_RechargeBtn.SetActive(true);
                m_LingQuBtn.SetActive(false);
            }
            else if (this.GetTreasureRecord(Index, (int)EMissionDataId.EMDI_NewRechargeData) == false)
            {
                m_YiLingQu.SetActive(true);
                m_RechargeBtn.SetActive(false);
                m_LingQuBtn.SetActive(false);
            }
            else
            {
                m_YiLingQu.SetActive(false);
                m_RechargeBtn.SetActive(false);
                m_LingQuBtn.SetActive(true);
            }
        }
    }
    public bool GetTreasureRecord(int Index, int Md)
    {
        if (((GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)Md)) & (int)(1 << Index)) == 0)
        {
            return true;
        }
        return false;
    }
    public void RechargeOnClickBtn()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
        // Opens UI 309 and, in its callback, adds cache entry 1.
        UIManager.ShowUI(309, (bool bSync, object[] vParam) => {
            UIManager.AddCacheUIInfo(1);
        });
    }
    public void InitTargetInfo()
    {
        NGUITools.HideChildren(m_TargetGrid, itemRoot02);
        List<FB_DailyRecharge> mcopy = GetCopySceneList();
        if (mcopy.Count > 0)
        {
            for (int i = 0; i < mcopy.Count; i++)
            {
                // Only Type 2 rows become DailyRechargeItem rows, each started by FirstInit with
                // its ID.
                if (mcopy[i].Type == 2)
                {
                    GameObject ChildItem = NGUITools.GetChild(m_TargetGrid.gameObject, itemRoot02, m_TargetObj);
                    DailyRechargeItem Ctrl = CheckAndAddComp<DailyRechargeItem>(ChildItem);
                    Ctrl.FirstInit(mcopy[i].ID);
                }
            }
        }
        m_TargetGrid.Reposition();
    }
    public void OnCloseBtn()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22002, 1f);
        UIManager.CloseUI(398);
        // Clearing timerID here means the later OnDisable finds no timer to remove.
        TimerManager.Inst.RemoveTimer(timerID);
        timerID = -1;
    }
    /// <summary>
    /// Scans only the filtered awards; IndexParam above zero keeps rows with that Parm. Returns the
    /// last row reached before the first whose LevelLimit exceeds WorldLevel, or null if the first
    /// kept row already exceeds it.
    /// </summary>
    public FB_SYHXianYuShengHuiAward GetBonusStage(int WorldLevel, int IndexParam = -1)
    {
        FB_SYHXianYuShengHuiAward mCurrentStageData = null;
        for (int i = 0; i < awards.Count; i++)
        {
            if (IndexParam > 0 && IndexParam != awards[i].Parm)
                continue;
            if (WorldLevel < awards[i].LevelLimit)
                break;
            mCurrentStageData = awards[i];
        }
        return mCurrentStageData;
    }
    List<FB_DailyRecharge> GetCopySceneList()
    {
        List<FB_DailyRecharge> mList = new List<FB_DailyRecharge>();
        List<FB_DailyRecharge> mListData = FB_DailyRechargeProvider.Instance.ListData;
        for (int i = 0; i < mListData.Count; i++)
        {
            FB_DailyRecharge mData = mListData[i];
            mList.Add(mData);
        }
        return mList;
    }
    /// <summary>
    /// Counts the current day of the activity, rounding up after adding one minute: at the start
    /// time itself it gives 1, and 1 day 5 hours later ceil(1.21) gives 2.
    /// </summary>
    int GetOpenServerDays(DateTime startTime)
    {
        TimeSpan dis = new System.DateTime(ServerTimeHelper.CurServerTime * 10000) - startTime + m_OneMinuTimeSpan;
        return (int)System.Math.Ceiling(dis.TotalDays);
    }
}
