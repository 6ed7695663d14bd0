/*
 * Drives an instance entry panel that lets the player match into a team, enter as team leader, or
 * teleport in alone, optionally stacking several runs into one entry through a multiplier.
 * InitEnterPanel, UpdateCopyScene and OnCombineBtnClick each rebuild the remaining run count from
 * the activity's Rounds, an added count and two packed mission-data values. ClearCopySceneCD
 * decodes the last entry time and starts a repeating CoolDown timer that counts the cooldown label
 * down. The button handlers read the shared flags m_bIsEnougth and m_bCanJoin and the multiplier
 * m_combineNum before sending CG_RequestGoToCopyScene, so InitEnterPanel must run first to fill
 * m_CopySceneData through the base call.
 */
using System;
using System.Text;
using UnityEngine;
using Shark;
using Games.Item;

public class ExpEnterPanelLogic : EnterModelPanelLogic
{
    /// <summary>
    /// Timer handle returned by CreateAndAddTimer and passed to CheckAndRemoveTimer when the
    /// countdown reaches zero.
    /// </summary>
    private int nTimeId = -1;
    /// <summary>
    /// Remaining cooldown in seconds; CoolDown displays it and then lowers it by one per tick.
    /// </summary>
    private int m_CDTime;

    private bool m_bIsCD = false;
    private bool m_bIsEnougth = false;
    private bool m_bCanJoin = false;

    /// <summary>
    /// Number of runs combined into one entry, sent as Multiple and multiplied by CostNum for the
    /// item check; InitEnterPanel resets it to 1.
    /// </summary>
    private int m_combineNum = 1;

    private UILabel m_combineCount;

    /// <summary>
    /// Set while a countdown timer exists, so repeated ClearCopySceneCD calls do not start a second
    /// timer.
    /// </summary>
    private bool m_IsCD = false;

    /// <summary>
    /// Filled once in Awake and passed to ChangeItem together with the cost item.
    /// </summary>
    private int m_BitNum;
    public override void Awake()
    {

        InitAttr();
		m_BitNum = Utils.GetBitNumOfItemShowTypeList(3902);
        AttributeList tAttributeList = this.gameObject.GetComponent<AttributeList>();
        if (tAttributeList != null)
        {   
           
            // Controls are taken by fixed index from the AttributeList; each index is bounds- and
            // null-checked, so a prefab with fewer entries only skips that hookup.
            if (tAttributeList.m_lstLabel.Count > 7 && tAttributeList.m_lstLabel[7] != null)
            {
                m_combineCount = tAttributeList.m_lstLabel[7];
            }
            if (tAttributeList.m_lstUIButton.Count > 5 && tAttributeList.m_lstUIButton[5] != null)
            {
                tAttributeList.m_lstUIButton[5].onClick.Add(new EventDelegate(OnClickHelp));
            }
            if (tAttributeList.m_lstUIButton.Count > 6 && tAttributeList.m_lstUIButton[6] != null)
            {
                tAttributeList.m_lstUIButton[6].onClick.Add(new EventDelegate(OnCombineBtnClick));
            }
        }
        // Registers the event handlers immediately; OnDestroy removes them again through
        // OnDisable.
        OnEnable();
    }

