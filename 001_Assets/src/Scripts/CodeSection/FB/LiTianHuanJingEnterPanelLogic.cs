/*
 * Drives the entry panel for one copy scene, showing the ticket item, the "used/max" daily entry
 * count, a cooldown countdown, and sweep and enter buttons. InitEnterPanel must run first, because
 * it stores the activity record that the event handler UpdateCostItemCount reads. OnEnable
 * subscribes ClearCopySceneCD and UpdateCostItemCount to game events, and OnDisable unsubscribes
 * them. ClearCopySceneCD reads a packed month-day-time stamp from mission data and, while the
 * cooldown lasts, starts a timer that runs CoolDown. Btn2OnClick checks level, function-open and
 * remaining rounds before opening the sweep UI, and Btn3OnClick checks entry rules before sending
 * the enter request to the server.
 */
using System;
using System.Linq;
using System.Text;
using Games.Item;
using Shark;
using UnityEngine;


public class LiTianHuanJingEnterPanelLogic : EnterModelPanelLogic
{
    /// <summary>
    /// Cooldown seconds still to show; ClearCopySceneCD sets it and each CoolDown call decrements
    /// it.
    /// </summary>
    private int m_CDTime;
    private bool m_bIsCD;
    private bool m_bIsEnougth;
    private bool m_bCanJoin;
    /// <summary>
    /// Marks that a CoolDown timer is already running, so ClearCopySceneCD does not add a second
    /// one when it is fired again.
    /// </summary>
    private bool m_IsCD;
    /// <summary>
    /// Passed to m_MenPiaoCtrl.ChangeItem with the ticket item; it is computed once in Awake.
    /// </summary>
    private int m_BitNum;
    /// <summary>
    /// Set by InitEnterPanel; UpdateCostItemCount reads its Rounds, so that handler must not fire
    /// before the panel has been initialised.
    /// </summary>
    private FB_ActivityBase vActivityBase;
    private string m_LengQue;

