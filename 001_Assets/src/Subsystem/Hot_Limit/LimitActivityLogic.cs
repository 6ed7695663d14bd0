/*
 * Shows a pop-up banner for a timed activity broadcast and routes the player to that activity. An
 * Event_InitLimitActivityOpen event loads the broadcast row by ID and its icon, then decides from
 * the clock whether the trigger is still ahead. If it is ahead and a countdown is configured,
 * Update ticks once per server second through TriggerActivity until the banner switches from its
 * preview state to its running state; otherwise the running state shows at once. The go buttons
 * dispatch on the activity's SearchType and UIID, and the close button tweens the banner toward a
 * configured button before ResetEffect hides it. IDlist holds the broadcast IDs already handled;
 * every show or hide fires Event_MainChatBtnOpt, which MainChatBtnOpt answers by moving the
 * banner.
 */
using Games;
using Games.GlobeDefine;
using Games.LogicObj;
using GameUI;
using Shark;
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class LimitActivityLogic : ComponentBase
{
    /// <summary>
    /// Root of the whole banner; whether it is active decides which branch TriggerActivity takes.
    /// </summary>
    private GameObject m_ActivityObj;

    private UITexture m_ActivityTex;

    private GameObject m_PreviewObj;

    private GameObject m_DoingObj;

    private GameObject m_CountDonwTime;

    private UILabel m_TimeLimitl;

    private GameObject m_GoBtn;

    private GameObject m_TweenRoot;

    private TweenPosition m_TweenPosition;

    private TweenScale m_TweenScale;

    private GameObject m_EffectRoot1;

    /// <summary>
    /// Gates Update: per-second work runs only while this is true, so clearing it stops the
    /// countdown.
    /// </summary>
    private bool m_bIsCountDown;

    /// <summary>
    /// Broadcast row currently on display; many handlers read it, and it stays null until a known
    /// ID arrives.
    /// </summary>
    private FB_LimitActivityBroadcast m_Data;

    /// <summary>
    /// Broadcast IDs already accepted by InitLimitActivityOpen; a repeated ID is ignored until
    /// LimitActivityTimeOutReset removes it or OnDisable clears the list.
    /// </summary>
    private List<int> IDlist;

    /// <summary>
    /// Server second last processed; Update compares against it so each wall-clock second is
    /// handled once.
    /// </summary>
    private int m_nLastSecond = -1;

    private DateTime vNowTime;

    /// <summary>
    /// Current server time packed as HHMMSS, for example 14:05:09 becomes 140509.
    /// </summary>
    private int nNowTime;

    /// <summary>
    /// Time of day, as HHMMSS, at which the countdown should begin; -1 when GetTriggerTime finds no
    /// open time.
    /// </summary>
    private int m_nTriggerTime = -1;

    /// <summary>
    /// Seconds left in the countdown; -1 (or any negative) means no countdown is running.
    /// </summary>
    private int m_nCountDownTime = -1;

    /// <summary>
    /// The explicit values leave 6 and 16 without a member, so Type_Chiji ends up at 18.
    /// </summary>
    private enum ESearchType
    {
        Type_UI,
        Type_NPC,
        Type_WeiZhenTianXia,
        Type_Pvp,
        Type_Guild,
        Type_RiChang,
        Type_YunGou = 7,
        Type_TreasurePlace,
        Type_Ladder,
        Type_ChangeJob,
        Type_TianXingBaoGe,
        Type_XianShiQiangGou,
        Type_JingCaiHuoDong,
        Type_DuanWu,
        Type_FIFAWorldCup,
        Type_NationalDay = 17,
        Type_Chiji
    }

    /// <summary>
    /// IDlist is created and InitAttr caches the UI objects before OnEnable registers the handlers,
    /// because those handlers use both as soon as an event arrives.
    /// </summary>
    public override void Awake()
    {
        this.IDlist = new List<int>();
        this.InitAttr();
        this.OnEnable();
        this.CreateUpdateTimer(UpdateTimerType.OneThousand);
    }

    /// <summary>
    /// Reads fixed indexes of the prefab's attribute lists, so the prefab must supply at least 14
    /// game objects and 3 buttons in this order. Both scale tweens call ResetEffect when they
    /// finish, which hides the banner after the fly-away animation.
    /// </summary>
    private void InitAttr()
    {
        AttributeList attributeList = this.GetAttrList();
        List<GameObject> gameObjList = attributeList.m_lstGameObj;
        this.m_ActivityTex = gameObjList[0].GetComponent<UITexture>();
        this.m_TimeLimitl = gameObjList[1].GetComponent<UILabel>();
        this.m_TweenPosition = gameObjList[2].GetComponent<TweenPosition>();
        this.m_TweenScale = gameObjList[3].GetComponent<TweenScale>();
        this.m_TweenScale.onFinished.Add(new EventDelegate(new EventDelegate.Callback(this.ResetEffect)));
        List<UIButton> uIButtonList = attributeList.m_lstUIButton;
        // The first two buttons share the same go action.
        uIButtonList[0].onClick.Add(new EventDelegate(new EventDelegate.Callback(this.GoBtnOnClick)));
        uIButtonList[1].onClick.Add(new EventDelegate(new EventDelegate.Callback(this.GoBtnOnClick)));
        uIButtonList[2].onClick.Add(new EventDelegate(new EventDelegate.Callback(this.ClosePanel)));
        gameObjList[13].GetComponent<TweenScale>().onFinished.Add(new EventDelegate(new EventDelegate.Callback(this.ResetEffect)));
        this.m_ActivityObj = transform.Find("Activity").gameObject;
        this.m_PreviewObj = transform.Find("Activity/Padding/TweenRoot/Bottom/Preview").gameObject;
        this.m_DoingObj = transform.Find("Activity/Padding/TweenRoot/Bottom/Doing").gameObject;
        this.m_CountDonwTime = transform.Find("Activity/Padding/TweenRoot/Bottom/CoutDownTime").gameObject;
        this.m_GoBtn = transform.Find("Activity/Padding/TweenRoot/Bottom/GoBtn").gameObject;
        this.m_TweenRoot = transform.Find("Activity/Padding/TweenRoot").gameObject;
        this.m_EffectRoot1 = transform.Find("Activity/Padding/TweenRoot/EffectRoot").gameObject;
    }

    /// <summary>
    /// Runs only while a countdown is pending and does its work once per new server second, not
    /// once per frame.
    /// </summary>
    public override void Update()
    {
        if (!this.m_bIsCountDown)
        {
            return;
        }
        this.vNowTime = TimeCheckHelp.GetCurServerDateTime();
        if (this.m_nLastSecond != this.vNowTime.Second)
        {
            this.m_nLastSecond = this.vNowTime.Second;
            // Packs the time as HHMMSS so it can be compared with m_nTriggerTime in the same
            // format.
            this.nNowTime = this.vNowTime.Hour * 10000 + this.vNowTime.Minute * 100 + this.vNowTime.Second;
            // When the helper reports that the trigger time has been reached, the countdown is
            // reloaded from the config and the banner is shown. A "Nil" icon means the banner is
            // never displayed.
            if (TimeCheckHelp.IsTrigger_LimitActivity(this.nNowTime, this.m_nTriggerTime) && this.m_Data.ActivityIcon != "Nil")
            {
                this.m_nCountDownTime = this.m_Data.CountDownTime;
                // The open event is fired only on a hidden-to-shown change, so each 120-unit
                // upward shift in MainChatBtnOpt is matched by one downward shift.
                if (!this.m_ActivityObj.activeSelf)
                {
                    CEventManager.Instance.FireEvent<bool, EMainChatBtnOpt>(EEventType.Event_MainChatBtnOpt, true, EMainChatBtnOpt.Pot_LimitActivity, null);
                }
                this.m_ActivityObj.SetActive(true);
            }
            // Ticks every new second, whether or not the trigger fired, so a hidden countdown
            // still advances.
            this.TriggerActivity();
        }
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_InitLimitActivityOpen, new Action<int>(this.InitLimitActivityOpen));
        CEventManager.Instance.RegisterEvent<bool, EMainChatBtnOpt>(EEventType.Event_MainChatBtnOpt, new Action<bool, EMainChatBtnOpt>(this.MainChatBtnOpt));
        CEventManager.Instance.RegisterEvent(EEventType.Event_LimitActivityTimeOutReset, new Action(this.LimitActivityTimeOutReset));
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_LimitActivityClose, new Action<int>(this.LimitActivityClose));
    }

    /// <summary>
    /// Clearing IDlist lets the same broadcast be accepted again after the component is re-enabled.
    /// </summary>
    public override void OnDisable()
    {
        this.IDlist.Clear();
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_InitLimitActivityOpen, new Action<int>(this.InitLimitActivityOpen));
        CEventManager.Instance.UnRegisterEvent<bool, EMainChatBtnOpt>(EEventType.Event_MainChatBtnOpt, new Action<bool, EMainChatBtnOpt>(this.MainChatBtnOpt));
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_LimitActivityTimeOutReset, new Action(this.LimitActivityTimeOutReset));
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_LimitActivityClose, new Action<int>(this.LimitActivityClose));
    }

    /// <summary>
    /// Unregisters through OnDisable first so that no event reaches this object after its
    /// references are dropped. The sentinels are then reset to -1.
    /// </summary>
    public override void OnDestroy()
    {
        this.OnDisable();
        this.m_ActivityObj = null;
        this.m_ActivityTex = null;
        this.m_PreviewObj = null;
        this.m_DoingObj = null;
        this.m_CountDonwTime = null;
        this.m_TimeLimitl = null;
        this.m_GoBtn = null;
        this.m_TweenRoot = null;
        this.m_TweenPosition = null;
        this.m_TweenScale = null;
        this.m_EffectRoot1 = null;
        this.m_Data = null;
        this.m_nLastSecond = -1;
        this.m_nTriggerTime = -1;
        this.m_nCountDownTime = -1;
    }

    /// <summary>
    /// Moves the banner up 120 units on open and down 120 units on close, but only for the
    /// limit-activity button type. Opens and closes must pair up, or each unmatched event leaves
    /// the banner offset by another 120 units.
    /// </summary>
    private void MainChatBtnOpt(bool bIsOpen, EMainChatBtnOpt eType)
    {
        if (eType != EMainChatBtnOpt.Pot_LimitActivity)
        {
            return;
        }
        if (bIsOpen)
        {
            this.m_ActivityObj.transform.localPosition += new Vector3(0f, 120f, 0f);
        }
        else
        {
            this.m_ActivityObj.transform.localPosition -= new Vector3(0f, 120f, 0f);
        }
    }

    /// <summary>
    /// Entry point for a new broadcast. The countdown state is reset before the checks run, so even
    /// an ignored call stops a running countdown.
    /// </summary>
    public void InitLimitActivityOpen(int nId)
    {
        this.m_bIsCountDown = false;
        this.m_nCountDownTime = -1;
        // Does nothing while running scene 55 is active.
        if (GameManager.gameManager.RunningScene == 55)
        {
            return;
        }
        if (this.IDlist.Contains(nId))
        {
            return;
        }
        // The ID is recorded before the lookup, so an ID with no config row is also ignored when
        // it arrives again.
        this.IDlist.Add(nId);
        FB_LimitActivityBroadcast broadcast = FB_LimitActivityBroadcastProvider.Instance.GetDataById(nId);
        if (broadcast == null)
        {
            return;
        }
        // A banner that is still visible from an earlier broadcast is hidden, and a close event is
        // fired so its 120-unit shift is undone.
        if (this.m_ActivityObj.activeSelf)
        {
            this.m_ActivityObj.SetActive(false);
            CEventManager.Instance.FireEvent<bool, EMainChatBtnOpt>(EEventType.Event_MainChatBtnOpt, false, EMainChatBtnOpt.Pot_LimitActivity, null);
        }
        this.m_Data = broadcast;
        this.m_PreviewObj.SetActive(false);
        this.m_DoingObj.SetActive(false);
        this.m_CountDonwTime.SetActive(false);
        this.m_GoBtn.SetActive(false);
        // The texture load is queued even when the icon is "Nil".
        GameManager.gameManager.ABManager.AddLoadTask(new TexutrueLoadTask(this.m_Data.ActivityIcon, this.m_ActivityTex, null));
        bool isBeforeTrigger = false;
        // Trigger type 6 counts minutes from the server open date. Both sides are packed as
        // year*10^8 + month*10^6 + day*10^4 + hour*100 + minute, so plain numeric order matches
        // time order at minute resolution.
        if (broadcast.TriggerType == 6)
        {
            DateTime t = GameManager.gameManager.ServerCfg.ServerOpenDate.AddMinutes((double)broadcast.TriggerTime);
            long triggerStamp = t.Year * 100000000L + t.Month * 1000000 + t.Day * 10000 + t.Hour * 100 + t.Minute;
            isBeforeTrigger = (DateTime.Now.Year * 100000000L + DateTime.Now.Month * 1000000 + DateTime.Now.Day * 10000 + DateTime.Now.Hour * 100 + DateTime.Now.Minute <= triggerStamp);
        }
        else
        {
            // Other trigger types compare against a weekly time: day of week 1–7 with Sunday as 7,
            // then HHMM. For example, Wednesday 20:15 packs as 32015. This check and the type-6
            // check use the local DateTime.Now, while Update uses server time.
            isBeforeTrigger = ((DateTime.Now.DayOfWeek == DayOfWeek.Sunday) ? 7 : ((int)DateTime.Now.DayOfWeek)) * 10000 + DateTime.Now.Hour * 100 + DateTime.Now.Minute <= this.m_Data.TriggerTime;
        }
        // The preview path shows the countdown widgets but leaves m_ActivityObj hidden; Update
        // shows it once the trigger time arrives.
        if (this.m_Data.CountDownTime != -1 && isBeforeTrigger)
        {
            this.m_PreviewObj.SetActive(true);
            this.m_CountDonwTime.SetActive(true);
            this.m_nTriggerTime = this.GetTriggerTime();
            this.m_bIsCountDown = true;
            this.InitEffect();
            return;
        }
        // Past the trigger, or with no countdown configured (-1): the activity menu is refreshed
        // and the running state is shown directly, unless the icon is "Nil".
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateActivityMenu, null);
        if (this.m_Data.ActivityIcon != "Nil")
        {
            if (!this.m_ActivityObj.activeSelf)
            {
                CEventManager.Instance.FireEvent<bool, EMainChatBtnOpt>(EEventType.Event_MainChatBtnOpt, true, EMainChatBtnOpt.Pot_LimitActivity, null);
            }
            this.m_ActivityObj.SetActive(true);
            this.m_DoingObj.SetActive(true);
            this.m_GoBtn.SetActive(true);
            this.InitEffect();
        }
    }

    /// <summary>
    /// Clears earlier effects in the "limitActivity" group. A new effect is created only when the
    /// effect root has no children.
    /// </summary>
    private void InitEffect()
    {
        EffectManager.Instance.RemoveByGroupName("limitActivity");
        if (this.m_EffectRoot1.transform.childCount <= 0)
        {
            EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_zjm_xianshihuodong_01", this.m_EffectRoot1, 0, "limitActivity", -1, null, false);
            return;
        }
    }

    /// <summary>
    /// Handles one second of countdown. While the banner is visible, it updates the label and
    /// switches to the running state at zero. While the banner is hidden, it counts down silently.
    /// The value is decremented after zero, so it becomes -1 and later ticks do nothing.
    /// </summary>
    private void TriggerActivity()
    {
        if (this.m_ActivityObj.activeSelf)
        {
            if (this.m_nCountDownTime < 0)
            {
                return;
            }
            StringBuilder stringBuilder = MyStrBuilder.Get();
            // Formats the label as "00:SS" and pads single digits: 7 gives "00:07", and 45 gives
            // "00:45".
            stringBuilder.Append("00:");
            if (this.m_nCountDownTime < 10)
            {
                stringBuilder.Append("0");
            }
            stringBuilder.Append(this.m_nCountDownTime);
            string countDownText = stringBuilder.ToString();
            MyStrBuilder.Recycle(stringBuilder);
            this.m_TimeLimitl.text = countDownText;
            // At zero the countdown ends: the pre-activity menu is told the broadcast ID, the
            // preview and countdown widgets are swapped for the running state and the go button,
            // and Update stops.
            if (this.m_nCountDownTime == 0)
            {
                CEventManager.Instance.FireEvent<int>(EEventType.Event_UpdatePreActivityMenu, this.m_Data.ID, null);
                this.m_bIsCountDown = false;
                this.m_PreviewObj.SetActive(false);
                this.m_DoingObj.SetActive(true);
                this.m_CountDonwTime.SetActive(false);
                this.m_GoBtn.SetActive(true);
            }
            this.m_nCountDownTime--;
            return;
        }
        else
        {
            if (this.m_nCountDownTime >= 0)
            {
                if (this.m_nCountDownTime == 0)
                {
                    CEventManager.Instance.FireEvent<int>(EEventType.Event_UpdatePreActivityMenu, this.m_Data.ID, null);
                    // The current ID is normally still in IDlist because InitLimitActivityOpen
                    // added it, so the silent countdown just stops here. The banner is shown only
                    // if the ID was removed in the meantime, for example by
                    // LimitActivityTimeOutReset.
                    if (this.IDlist.Contains(this.m_Data.ID))
                    {
                        this.m_bIsCountDown = false;
                        this.m_nCountDownTime--;
                        return;
                    }
                    this.m_bIsCountDown = false;
                    if (this.m_Data.ActivityIcon != "Nil")
                    {
                        if (!this.m_ActivityObj.activeSelf)
                        {
                            CEventManager.Instance.FireEvent<bool, EMainChatBtnOpt>(EEventType.Event_MainChatBtnOpt, true, EMainChatBtnOpt.Pot_LimitActivity, null);
                        }
                        this.m_ActivityObj.SetActive(true);
                        this.m_PreviewObj.SetActive(false);
                        this.m_DoingObj.SetActive(true);
                        this.m_CountDonwTime.SetActive(false);
                        this.m_GoBtn.SetActive(true);
                    }
                }
                this.m_nCountDownTime--;
                return;
            }
            return;
        }
    }

    /// <summary>
    /// Works out when the countdown must start: the activity's first open time minus CountDownTime
    /// seconds, returned as HHMMSS. It returns -1 when there is no activity row or the first open
    /// time is -1.
    /// </summary>
    public int GetTriggerTime()
    {
        FB_ActivityBase activityBase = FB_ActivityBaseProvider.Instance.GetDataById(this.m_Data.ActivityID);
        if (activityBase != null)
        {
            int openTimeList = activityBase.GetOpenTimeList(0);
            if (openTimeList != -1)
            {
                // Keeps the last four digits as HHMM. For example, 31930 becomes 1930, which is
                // 19:30. With a CountDownTime of 60 the result is 19:29:00, returned as 192900.
                openTimeList %= 10000;
                DateTime d = TimeCheckHelp.GetCurServerDateTime();
                int year = d.Year;
                DateTime curServerDateTime = TimeCheckHelp.GetCurServerDateTime();
                int month = curServerDateTime.Month;
                curServerDateTime = TimeCheckHelp.GetCurServerDateTime();
                int day = curServerDateTime.Day;
                // The date comes from the current server day. Subtracting the countdown can cross
                // midnight, but only the time of day is returned.
                DateTime openTime = new DateTime(year, month, day, openTimeList / 100, openTimeList % 100, 0);
                DateTime dateTime = openTime.AddSeconds((double)(-this.m_Data.CountDownTime));
                return dateTime.Hour * 10000 + dateTime.Minute * 100 + dateTime.Second;
            }
        }
        return -1;
    }

    /// <summary>
    /// Hides a visible banner and fires the matching close event. Removing the current ID from
    /// IDlist means a later open event with the same ID is accepted again, and the hidden countdown
    /// branch of TriggerActivity will then show the banner.
    /// </summary>
    public void LimitActivityTimeOutReset()
    {
        if (this.m_ActivityObj.activeSelf)
        {
            this.ResetEffect();
            CEventManager.Instance.FireEvent<bool, EMainChatBtnOpt>(EEventType.Event_MainChatBtnOpt, false, EMainChatBtnOpt.Pot_LimitActivity, null);
        }
        if (this.m_Data != null)
        {
            this.IDlist.Remove(this.m_Data.ID);
        }
    }

    /// <summary>
    /// Matches on the activity ID from the activity table, not on the broadcast ID, so a close
    /// event for another activity is ignored.
    /// </summary>
    public void LimitActivityClose(int id)
    {
        if (this.m_Data == null)
        {
            return;
        }
        if (this.m_Data.ActivityID == id)
        {
            this.LimitActivityTimeOutReset();
        }
    }

    /// <summary>
    /// Hides the banner and puts the tween root back at the origin with unit scale. It also rewinds
    /// both tweens so the next PlayEffect starts from their beginning.
    /// </summary>
    public void ResetEffect()
    {
        this.m_ActivityObj.SetActive(false);
        this.m_TweenRoot.transform.localPosition = Vector3.zero;
        this.m_TweenRoot.transform.localScale = new Vector3(1f, 1f, 1f);
        this.m_TweenPosition.ResetToBeginning();
        this.m_TweenScale.ResetToBeginning();
    }

    /// <summary>
    /// Plays the move and the shrink together; when the scale tween finishes, ResetEffect hides the
    /// banner.
    /// </summary>
    private void PlayEffect()
    {
        this.m_TweenPosition.PlayForward();
        this.m_TweenScale.PlayForward();
    }

    /// <summary>
    /// Checks a series of gates in order, and each failing gate returns early. The first rejects a
    /// countdown of 1–59 seconds with a tip, then come the area checks with tips, a missing m_Data,
    /// and scene class 600. After that the action is chosen by activity ID, guild membership and
    /// finally SearchType.
    /// </summary>
    public void GoBtnOnClick()
    {
        FB_ActivityBase vActivityData;
        int searchType;
        AutoSearchPoint autoSearchPoint;
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
        if (this.m_nCountDownTime < 60 && this.m_nCountDownTime > 0)
        {
            MessageTipManager.ShowTips(3369, new object[0]);
            return;
        }
        if (Utils.IsInShenYu(GameManager.gameManager.PlayerDataPool.CurSceneClassId))
        {
            MessageTipManager.ShowTips(99244, new object[0]);
            return;
        }
        if (Utils.IsInOtherWorld(true, 0))
        {
            MessageTipManager.ShowTips(99115, new object[0]);
            return;
        }
        if (this.m_Data == null)
        {
            return;
        }
        if (GameManager.gameManager.PlayerDataPool.CurSceneClassId == 600)
        {
            return;
        }
        vActivityData = FB_ActivityBaseProvider.Instance.GetDataById(this.m_Data.ActivityID);
        if (vActivityData != null)
        {
            // Activities 43 and 1011 are handled before the banner is hidden, so the banner stays
            // up for them. Activity 43 paths to the target NPC through the guild scene instance
            // and starts auto combat on arrival.
            if (this.m_Data.ActivityID == 43)
            {
                autoSearchPoint = new AutoSearchPoint(vActivityData.TargetNpcSceneID, vActivityData.TargetNpcPosX, vActivityData.TargetNpcPosZ, -1);
                autoSearchPoint.ChangeSenceType = 3;
                autoSearchPoint.ChangeBindId = GameManager.gameManager.PlayerDataPool.GuildSceneInstId;
                Singleton<ObjManager>.Instance.MainPlayer.CancelAllMoveOpt(false, false);
                GameManager.gameManager.AutoSearch.BuildPath(autoSearchPoint, true, true, 2f, new AutoSearch.PathSearchDelegate(this.AutoPathCallBack), new object[0]);
                return;
            }
            if (this.m_Data.ActivityID == 1011)
            {
                UIManager.ShowUI(396, new UILoadTask.OnOpenUIDelegate((bool bSync, object[] vParam) => {
                    CEventManager.Instance.FireEvent<int>(EEventType.Event_XinHunDaJiPanelType, 2, null);
                }), new object[0]);
                return;
            }
        }
        if (this.m_ActivityObj.activeSelf)
        {
            this.m_ActivityObj.SetActive(false);
            CEventManager.Instance.FireEvent<bool, EMainChatBtnOpt>(EEventType.Event_MainChatBtnOpt, false, EMainChatBtnOpt.Pot_LimitActivity, null);
        }
        // The activities in this group need a guild. Without one (GuildId not above 0), UI 98 is
        // opened instead. With one, activity 29 also opens the guild battle UI and then continues
        // to the SearchType dispatch.
        if (new List<int>
        {
            23,
            24,
            28,
            29
        }.Contains(this.m_Data.ActivityID))
        {
            if (GameManager.gameManager.PlayerDataPool.GuildId > 0L)
            {
                if (this.m_Data.ActivityID == 29)
                {
                    UIManager.ShowUI(100, new UILoadTask.OnOpenUIDelegate((bool bSync, object[] vParam) => {
                        CEventManager.Instance.FireEvent(EEventType.Event_ShowGuildBattleUI, null);
                    }), new object[0]);
                }
            }
            else
            {
                UIManager.ShowUI(98, null, new object[0]);
                return;
            }
        }
        searchType = vActivityData.SearchType;
        MissionUnit roundMission;
        CG_LadderData message;
        switch (searchType)
        {
            // SearchType 0 opens a UI chosen by UIID; some UIs get extra setup before or after
            // they open.
            case 0:
                {
                    searchType = vActivityData.UIID;
                    switch (searchType)
                    {
                        case 73:
                            UIManager.ShowUI(73, new UILoadTask.OnOpenUIDelegate(this.OnShowSettingUI), new object[0]);
                            return;
                        // UI 41 is given a scene ID first: the one from
                        // MiniMapData.GetPerfectGuaJiSceneId, or the running scene when that
                        // returns -1.
                        case 41:
                            {
                                int perfectGuaJiSceneId = MiniMapData.GetPerfectGuaJiSceneId();
                                if (perfectGuaJiSceneId == -1)
                                {
                                    GameManager.gameManager.PlayerDataPool.MiniMapData.SceneId = GameManager.gameManager.RunningScene;
                                }
                                else
                                {
                                    GameManager.gameManager.PlayerDataPool.MiniMapData.SceneId = perfectGuaJiSceneId;
                                }
                                UIManager.ShowUI(41, null, new object[0]);
                                return;
                            }
                        case 314:
                            {
                                // Maps the broadcast ID, not the activity ID, to a copy-scene
                                // entry type. The ID must be one of these seven keys, because the
                                // dictionary indexer throws for any other.
                                Dictionary<int, ECopySceneEnterType> dictionary = new Dictionary<int, ECopySceneEnterType>();
                                dictionary.Add(37, ECopySceneEnterType.Type_Exp);
                                dictionary.Add(39, ECopySceneEnterType.Type_TaiGuJiTanXu);
                                dictionary.Add(44, ECopySceneEnterType.Type_LiTianHuanJing);
                                dictionary.Add(45, ECopySceneEnterType.Type_XueShiBaoKu);
                                dictionary.Add(57, ECopySceneEnterType.Type_GuDiMiJing);
                                dictionary.Add(58, ECopySceneEnterType.Type_TongTianMiShi);
                                dictionary.Add(48, ECopySceneEnterType.Type_JuHun);
                                ECopySceneEnterType param = dictionary[this.m_Data.ID];
                                UIManager.ShowUI(314, new UILoadTask.OnOpenUIDelegate(delegate (bool bSync, object[] vParam)
                                {
                                    if (this.m_Data.ID == 45)
                                    {
                                        UIManager.ClearAllCacheUI();
                                    }
                                    CEventManager.Instance.FireEvent<ECopySceneEnterType, FB_LimitActivityBroadcast>(EEventType.Event_SelectEnterPanel, param, this.m_Data, null);
                                }), new object[0]);
                                return;
                            }
                        case 347:
                            UIManager.ShowUI(347, null, new object[0]);
                            UIManager.ClearAllCacheUI();
                            return;
                        case 231:
                            // SubUIID is passed as the open parameter to the world boss callback.
                            UIManager.ShowUI(231, new UILoadTask.OnOpenUIDelegate(WorldBossUILogic.OnItemBtnClick), new object[]
                            {
                                vActivityData.SubUIID
                            });
                            return;
                        case 385:
                            // When a sub-UI is configured, its ID is broadcast after the UI
                            // finishes opening; with -1 the UI just opens.
                            if (vActivityData.SubUIID != -1)
                            {
                                UIManager.ShowUI(vActivityData.UIID, new UILoadTask.OnOpenUIDelegate(delegate (bool bSync, object[] vParam)
                                {
                                    CEventManager.Instance.FireEvent<int>(EEventType.Event_OnOpenWorldServerUI, vActivityData.SubUIID, null);
                                }), new object[0]);
                                return;
                            }
                            UIManager.ShowUI(vActivityData.UIID, null, new object[0]);
                            return;
                        case 367:
                            // The selected entry is set before the UI opens so the UI can read it.
                            CSJuLingEnterData.CurSelJuLingEnterId = vActivityData.CopySceneID;
                            UIManager.ShowUI(367, null, new object[0]);
                            return;
                        default:
                            UIManager.ShowUI(vActivityData.UIID, null, new object[0]);
                            return;
                    }
                }
            // SearchType 1 paths to an NPC. The scene change type is 2, or 3 for target scene 100.
            // On arrival, OnSelectNPC receives the NPC data ID in the parameter array.
            case 1:
                UIManager.CloseUI(142, true, false, null, new object[0]);
                autoSearchPoint = new AutoSearchPoint(vActivityData.TargetNpcSceneID, vActivityData.TargetNpcPosX, vActivityData.TargetNpcPosZ, -1);
                autoSearchPoint.ChangeSenceType = 2;
                if (vActivityData.TargetNpcSceneID == 100)
                {
                    autoSearchPoint.ChangeSenceType = 3;
                }
                GameManager.gameManager.AutoSearch.BuildPath(autoSearchPoint, true, true, 2f, new AutoSearch.PathSearchDelegate(this.OnSelectNPC), new object[]
                {
                    vActivityData.TargetNpcDataID
                });
                return;
            // SearchType 5 accepts the configured round mission if the player does not hold it;
            // otherwise it paths toward the mission. Type 6 does the same after a guild check and
            // clears cached UIs.
            case 5:
                UIManager.CloseUI(142, true, false, null, new object[0]);
                roundMission = GameManager.gameManager.MissionManager.GetRoundMission(vActivityData.MissionID);
                if (roundMission == null)
                {
                    GameManager.gameManager.MissionManager.Mission_Accept(-1, null, vActivityData.MissionID, 1);
                    return;
                }
                GameManager.gameManager.MissionManager.OnMissionPathSearch(roundMission, false, false);
                return;
            case 6:
                {
                    if (GameManager.gameManager.PlayerDataPool.GuildId < 0L)
                    {
                        MessageTipManager.ShowTips(2201, new object[0]);
                        return;
                    }
                    UIManager.ClearAllCacheUI();
                    UIManager.CloseUI(142, true, false, null, new object[0]);
                    MissionUnit roundMission2 = GameManager.gameManager.MissionManager.GetRoundMission(vActivityData.MissionID);
                    if (roundMission2 == null)
                    {
                        GameManager.gameManager.MissionManager.Mission_Accept(-1, null, vActivityData.MissionID, 1);
                        return;
                    }
                    GameManager.gameManager.MissionManager.OnMissionPathSearch(roundMission2, false, false);
                    return;
                }
            // SearchType 2 only accepts the mission, and shows tip 8710 if the player already has
            // it. A MissionID of -1 does nothing beyond closing UI 142.
            case 2:
                {
                    UIManager.CloseUI(142, true, false, null, new object[0]);
                    if (vActivityData.MissionID == -1)
                    {
                        return;
                    }
                    if (GameManager.gameManager.MissionManager.GetRoundMission(vActivityData.MissionID) != null)
                    {
                        MessageTipManager.ShowTips(8710, new object[0]);
                        return;
                    }
                    GameManager.gameManager.MissionManager.Mission_Accept(-1, null, vActivityData.MissionID, 1);
                    return;
                }
            // SearchType 3 requests PVP rank data from the server for UI 135; any other UIID is
            // opened directly.
            case 3:
                {
                    if (vActivityData.UIID == 135)
                    {
                        CG_GetPvpRankData message2 = new CG_GetPvpRankData();
                        NetworkSystem.Instance.SendMessage(message2);
                        return;
                    }
                    UIManager.ShowUI(vActivityData.UIID, null, new object[0]);
                    return;
                }
            // SearchType 4 needs a guild (GuildId of 1 or more). UI 270 sends a guild boss data
            // request and UI 100 opens the guild battle view; other UIIDs do nothing.
            case 4:
                {
                    if (GameManager.gameManager.PlayerDataPool.GuildId < 1L)
                    {
                        MessageTipManager.ShowTips(2201, new object[0]);
                        return;
                    }
                    if (vActivityData.UIID == 270)
                    {
                        CG_GetGuildBossData message3 = new CG_GetGuildBossData();
                        NetworkSystem.Instance.SendMessage(message3);
                        return;
                    }
                    if (vActivityData.UIID == 100)
                    {
                        UIManager.ShowUI(100, new UILoadTask.OnOpenUIDelegate(delegate (bool bSync, object[] vParam)
                        {
                            CEventManager.Instance.FireEvent(EEventType.Event_ShowGuildBattleUI, null);
                        }), new object[0]);
                        return;
                    }
                    break;
                }
            case 7:
            case 8:
                break;
            // SearchType 9 sends a ladder data request with LadderType 1. SearchType 18 opens UI
            // 439 only when that is the configured UIID. Types 7, 8 and any unlisted type do
            // nothing.
            case 9:
                message = new CG_LadderData();
                message.LadderType = 1;
                NetworkSystem.Instance.SendMessage(message);
                return;
            case 18:
                if (vActivityData.UIID == 439)
                {
                    UIManager.ShowUI(439, null, new object[0]);
                }
                break;
            default:
                return;
        }
    }

    /// <summary>
    /// Called when auto-pathing arrives. vParams[0] is the NPC data ID given to BuildPath, and the
    /// NPC is selected only if it is found in the scene.
    /// </summary>
    private void OnSelectNPC(object[] vParams)
    {
        int mdBaseId = (int)vParams[0];
        Obj_Character character = Singleton<ObjManager>.Instance.FindObjCharacterInSceneByRoleBaseId(mdBaseId, true);
        if (character != null)
        {
            Singleton<ObjManager>.Instance.MainPlayer.OnSelectTarget(character, true);
        }
    }

    private void OnShowSettingUI(bool bSucc, object[] param)
    {
        CEventManager.Instance.FireEvent(EEventType.Event_GotoCombatSetPanel, null);
    }

    /// <summary>
    /// Flies the banner toward a button in another UI. The target is the child at Path + "/" +
    /// BtnName under the UI named in the broadcast row. A broken path is logged with the broadcast
    /// ID and then reset immediately.
    /// </summary>
    public void ClosePanel()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
        FB_ActivityBase activityBase = FB_ActivityBaseProvider.Instance.GetDataById(this.m_Data.ActivityID);
        if (activityBase != null)
        {
            GameObject uiotherwise = UIManager.GetUIByName(this.m_Data.UIName);
            if (uiotherwise != null)
            {
                Transform targetTr = uiotherwise.transform.Find(this.m_Data.Path + "/" + activityBase.BtnName);
                if (targetTr == null)
                {
                    LogModule.ErrorLog(string.Concat(new object[]
                    {
                        "表 FB_LimitActivityBroadcast ID 為 ",
                        this.m_Data.ID,
                        "飛行目標 ",
                        this.m_Data.UIName,
                        "/",
                        this.m_Data.Path,
                        " 路徑配置錯誤!"
                    }), new object[0]);
                    this.LimitActivityTimeOutReset();
                    return;
                }
                // Converts the tween root's local offset through the target button's transform
                // into world space, then back into the tween root's space. The result becomes the
                // end point of the position tween.
                Vector3 position = targetTr.gameObject.transform.TransformPoint(this.m_TweenRoot.transform.localPosition);
                Vector3 to = this.m_TweenRoot.transform.InverseTransformPoint(position);
                this.m_TweenPosition.to = to;
                this.PlayEffect();
            }
        }
        // Fired on every path that reaches here, including when the named UI is not open and no
        // tween plays.
        CEventManager.Instance.FireEvent<bool, EMainChatBtnOpt>(EEventType.Event_MainChatBtnOpt, false, EMainChatBtnOpt.Pot_LimitActivity, null);
    }

    /// <summary>
    /// Runs when the guild-scene path for activity 43 completes and switches the main player to
    /// auto combat.
    /// </summary>
    private void AutoPathCallBack(params object[] param)
    {
        Singleton<ObjManager>.Instance.MainPlayer.EnterAutoCombat();
    }

}