    public override void OnEnable()
    {

        CEventManager.Instance.RegisterEvent(EEventType.Event_ClearCopySceneCD, ClearCopySceneCD);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateAfterBuyCopySceneCount, UpdateAfterBuyCopySceneCount);
        CEventManager.Instance.RegisterEvent(EEventType.Event_GotoTeamInfo, ShowTeamInfo);
    }


    public override void OnDisable()
    {
     
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_ClearCopySceneCD, ClearCopySceneCD);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateAfterBuyCopySceneCount, UpdateAfterBuyCopySceneCount);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_GotoTeamInfo, ShowTeamInfo);
    }



    public override void OnDestroy()
    {
        OnDisable();
    }
	
	public override void InitEnterPanel(FB_ActivityBase vData, bool bIsCanBuyCount, bool bIsNeedMenPiao)
    {
        base.InitEnterPanel(vData, bIsCanBuyCount, bIsNeedMenPiao);
		
		// Only a single entry's cost is checked here, because m_combineNum is reset to 1 below.
		int itemCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(m_CopySceneData.CostItemID);

		if(itemCount < m_CopySceneData.CostNum)
		{
            m_bIsEnougth = false;
		}
		else
        {
            m_bIsEnougth = true;
        }

        CItem consumeItem = new CItem();
        consumeItem.ItemId = m_CopySceneData.CostItemID;
        consumeItem.ItemCount = itemCount;

        m_MenPiaoCtrl.SetNeedCount(m_CopySceneData.CostNum, true);
        m_MenPiaoCtrl.ChangeItem(consumeItem, m_BitNum);
        m_MenPiaoCtrl.SetBtnOnClickNoneBtn();
        // Both values pack a refresh stamp above the last two decimal digits and a count in them:
        // passMDID holds runs already done, buyCountMDID runs bought. A count only applies when
        // its stamp equals what CheckRefreshTime returns for passMDID / 100; otherwise it is
        // treated as zero.
        int passMDID = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)m_CopySceneData.MDId);
        int buyCountMDID = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)m_CopySceneData.BuyAttendTimesMDID);

        int currentPassCount = TimeCheckHelp.CheckRefreshTime(passMDID / 100, ERefreshType.Refresh_Daily);

        int addCount = GetAddJoninCount();//添加参加副本的数量

        int curCount = 0;

        // Example: Rounds 5, addCount 1, passMDID 12303, buyCountMDID 12302 and CheckRefreshTime
        // returning 123 take the last branch, giving 5 + 1 + 2 - 3 = 5 runs left; a returned 124
        // takes the first branch, giving 5 + 1 = 6.
        if (passMDID / 100 != currentPassCount)
        {
            if(buyCountMDID / 100 != currentPassCount)
            {
                curCount = vData.Rounds + addCount;
            }
            else
            {
                curCount = vData.Rounds + addCount + buyCountMDID % 100;
            }
        }
        else
        {
            if(buyCountMDID / 100 != currentPassCount)
            {
                curCount = (vData.Rounds + addCount) - (passMDID % 100);
            }
            else
            {
                curCount = (vData.Rounds + addCount + buyCountMDID % 100) - passMDID % 100;
            }
        }

        m_combineNum = 1;

        // Label reads multiplier/remaining runs; the leading NGUI colour tag switches to the
        // second colour when the cost item is short.
        m_combineCount.text = (m_bIsEnougth ? "[FBFFFF]" : "[FF5D6B]") + (m_combineNum).ToString() + "[FBFFFF]/" + curCount;

        // Brings the CD object and timer in line with the stored entry time before the buttons are
        // shown.
        ClearCopySceneCD();

        // Only exactly zero blocks joining; the button handlers check m_bCanJoin.
        if(curCount == 0)
        {
            m_bCanJoin = false;
        }
        else
        {
            m_bCanJoin = true;
        }
        
        m_Btn1.SetActive(true);
        m_Btn2.SetActive(true);
        m_Btn3.SetActive(true);

        m_Btn1.transform.GetChild(0).GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(1662065);
        m_Btn2.transform.GetChild(0).GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(1662066);
        m_Btn3.transform.GetChild(0).GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(1662067);
    }

    #region 清除CD输入
    public void ClearCopySceneCD()
    {
        //计算冷却时间
        System.DateTime nowTime = new System.DateTime(ServerTimeHelper.CurServerTime * 10000);

        // Zero means no entry time is stored, which hides the CD object in the final branch.
        int lastEnterTime = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)m_CopySceneData.CoolDownTimeMDID);

        if (lastEnterTime != 0)
        {
            // The stored time is MMDDhhmmss with no year, so the current server year is used.
            // Example: 315142530 decodes to month 3, day 15, 14:25:30.
            int year = nowTime.Year;
            int month = lastEnterTime / 100000000;
            int day = (lastEnterTime % 100000000) / 1000000;
            int hour = (lastEnterTime % 1000000) / 10000;
            int minues = (int)((lastEnterTime % 10000) / 100);
            int second = lastEnterTime % 100;

            DateTime dt = new DateTime(year, month, day, hour, minues, second);

            // Duration makes the span positive whichever of the two times is later.
            TimeSpan span = nowTime.Subtract(dt).Duration();

            // A gap of an hour or more counts as no cooldown; only the minutes and seconds of the
            // span feed the comparison below.
            if (span.Days > 0 || span.Hours > 0)
            {
                m_CDTime = 0;
                m_bIsCD = false;
                return;
            }

            if ((span.Minutes * 60 + span.Seconds) < m_CopySceneData.CoolDownTime)
            {
                m_bIsCD = true;
                m_CDObj.SetActive(true);

                // Example: CoolDownTime 300 with 2 min 10 s elapsed leaves 300 - 130 = 170
                // seconds.
                int lightPass = m_CopySceneData.CoolDownTime - (span.Minutes * 60 + span.Seconds);

                m_CDTime = lightPass;


                if (m_IsCD == false)
                {
                    // Calling CoolDown once paints the label at once instead of waiting for the
                    // first tick; the timer then repeats until it is removed.
                    CoolDown(null);
                    nTimeId = CreateAndAddTimer(0, 1, -1, false, CoolDown);
                    m_IsCD = true;
                }
            }
            else
            {
                m_CDTime = 0;
                m_bIsCD = false;
                return;
            }
        }
        else
        {
            m_bIsCD = false;
            m_CDObj.SetActive(false);

            return;
        }
    }
    #endregion

    #region 帮助按钮点击事件
    public void OnClickHelp()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect((int)enUISound.XiangQing);

        HelpTipsUI.OpenWaitBox(StrDictionary.GetClientDictionaryString(8566).Replace("\\n", "\n"),StrDictionary.GetClientDictionaryString(8563), NGUIText.Alignment.Left);
    }
    #endregion

    #region CD定时事件
    private void CoolDown(object obj)
    {
        // Text is the dictionary prefix plus zero-padded minutes plus zero-padded seconds: 170
        // gives 02 then 50, and 65 gives 01 then 05.
        int tMinutes = m_CDTime / 60;
        int tSecond = m_CDTime % 60;

        // The pooled builder is handed back through Recycle once ToString has produced the text.
        StringBuilder builder = MyStrBuilder.Get();
        builder.Append(StrDictionary.GetClientDictionaryString(1662068));

        if(tMinutes < 10)
        {
            builder.Append("0");
        }
        builder.Append(tMinutes);

        if (tSecond < 10)
        {
            builder.Append("0");
        }
        builder.Append(tSecond);

        string showCDTime = builder.ToString();
        MyStrBuilder.Recycle(builder);

        m_CDLabel.text = showCDTime;

        // On the zero tick the label has already been set to end in 0000; then the CD object is
        // hidden and the timer removed, and the counter is still decremented afterwards.
        if (m_CDTime == 0)
        {
            m_bIsCD = false;

            m_CDObj.SetActive(false);
            CheckAndRemoveTimer(nTimeId);
            m_IsCD = false;
        }
        m_CDTime--;
    }
    #endregion

    //更新添加副本重置次数时间回调
    private void UpdateAfterBuyCopySceneCount()
    {
        // Rebuilds the counts and item check after more runs have been bought.
        UpdateCopyScene();
    }

    #region 更新副本UI
    /// <summary>
    /// Uses the same count rules as InitEnterPanel but also derives totalCount, the allowance
    /// including bought runs, and shows runs used as total minus remaining. With the earlier
    /// example totalCount is 5 + 2 + 1 = 8 and curCount 5, so the limit label reads 3/8.
    /// </summary>
    public void UpdateCopyScene()
    {
        int passMDID = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)m_CopySceneData.MDId);
        int buyCountMDID = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)m_CopySceneData.BuyAttendTimesMDID);

        int currentPassCount = TimeCheckHelp.CheckRefreshTime(passMDID / 100, ERefreshType.Refresh_Daily);

        int addCount = GetAddJoninCount();//添加参加副本的数量

        int curCount = 0;
        int totalCount = 0;

        if (passMDID / 100 != currentPassCount)
        {
            if (buyCountMDID / 100 != currentPassCount)
            {
                curCount = m_Data.Rounds + addCount;
                totalCount = m_Data.Rounds + addCount;
            }
            else
            {
                curCount = m_Data.Rounds + addCount + buyCountMDID % 100;
                totalCount = m_Data.Rounds + buyCountMDID % 100 + addCount;
            }
        }
        else
        {
            if (buyCountMDID / 100 != currentPassCount)
            {
                curCount = (m_Data.Rounds + addCount) - (passMDID % 100);
                totalCount = m_Data.Rounds + addCount;
            }
            else
            {
                curCount = (m_Data.Rounds + addCount + buyCountMDID % 100) - passMDID % 100;
                totalCount = m_Data.Rounds + buyCountMDID % 100 + addCount;
            }
        }

		StringBuilder builder = MyStrBuilder.Get();
		builder.Append (totalCount - curCount);
		builder.Append ("/");
		builder.Append (totalCount);
        string showCount = builder.ToString();
		MyStrBuilder.Recycle(builder);

        m_CountLimit.text = showCount;

        // Unlike InitEnterPanel, this checks the cost for the current multiplier: 3 runs at
        // CostNum 2 need 6 items.
        if (GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(m_CopySceneData.CostItemID) < (m_combineNum * m_CopySceneData.CostNum))
        {
            m_bIsEnougth = false;
        }
        else
        {
            m_bIsEnougth = true;
        }

        m_combineCount.text = (m_bIsEnougth ? "[FBFFFF]" : "[FF5D6B]") + (m_combineNum).ToString() + "[FBFFFF]/" + curCount;



        if (curCount == 0)
        {
            m_bCanJoin = false;
        }
        else
        {
            m_bCanJoin = true;
        }
        ClearCopySceneCD();
    }
    #endregion

    #region 匹配按钮点击响应
    public override void Btn1OnClick()
    {
        base.Btn1OnClick();
        // An instance still on cooldown stops here without a tip; this check lives in GameManager,
        // apart from m_bIsCD.
        if (GameManager.gameManager.IsCopySceneCD((int)m_CopySceneData.Id))
        {
            return;
        }

        if (!m_bCanJoin)
        {
            MessageTipManager.ShowTips(24022);
            return;
        }

        // Without a team, the team UI opens in auto-match for this instance's platform; a leader
        // gets the target panel; a member is asked whether to leave the team.
        if (!Singleton<ObjManager>.Instance.MainPlayer.IsInTeam())
        {
            UIManager.ShowUI((int)EUIType.TeamRootUI, TeamRootUILogic.AutoMatch, m_CopySceneData.TeamPlatformId);
        }
        else if (Singleton<ObjManager>.Instance.MainPlayer.IsTeamLeader())
        {
            UIManager.ShowUI((int)EUIType.TeamRootUI, MyTeamUILogic.ShowTargetPanel, m_CopySceneData.PassIndex);
        }
        else
        {
            MessageBoxLogic.OpenOKCancelBox(StrDictionary.GetClientDictionaryString(24009), null, LeaveTeam, null, NGUIText.Alignment.Left);
        }

        // Both panels close on every path that gets past the early returns.
        UIManager.CloseUI((int)EUIType.ItemInfo);
        UIManager.CloseUI((int)EUIType.CopySceneEnter);
    }
    #endregion

    #region 进入按钮点击响应
    public override void Btn2OnClick()
    {
        base.Btn2OnClick();

        GameManager.gameManager.SoundManager.PlaySoundEffect((int)enUISound.BtnMiddleClick);
        if (GameManager.gameManager.IsCopySceneCD((int)m_CopySceneData.Id))
        {
            return;
        }

        if (m_CopySceneData != null)
        {
            if (!m_bCanJoin)
            {
                MessageTipManager.ShowTips(24022);
                return;
            }

            // Only a team leader sends the entry request, carrying the multiplier; a player with
            // no team is offered to build one.
            if (Singleton<ObjManager>.Instance.MainPlayer.IsInTeam())
            {
                if (Singleton<ObjManager>.Instance.MainPlayer.IsTeamLeader())
                {
                    CG_RequestGoToCopyScene msg = new CG_RequestGoToCopyScene();
                    msg.CopySceneId = (int)m_CopySceneData.Id;
                    msg.Multiple = m_combineNum;
                    NetworkSystem.Instance.SendMessage(msg);
                    UIManager.CloseUI((int)EUIType.ItemInfo);
                    UIManager.CloseUI((int)EUIType.CopySceneEnter);
                }
                else
                {
                    MessageTipManager.ShowTips(1662069);
                    UIManager.CloseUI((int)EUIType.ItemInfo);
                    UIManager.CloseUI((int)EUIType.CopySceneEnter);
                }
            }
            else
            {
                MessageBoxLogic.OpenOKCancelBox(StrDictionary.GetClientDictionaryString(24023), null, BuildTeam, null, NGUIText.Alignment.Left);
            }
        }
    }
    #endregion



    #region 传送按钮点击响应
    public override void Btn3OnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect((int)enUISound.BtnMiddleClick);
        base.Btn3OnClick();
        // The current scene must be known, the level high enough, the scene must allow entering
        // and must not itself be an instance or the XinShou scene.
        FB_SceneClass data = FB_SceneClassProvider.Instance.GetDataById(GameManager.gameManager.RunningScene);
        if(data == null)
        {
            return;
        }

        if(m_CopySceneData.MinLvl > GameManager.gameManager.PlayerDataPool.AttrData.Level)
        {
            MessageTipManager.ShowTips(StrDictionary.GetClientDictionaryString(8548,""));
            return;
        }
        else if(data.CanEnterCopyScene == false)
        {
            MessageTipManager.ShowTips(2003188);
            return;
        }
        else if(data.Type == (int)EnSceneType.CopyScene || data.SceneID == (int)EnSceneType.XinShou)
        {
            MessageTipManager.ShowTips(24021);
            return;
        }

        // With no runs left, the buy-runs UI opens and receives this instance's data through an
        // event once it is shown.
        if (!m_bCanJoin)
        {
            MessageTipManager.ShowTips(24022);
            UIManager.ShowUI((int)EUIType.BuyCopySceneCount, (sync, param) => { CEventManager.Instance.FireEvent(EEventType.Event_InitBuyCopySceneCountUI, m_CopySceneData); });
            return;
        }
        if (GameManager.gameManager.IsCopySceneCD((int)m_CopySceneData.Id))
        {
            return;
        }

        if (m_CopySceneData != null)
        {
            if (!m_bIsEnougth)
            {
                FB_CommonItem enterItem = FB_CommonItemProvider.Instance.GetDataById(m_CopySceneData.CostItemID);

                if (enterItem != null)
                {
                    MessageTipManager.ShowTips(StrDictionary.GetClientDictionaryString(24014, enterItem.Name));
                }
            }
            else
            {
                if (Singleton<ObjManager>.Instance.MainPlayer.IsInTeam())
                {
                    // Teleporting while in a team asks whether to leave the team and go or to jump
                    // to the team UI; the instance Id is passed along to the box callbacks.
                    MessageBoxLogic.OpenOKCancelBox(StrDictionary.GetClientDictionaryString(24033), string.Empty, LeaveTeamAndGoCopyScene, JumpTeamUI, m_CopySceneData.Id, null, NGUIText.Alignment.Center, -1, -1, StrDictionary.GetClientDictionaryString(1990001), StrDictionary.GetClientDictionaryString(1662073), OnExit);
                }
                else
                {
                    UIManager.CloseUI((int)EUIType.ItemInfo);
                    UIManager.CloseUI((int)EUIType.CopySceneEnter);
                    CG_RequestGoToCopyScene msg = new CG_RequestGoToCopyScene();
                    msg.CopySceneId = (int)m_CopySceneData.Id;
                    msg.Multiple = m_combineNum;
                    NetworkSystem.Instance.SendMessage(msg);
                }
            }
        }
    }
    #endregion

    #region 购买次数按钮点击响应
    public override void BuyAddCountBtnOnClick()
    {
        base.BuyAddCountBtnOnClick();
        GameManager.gameManager.SoundManager.PlaySoundEffect((int)enUISound.BtnMiddleClick);
        UIManager.ShowUI((int)EUIType.BuyCopySceneCount, (sync, param) => { CEventManager.Instance.FireEvent(EEventType.Event_InitBuyCopySceneCountUI, m_CopySceneData); });
    }
    #endregion

    #region 清除CD按钮点击响应
    public override void CDBtnOnClick()
    {
        base.CDBtnOnClick();
        // 50 fills the confirm text's format argument; DoClearCD runs only when the player
        // confirms.
        MessageBoxLogic.OpenOKCancelBox(StrDictionary.GetClientDictionaryString(24008, new object[] { 50 }), "", DoClearCD, null, NGUIText.Alignment.Center);

    }
    #endregion

    /// <summary>
    /// Raises the multiplier by one per click, capped at the remaining runs computed as in
    /// UpdateCopyScene. Example: with 5 runs left and a multiplier of 5, the next click opens the
    /// buy-runs UI instead.
    /// </summary>
    private void OnCombineBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect((int)enUISound.BtnMiddleClick);
        int passMDID = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)m_CopySceneData.MDId);
        int buyCountMDID = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)m_CopySceneData.BuyAttendTimesMDID);

        int currentPassCount = TimeCheckHelp.CheckRefreshTime(passMDID / 100, ERefreshType.Refresh_Daily);

        int addCount = GetAddJoninCount();//添加参加副本的数量

        int curCount = 0;

        if (passMDID / 100 != currentPassCount)
        {
            if (buyCountMDID / 100 != currentPassCount)
            {
                curCount = m_Data.Rounds + addCount;
            }
            else
            {
                curCount = m_Data.Rounds + addCount + buyCountMDID % 100;
            }
        }
        else
        {
            if (buyCountMDID / 100 != currentPassCount)
            {
                curCount = (m_Data.Rounds + addCount) - (passMDID % 100);
            }
            else
            {
                curCount = (m_Data.Rounds + addCount + buyCountMDID % 100) - passMDID % 100;
            }
        }

        

        if (m_combineNum < curCount)
        {
            m_combineNum++;
            // The item check scales with the multiplier, so the label colour can flip as the
            // multiplier grows.
            if (GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(m_CopySceneData.CostItemID) < (m_combineNum * m_CopySceneData.CostNum))
            {
                m_bIsEnougth = false;
            }
            else
            {
                m_bIsEnougth = true;
            }

            m_combineCount.text = (m_bIsEnougth ? "[FBFFFF]" : "[FF5D6B]") + (m_combineNum).ToString() + "[FBFFFF]/" + curCount;
        }
        else
        {
            UIManager.ShowUI((int)EUIType.BuyCopySceneCount, (result, param) =>
                {
                    CEventManager.Instance.FireEvent(EEventType.Event_InitBuyCopySceneCountUI, m_CopySceneData);
                });
        }
    }
}