    /// <summary>
    /// 入场界面初始化
    /// </summary>
    public override void Awake()
    {
        // Prefix text placed in front of the mm:ss countdown by CoolDown.
        m_LengQue = StrDictionary.GetClientDictionaryString(1662068);
        InitAttr();
        m_BitNum = Utils.GetBitNumOfItemShowTypeList(3902);
        // Awake calls OnEnable directly, which registers the event handlers.
        OnEnable();
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_ClearCopySceneCD, ClearCopySceneCD);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateAfterBuyCopySceneCount, UpdateCostItemCount);
    }

    public override void OnDisable()
    {
        // Unregisters the same delegates that OnEnable registered; OnDestroy calls this as well,
        // so handlers are removed when the panel is destroyed.
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_ClearCopySceneCD, ClearCopySceneCD);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateAfterBuyCopySceneCount, UpdateCostItemCount);
    }

    public override void OnDestroy()
    {
        OnDisable();
    }

    /// <summary>
    /// Handles the buy-count event by rebuilding the ticket display and count label with the same
    /// arithmetic as InitEnterPanel, so both copies must change together. It does not refresh
    /// m_bIsEnougth or m_bCanJoin.
    /// </summary>
    private void UpdateCostItemCount()
    {
        CItem itemnumber = new CItem();
        itemnumber.ItemId = m_CopySceneData.CostItemID;// 27012;
        itemnumber.ItemCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(m_CopySceneData.CostItemID);
        //该副本需要材料
        m_MenPiaoCtrl.SetNeedCount(m_CopySceneData.CostNum, true, false);
        m_MenPiaoCtrl.ChangeItem(itemnumber, m_BitNum);
        m_MenPiaoCtrl.SetBtnOnClickNoneBtn();
        //计算剩余局数
        int enterCount = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)m_CopySceneData.MDId);
        int buyEnterCount = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)m_CopySceneData.BuyAttendTimesMDID);
        // The stored day is passed to CheckRefreshTime, and the result is compared with that
        // stored day; a mismatch is treated as a new day.
        int dataDay = TimeCheckHelp.CheckRefreshTime((enterCount / 100), ERefreshType.DayFresh);
        int addJoninCount = GetAddJoninCount();
        int currRounds = 0;
        if ((enterCount / 100) != dataDay)
        {
            // 跨天了，重置计数
            StringBuilder builder = MyStrBuilder.Get();
            // On a new day no entries count as used, so the label starts with 0 and the maximum
            // follows.
            builder.Append("0/");
            if ((buyEnterCount / 100) != dataDay)
            {
                // 购买次数的记录是昨天的，重置
                currRounds = vActivityBase.Rounds + addJoninCount;
                builder.Append(currRounds);
            }
            else// 购买次数的记录是今天的，使用购买的次数
            {
                currRounds = vActivityBase.Rounds + addJoninCount + buyEnterCount % 100;
                builder.Append(currRounds);
            }
            string limitStr = builder.ToString();
            MyStrBuilder.Recycle(builder);
            m_CountLimit.text = limitStr;
        }
        else // 没跨天
        {
            if ((buyEnterCount / 100) != dataDay)
            {
                // 购买次数的记录不是今天的，不计入
                currRounds = vActivityBase.Rounds + addJoninCount - (enterCount % 100);
                int maxCount = vActivityBase.Rounds + addJoninCount;
                if (currRounds < 0)
                {
                    currRounds = 0;
                }
                StringBuilder builder = MyStrBuilder.Get();
                // The label shows used/max, where used = max - remaining. For example, Rounds 5,
                // bonus 1 and used 3 give remaining 3 and the label "3/6"; remaining is clamped at
                // 0 so used never exceeds max.
                builder.Append(maxCount - currRounds);
                builder.Append("/");
                builder.Append(maxCount);
                string limitStr = builder.ToString();
                MyStrBuilder.Recycle(builder);
                m_CountLimit.text = limitStr;
            }
            else // 购买的次数是今天的，也可以使用
            {
                currRounds = vActivityBase.Rounds + addJoninCount + (buyEnterCount % 100) - (enterCount % 100);
                // Purchases made today raise both the remaining count and the maximum. For
                // example, 5+1 plus 2 bought, minus 3 used, gives remaining 5 of max 8 and the
                // label "3/8".
                int maxCount = vActivityBase.Rounds + (buyEnterCount % 100) + addJoninCount;
                if (currRounds < 0)
                {
                    currRounds = 0;
                }
                StringBuilder builder = MyStrBuilder.Get();
                builder.Append(maxCount - currRounds);
                builder.Append("/");
                builder.Append(maxCount);
                string limitStr = builder.ToString();
                MyStrBuilder.Recycle(builder);
                m_CountLimit.text = limitStr;
            }
        }

    }

    /// <summary>
    /// 入场公共界面初始化
    /// </summary>
    public override void InitEnterPanel(FB_ActivityBase vData, bool bIsCanBuyCount, bool bIsNeedMenPiao)
    {
        // Stored before the base call so later handlers can use this activity record.
        vActivityBase = vData;
        base.InitEnterPanel(vData, bIsCanBuyCount, bIsNeedMenPiao);

        CItem itemnumber = new CItem();
        itemnumber.ItemId = m_CopySceneData.CostItemID;// 27012;
        itemnumber.ItemCount = 
            GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(
                m_CopySceneData.CostItemID);

        //该副本需要材料
        m_MenPiaoCtrl.SetNeedCount(
            m_CopySceneData.CostNum, true, false);
        m_MenPiaoCtrl.ChangeItem(itemnumber, m_BitNum);
        m_MenPiaoCtrl.SetBtnOnClickNoneBtn();
        //如果该物品小于需求,标记材料不足
        if (GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(
                m_CopySceneData.CostItemID) < m_CopySceneData.CostNum)
        {
            m_bIsEnougth = false;
        } else
        {
            m_bIsEnougth = true;
        }

        //计算剩余局数
        #region 计算材料

        int enterCount = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)m_CopySceneData.MDId);
        int buyEnterCount = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)m_CopySceneData.BuyAttendTimesMDID); 
        int dataDay = TimeCheckHelp.CheckRefreshTime((enterCount / 100), ERefreshType.DayFresh);
        int addJoninCount = GetAddJoninCount();
        int currRounds = 0;
        if ((enterCount / 100) != dataDay)
        {
            // 跨天了，重置计数
            StringBuilder builder = MyStrBuilder.Get();
            builder.Append("0/");
            if ((buyEnterCount / 100) != dataDay)
            {
                // 购买次数的记录是昨天的，重置
                currRounds = vData.Rounds + addJoninCount;
                builder.Append(currRounds);
            }
            else// 购买次数的记录是今天的，使用购买的次数
            {
                currRounds = vData.Rounds + addJoninCount + buyEnterCount % 100;
                builder.Append(currRounds);
            }
            string limitStr = builder.ToString();
            MyStrBuilder.Recycle(builder);
            m_CountLimit.text = limitStr;
        }
        else // 没跨天
        {
            if ((buyEnterCount / 100) != dataDay)
            {
                // 购买次数的记录不是今天的，不计入
                currRounds = vData.Rounds + addJoninCount - (enterCount % 100);
                int maxCount = vData.Rounds + addJoninCount;
                if (currRounds < 0)
                {
                    currRounds = 0;
                }
                StringBuilder builder = MyStrBuilder.Get();
                builder.Append(maxCount - currRounds);
                builder.Append("/");
                builder.Append(maxCount);
                string limitStr = builder.ToString();
                MyStrBuilder.Recycle(builder);
                m_CountLimit.text = limitStr;
            }
            else // 购买的次数是今天的，也可以使用
            {
                currRounds = vData.Rounds + addJoninCount + (buyEnterCount % 100) - (enterCount % 100);
                int maxCount = vData.Rounds + (buyEnterCount % 100) + addJoninCount;
                if (currRounds < 0)
                {
                    currRounds = 0;
                }
                StringBuilder builder = MyStrBuilder.Get();
                builder.Append(maxCount - currRounds);
                builder.Append("/");
                builder.Append(maxCount);
                string limitStr = builder.ToString();
                MyStrBuilder.Recycle(builder);
                m_CountLimit.text = limitStr;
            }
        }

        // Runs before the currRounds check, so when no rounds are left the hide below overrides
        // any cooldown display that ClearCopySceneCD switched on.
        ClearCopySceneCD();

        // Only the same-day branches can reach 0; on a new day currRounds is the full maximum.
        if (currRounds == 0)
        {
            m_CDObj.SetActive(false);
            m_bCanJoin = false;
        }
        else
        {
            m_bCanJoin = true;
        }

        #endregion

        // Button 1 is hidden, and buttons 2 and 3 get their labels from the client dictionary.
        m_Btn1.SetActive(false);
        m_Btn2.SetActive(true);
        m_Btn3.SetActive(true);
        m_Btn2.transform.GetChild(0).GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(2010610);
        m_Btn3.transform.GetChild(0).GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(2010611);

    }
    /// <summary>
    /// 清除副本CD时间
    /// </summary>
    public void ClearCopySceneCD()
    {
        //当前时间
        DateTime cTime = new DateTime(ServerTimeHelper.CurServerTime * 10000);
        // Compares the server time with the last-entry stamp kept in mission data. cTime treats
        // CurServerTime as milliseconds and scales it to 100-ns DateTime ticks; a stored value of
        // 0 means there is no cooldown.
        int cdTime = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)m_CopySceneData.CoolDownTimeMDID);
        int chaTime = 0;
        if (cdTime != 0)
        {
            int Year = cTime.Year;
            // Decodes the stamp as MMDDhhmmss. For example, 312143005 gives month 3, day 12,
            // 14:30:05; the year is taken from the current time.
            int month = cdTime / 100000000;
            int day = (cdTime % 100000000) / 1000000;
            int hour = (cdTime % 1000000) / 10000;
            int min = (cdTime % 10000) / 100;
            int sec = cdTime % 100;
            //间隔时间
            DateTime lastTime = new DateTime(Year, month, day, hour, min, sec);
            // Duration makes the gap positive whichever time is later.
            TimeSpan ts = cTime.Subtract(lastTime).Duration();

            // A gap of an hour or more ends the cooldown, so only the minutes and seconds are
            // compared below.
            if (ts.Days > 0 || ts.Hours > 0)
            {
                m_CDTime = 0;
                m_bIsCD = false;
                return;
            }

            // CoolDownTime is compared in seconds with the elapsed minutes*60+seconds.
            if ((ts.Minutes * 60 + ts.Seconds) < m_CopySceneData.CoolDownTime)
            {
                m_bIsCD = true;
                m_CDObj.SetActive(true);


                // For example, CoolDownTime 300 and 2 min 10 s elapsed leave 170 seconds, which
                // shows as 02:50.
                chaTime = m_CopySceneData.CoolDownTime - (ts.Minutes * 60 + ts.Seconds);

                m_CDTime = chaTime;
                if (!m_IsCD)
                {
                    // Called once immediately so the label is filled before the first timer tick.
                    CoolDown(null);
                    // The timer id is kept so CoolDown can remove the timer when the count reaches
                    // zero.
                    nTimeId = CreateAndAddTimer(0.0f, 1.0f, -1, false, CoolDown);
                    m_IsCD = true;
                }
            }
            else
            {
                m_CDTime = 0;
                m_bIsCD = false;
            }
        }
        else
        {
            m_bIsCD = false;
            m_CDObj.SetActive(false);
        }
    }

    /// <summary>
    /// Id of the running countdown timer, or -1 before one is created.
    /// </summary>
    int nTimeId = -1;
    private void CoolDown(object obj)
    {
        //间隔时间
        int minute = m_CDTime / 60;
        int sencond = m_CDTime % 60;

        StringBuilder strBuilder = MyStrBuilder.Get();
        strBuilder.Append(m_LengQue);
        if (minute < 10)
            strBuilder.Append("0");
        strBuilder.Append(minute);
        strBuilder.Append(":");

        if (sencond < 10)
            strBuilder.Append("0");
        strBuilder.Append(sencond);

        string strTime = strBuilder.ToString();
        MyStrBuilder.Recycle(strBuilder);

        m_CDLabel.text = strTime;

        // At zero the cooldown object is hidden, the timer is removed and the guard is cleared, so
        // a later ClearCopySceneCD can start a new timer.
        if (m_CDTime == 0)
        {
            m_bIsCD = false;
            m_CDObj.SetActive(false);
            CheckAndRemoveTimer(nTimeId);
            m_IsCD = false;
        }
        // The value is decremented after it is displayed, so 00:00 is shown on the last tick.
        m_CDTime--;
    }
    /// <summary>
    /// Sweep button. Each check that fails shows a tip or the buy-count UI and returns; only when
    /// all checks pass is UI 225 opened, with the sweep event fired in its callback.
    /// </summary>
    public override void Btn2OnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1);
        base.Btn2OnClick();

        FB_SceneClass curSceneData = FB_SceneClassProvider.Instance.GetDataById(GameManager.gameManager.RunningScene);
        if (curSceneData == null)
        {
            return;
        }

        // Sweeping is refused while the player is in an activity-type scene or in scene 101.
        if (curSceneData.Type == (int)ESceneCalssType.Activity ||curSceneData.SceneID == 101)
        {
            MessageTipManager.ShowTips(24018);
            return;
        }

        int levelLimit = -1;
        // If there is no sweep record, levelLimit stays -1 and every level passes.
        FB_MopUpBase mopupData = FB_MopUpBaseProvider.Instance.GetDataById(vActivityBase.MopUpID);
        if (mopupData != null)
        {
            levelLimit = mopupData.LimitLvl;
        }
        if (GameManager.gameManager.PlayerDataPool.AttrData.Level < levelLimit)
        {
            MessageTipManager.ShowTips(24042, levelLimit);
            return;
        }

        if (!BitOperator.GetBitFlag(
            GameManager.gameManager.PlayerDataPool.FunctionOpen,
            (int)(EFunctionOpen.Daily_Award)))
        {
            MessageTipManager.ShowTips(86000);
            return;
        }

        int enterCount = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)m_CopySceneData.MDId);
        int buyEnterCount = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)m_CopySceneData.BuyAttendTimesMDID); 
        int dataDay = TimeCheckHelp.CheckRefreshTime((enterCount / 100), ERefreshType.DayFresh);
        // Rounds are only checked when the entry record is from today; a new-day record falls
        // through to the check below.
        if ((enterCount / 100) == dataDay)// 证明有记录，我们需要判断是否超过次数
        {
            if ((buyEnterCount / 100) != dataDay)// 购买的不是今日的（旧记录）
            {
                // This check uses m_Data.Rounds instead of vActivityBase, with today's purchases
                // ignored because the buy record is older.
                if (m_Data.Rounds + GetAddJoninCount() - (enterCount % 100) <= 0)
                {
                    // A VIPLimitID of -1 shows a tip in place of opening the buy-count UI.
                    if (m_CopySceneData.VIPLimitID == -1)
                    {
                        MessageTipManager.ShowTips(24052);
                        return;
                    }
                    // The buy-count event is fired inside the ShowUI callback, so the UI exists
                    // before it receives m_CopySceneData.
                    UIManager.ShowUI(228, (bSync, vParams) =>
                    {
                        CEventManager.Instance.FireEvent(EEventType.Event_InitBuyCopySceneCountUI, m_CopySceneData);
                    });

                    return;
                }
            }
            else
            {
                // 购买的有，那么剩余的局数需要计算一下购买的次数
                if (m_Data.Rounds + GetAddJoninCount() + (buyEnterCount % 100) - (enterCount % 100) <= 0)
                {
                    UIManager.ShowUI(228, (bSync, vParams) =>
                    {
                        CEventManager.Instance.FireEvent(EEventType.Event_InitBuyCopySceneCountUI, m_CopySceneData);
                    });
                    return;
                }
            }
        }
        // A raw entry value of 0, meaning no record at all, blocks the sweep.
        if (enterCount == 0)// 没有记录就默认没有
        {
            MessageTipManager.ShowTips(2003272);
            return;
        }

        UIManager.ShowUI(225, (bSync, vParam) =>
        {
            CEventManager.Instance.FireEvent(EEventType.Event_InitMopUpNeedUI, 
                m_CopySceneData, m_Data, 0);
        });
    }

    /// <summary>
    /// 入场
    /// </summary>
    public override void Btn3OnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1);

        // Enter button. The checks run in order: scene record, minimum level, whether the current
        // scene allows entry, activity or scene 101, cooldown, and then tickets.
        base.Btn3OnClick();

        FB_SceneClass curSceneData = FB_SceneClassProvider.Instance.GetDataById(
            GameManager.gameManager.RunningScene);
        if (curSceneData == null)
        {
            return;
        }

        if (m_CopySceneData.MinLvl > GameManager.gameManager.PlayerDataPool.AttrData.Level)
        {
            MessageTipManager.ShowTips(StrDictionary.GetClientDictionaryString(8548, ""));
            return;
        }

        if (!curSceneData.CanEnterCopyScene)
        {
            MessageTipManager.ShowTips(2003188);
            return;
        }

        if (curSceneData.Type == (int)ESceneCalssType.Activity || curSceneData.SceneID == 101)
        {
            MessageTipManager.ShowTips(24021);
            return;
        }

        // IsCopySceneCD is called with true, and a true result stops entry here.
        if (GameManager.gameManager.IsCopySceneCD(m_CopySceneData.Id, true))
        {
            return;
        }

        if (m_CopySceneData != null)
        {
            //材料不足
            if (!m_bIsEnougth)
            {
                // The shortage tip names the item only when its record exists; entry is refused
                // either way.
                FB_CommonItem itemData = FB_CommonItemProvider.Instance.GetDataById(m_CopySceneData.CostItemID);
                if(itemData != null)
                    MessageTipManager.ShowTips(StrDictionary.GetClientDictionaryString(24014,itemData.Name));

                return;
            }

            // UIs 142 and 314 are closed before the request is sent to the server.
            UIManager.CloseUI(142);
            UIManager.CloseUI(314);

            CG_RequestGoToCopyScene vNetData = new CG_RequestGoToCopyScene();
            vNetData.CopySceneId = m_CopySceneData.Id;
            NetworkSystem.Instance.SendMessage(vNetData);
        }
    }
    /// <summary>
    /// 清除冷却时间
    /// </summary>
    public override void CDBtnOnClick()
    {
        base.CDBtnOnClick();
        // DoClearCD runs only if the player confirms the dialog; the text is dictionary entry
        // 24008 formatted with 50.
        MessageBoxLogic.OpenOKCancelBox(
            StrDictionary.GetClientDictionaryString(24008, 50), "", DoClearCD);
    }
}
