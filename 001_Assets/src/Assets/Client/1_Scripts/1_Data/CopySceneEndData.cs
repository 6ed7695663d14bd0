/*
 * Turns the end-of-instance messages of each game mode into the matching result screen.
 * PushCopySceneEndMsg checks the runtime type of the incoming object, closes any revive screen,
 * and starts a coroutine on the shared StartCoroutineManager runner. After a delay of 0.5 to 2
 * seconds, that coroutine calls an Open method. The Open method closes any open PveCopyEndUI,
 * usually confirms that the running scene is a copy scene, and passes the message to
 * UIManager.ShowUI along with a callback. The callback reads the message back from its param array
 * and fires a typed event that carries it to the panel. A separate flag lets PushCheckUnLockFuWen
 * request a rune-unlock check that PopCheckUnLockFuWen later runs once.
 */
using System;
using Shark;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Games.GlobeDefine;
using Config.ItemCommon;

public class CopySceneEndData 
{
    /// <summary>
    /// Pending request for the rune-unlock check. PushCheckUnLockFuWen sets it and
    /// PopCheckUnLockFuWen clears it before starting the coroutine, so several pops after one push
    /// start the check only once.
    /// </summary>
    bool m_bIsShoulCheckUnLockFuWen = false;
    /// <summary>
    /// Within this class the only write is in CleanUp, which sets it to null.
    /// </summary>
    private object CopySceneEndMsg
    {
        get;
        set;
    }

    /// <summary>
    /// Only the stored message is cleared. Coroutines already started by PushCopySceneEndMsg keep
    /// running and will still open their screens.
    /// </summary>
    public void CleanUp()
    {
        CopySceneEndMsg = null;
    }

    /// <summary>
    /// The branch is chosen by the runtime type of vObj, and only the first matching branch runs. A
    /// null or unlisted object matches no branch, so the only effect is closing the revive screen.
    /// Every branch returns at once after starting a coroutine, so the result screen appears later,
    /// not during this call.
    /// </summary>
    public void PushCopySceneEndMsg(object vObj)
    {
        // The revive screen is closed by an event rather than directly, and this happens before
        // any result screen is queued.
        if (UIManager.GetUIByUIInfo(UIInfo.ReliveUI) != null)
        {
            CEventManager.Instance.FireEvent(EEventType.Event_CloseRelifeUI);
        }


        if (vObj is GC_ShowCSItemBox)
        {
            StartCoroutineManager.inst.StartCoroutine(IE_OpenUICSEndUI(vObj as GC_ShowCSItemBox));
        }
        else if( vObj is GC_GuildDefenceBattleEnd) //帮派守卫战
        {
            StartCoroutineManager.inst.StartCoroutine(IE_OpenUICSEndUI(vObj as GC_GuildDefenceBattleEnd));
        }
        else if (vObj is GC_PvpBattleResult)
        {
            StartCoroutineManager.inst.StartCoroutine(IE_OpenUICSEndUI(vObj as GC_PvpBattleResult));
            // The coroutine's first step is a yield, so this leave event is registered before
            // OpenUICSEndUI runs half a second later.
            GameManager.gameManager.FuncEventManager.SetLeaveCopySceneEvent(ELeaveCopySceneEventType.Type_TianJiaoZhan, 8);
        }
        else if (vObj is GC_CopySceneEnd)
        {
            GC_CopySceneEnd tCopySceneEnd = vObj as GC_CopySceneEnd;
            // IsWin is trusted only when IsWinSpecified is set. A win shows the win panel and
            // returns, which skips both the tower update and the standard end screen. A non-win
            // message with IsSuccess fires the tower-target update and then also opens the end
            // screen. A failure message opens the end screen without the update.
            if (tCopySceneEnd.IsWinSpecified && tCopySceneEnd.IsWin)
            {
                StartCoroutineManager.inst.StartCoroutine(IE_ShowWinPanel());

                return;
            }
            else if (tCopySceneEnd.IsSuccess)      //仅当通关信息发送过来时才更新
            {
                CEventManager.Instance.FireEvent(EEventType.Event_UpdateTowerStageTargetInfo);
            }
            StartCoroutineManager.inst.StartCoroutine(IE_OpenUICSEndUI(tCopySceneEnd));
        }
        else if (vObj is GC_ArtifactCopySceneEnd)
        {
            GC_ArtifactCopySceneEnd CSEnd = vObj as GC_ArtifactCopySceneEnd;
            if (CSEnd != null)
            {
                StartCoroutineManager.inst.StartCoroutine(IE_OpenUIArtifactCEndUI(CSEnd));
            }
        }

        else if (vObj is GC_MoNengFeiXuEnd)
        {
            GC_MoNengFeiXuEnd CSEnd = vObj as GC_MoNengFeiXuEnd;
            if (CSEnd != null)
            {
                StartCoroutineManager.inst.StartCoroutine(IE_OpenUIMoNengFeiXuEnd(CSEnd));
            }
        }
        else if (vObj is GC_ChangeJobCopyEnd)
        {
            GC_ChangeJobCopyEnd vEndMsg = vObj as GC_ChangeJobCopyEnd;
            if (vEndMsg != null)
            {
                StartCoroutineManager.inst.StartCoroutine(IE_OpenUIChangeJobCopyEnd(vEndMsg));
            }
        }
        else if (vObj is GC_XiLianFuBenEnd)
        {
            GC_XiLianFuBenEnd CSEnd = vObj as GC_XiLianFuBenEnd;
            if (CSEnd != null)
            {
                StartCoroutineManager.inst.StartCoroutine(IE_OpenXiLianFuBenEnd(CSEnd));
            }
        }
        else if (vObj is GC_ExpCSUI)
        {
            GC_ExpCSUI expUI = vObj as GC_ExpCSUI;
            if (expUI != null)
            {
                StartCoroutineManager.inst.StartCoroutine(IE_OpenUIExpCSEnd(expUI));
            }
        }
        else if (vObj is GC_LuanZhanEnd)
        {
            // The message contents are not used. Only WanLingWarUI is opened after the delay.
            StartCoroutineManager.inst.StartCoroutine(IE_OpenUILuanZhan());
        }
        else if (vObj is GC_HuanTianShenDianEnd)
        {
            GC_HuanTianShenDianEnd CSEnd = vObj as GC_HuanTianShenDianEnd;
            if (CSEnd != null)
            {
                StartCoroutineManager.inst.StartCoroutine(IE_OpenHuanTianShenDianEnd(CSEnd));
            }
        }
        else if (vObj is GC_TianDaoShengYuanEnd)
        {
            GC_TianDaoShengYuanEnd CSEnd = vObj as GC_TianDaoShengYuanEnd;
            if (CSEnd != null)
            {
                StartCoroutineManager.inst.StartCoroutine(IE_OpenTianDaoShengYuanEnd(CSEnd));
            }
        }
        else if (vObj is GC_BossGongChengEnd)
        {
            GC_BossGongChengEnd CSEnd = vObj as GC_BossGongChengEnd;
            if (CSEnd != null)
            {
                StartCoroutineManager.inst.StartCoroutine(IE_OpenDorveraFaMoKuEnd(CSEnd));
            }
        }
    }

    public void PopCopySceneEndMsg()
    {

    }

    /// <summary>
    /// Waits 2 seconds before opening the guild-defence result screen.
    /// </summary>
    IEnumerator IE_OpenUICSEndUI(GC_GuildDefenceBattleEnd vMsg)
    {
        yield return new WaitForSeconds(2.0f);
        OpenUICSEndUI(vMsg);
    }
    /// <summary>
    /// Closing an already open PveCopyEndUI first makes ShowUI open it fresh for this message.
    /// Unlike most Open methods, this one shows the screen without checking the scene type.
    /// </summary>
    void OpenUICSEndUI(GC_GuildDefenceBattleEnd vMsg)
    {
        if (null != vMsg)
        {
            if (UIManager.GetUIByUIInfo(UIInfo.PveCopyEndUI) != null)
                UIManager.CloseUI(UIInfo.PveCopyEndUI);

            UIManager.ShowUI(UIInfo.PveCopyEndUI, OnUIOpen_GuildDefenceBattleEnd, vMsg);
        }
        else
        {
            LogModule.ErrorLog("GC_GuildDefenceBattleEnd vMsg==null will not show UIInfo.PveCopyEndUI");
        }
    }
    /// <summary>
    /// param[0] is the vMsg handed to ShowUI. If it is not a GC_GuildDefenceBattleEnd, the
    /// just-opened screen is closed and an error is logged. Otherwise the panel gets the message
    /// through the update event.
    /// </summary>
    public void OnUIOpen_GuildDefenceBattleEnd(bool bSuccess, params object[] param)
    {
        GC_GuildDefenceBattleEnd vMsg = param[0] as GC_GuildDefenceBattleEnd;
        if (null == vMsg)
        {
            UIManager.CloseUI(UIInfo.PveCopyEndUI);
            LogModule.ErrorLog("OnUIOpen_GuildDefenceBattleEnd vMsg==null UIManager.CloseUI(UIInfo.PveCopyEndUI)");
            return;
        }
        CEventManager.Instance.FireEvent<GC_GuildDefenceBattleEnd>(EEventType.Event_UpdateGuildDefenceBattleEndUI, vMsg);
    }

    /// <summary>
    /// PvP results use a 0.5-second delay, shorter than the 2 seconds used for most other modes.
    /// </summary>
    IEnumerator IE_OpenUICSEndUI(GC_PvpBattleResult vMsg)
    {
        yield return new WaitForSeconds(0.5f);
        OpenUICSEndUI(vMsg);
    }
    void OpenUICSEndUI(GC_PvpBattleResult vMsg)
    {
        if (null != vMsg)
        {
            if (UIManager.GetUIByUIInfo(UIInfo.PveCopyEndUI) != null)
                UIManager.CloseUI(UIInfo.PveCopyEndUI);
            // Outside a copy-type scene nothing is shown and nothing is logged, even though the
            // old screen has already been closed.
            if (CheckRunScene_IsCopyScene())
            {
                UIManager.ShowUI(UIInfo.PveCopyEndUI, OpenUIOnCall_PvPCopyEndPanel, vMsg);
            }
        }
        else
        {
            LogModule.ErrorLog("GC_PvpBattleResult vMsg==null  will not show UIInfo.PveCopyEndUI");
        }
    }

    /// <summary>
    /// Same pattern as the guild-defence callback, but it fires the PvP panel update event.
    /// </summary>
    void OpenUIOnCall_PvPCopyEndPanel(bool bSync, object[] param)
    {
        GC_PvpBattleResult vMsg = param[0] as GC_PvpBattleResult;
        if (null == vMsg)
        {
            UIManager.CloseUI(UIInfo.PveCopyEndUI);
            LogModule.ErrorLog("OpenUIOnCall_PvPCopyEndPanel vMsg==null UIManager.CloseUI(UIInfo.PveCopyEndUI)");
            return;
        }
        CEventManager.Instance.FireEvent<GC_PvpBattleResult>(EEventType.Event_UpdatePvpCopyEndPanel, vMsg);
    }

    IEnumerator IE_OpenUICSEndUI(GC_ShowCSItemBox vMsg)
    {
        yield return new WaitForSeconds(2.0f);
        OpenUICSEndUI(vMsg);
    }
    /// <summary>
    /// Shows PveCopyEndUI for item-box messages, but only while the running scene is a copy scene.
    /// </summary>
    void OpenUICSEndUI(GC_ShowCSItemBox vMsg)
    {
        if (null != vMsg)
        {
            if (UIManager.GetUIByUIInfo(UIInfo.PveCopyEndUI) != null)
                UIManager.CloseUI(UIInfo.PveCopyEndUI);

            if (CheckRunScene_IsCopyScene())
            {
                UIManager.ShowUI(UIInfo.PveCopyEndUI, new UILoadTask.OnOpenUIDelegate(OnOpenUI), vMsg);
            }
        }
        else
        {
            LogModule.ErrorLog("GC_ShowCSItemBox vMsg==null  will not show UIInfo.PveCopyEndUI");
        }
    }
    /// <summary>
    /// Unlike the other callbacks, this one guards against a null or empty param array before
    /// reading param[0]. Either case, or a wrong type, closes the screen and logs an error.
    /// </summary>
    void OnOpenUI(bool bSucc, object[] param)
    {
        if (param == null || param.Length == 0)
        {
            UIManager.CloseUI(UIInfo.PveCopyEndUI);
            LogModule.ErrorLog("OnOpenUI vMsg==null UIManager.CloseUI(UIInfo.PveCopyEndUI)");
            return;
        }
        GC_ShowCSItemBox vMsg = param[0] as GC_ShowCSItemBox;
        if (null == vMsg)
        {
            UIManager.CloseUI(UIInfo.PveCopyEndUI);
            LogModule.ErrorLog("OnOpenUI vMsg==null UIManager.CloseUI(UIInfo.PveCopyEndUI)");
            return;
        }
        CEventManager.Instance.FireEvent<GC_ShowCSItemBox>(EEventType.Event_UpdateTianMengLinCopyEndUI, vMsg);
    }

    /// <summary>
    /// 副本结束弹出API
    /// </summary>
    /// <param name="vMsg"></param>
    IEnumerator IE_OpenUICSEndUI(GC_CopySceneEnd vMsg)
    {
        yield return new WaitForSeconds(2.0f);
        OpenUICSEndUI(vMsg);
    }
    /// <summary>
    /// The lookup reads vMsg.CopySceneId, so vMsg must be non-null on entry. If the
    /// FB_CopySceneLimit row is missing, the method returns without logging. Branches are tested
    /// top to bottom and the first match wins. For example, a row with CopySceneType 5 takes the
    /// first branch even if its Id is 1201 or 1400. A row with Id 2250 and type 5 fires the XingYu
    /// event, while Id 2300 and type 5 uses OnShowShangJingEndPanel.
    /// </summary>
    void OpenUICSEndUI(GC_CopySceneEnd vMsg)
    {
        FB_CopySceneLimit data = FB_CopySceneLimitProvider.Instance.GetDataById(vMsg.CopySceneId);
        if (data == null)
        {
            return;
        }
        if (data.CopySceneType == 5 && null != vMsg)
        {
            if (UIManager.GetUIByUIInfo(UIInfo.PveCopyEndUI) != null)
                UIManager.CloseUI(UIInfo.PveCopyEndUI);
            if (CheckRunScene_IsCopyScene())
            {
                // Ids 2200–2299 of type 5 use an inline callback that captures vMsg directly
                // instead of reading it from param.
                if (data.Id >= 2200 && data.Id <= 2299 && vMsg != null)
                {
                    UIManager.ShowUI(UIInfo.PveCopyEndUI, (vSync, vParam) =>
                    {
                        CEventManager.Instance.FireEvent<GC_CopySceneEnd>(EEventType.Event_XingYuCopySceneEndPanel, vMsg);

                    });
                }
                else
                {
                    UIManager.ShowUI(UIInfo.PveCopyEndUI, OnShowShangJingEndPanel, vMsg);
                }
            }
        }
        else if (data.Id == 1201)     //试炼神庙
        {
            if (UIManager.GetUIByUIInfo(UIInfo.PveCopyEndUI) != null)
                UIManager.CloseUI(UIInfo.PveCopyEndUI);
            if (CheckRunScene_IsCopyScene())
            {
                UIManager.ShowUI(UIInfo.PveCopyEndUI, OnShowBindEndPanel, vMsg);
            }
            CEventManager.Instance.FireEvent(EEventType.Event_EndShiLianBossCountDown);
        }
        else if (data.CopySceneType == 4 && null != vMsg)     //副本4-卡片本 
        {
            if (UIManager.GetUIByUIInfo(UIInfo.PveCopyEndUI) != null)
                UIManager.CloseUI(UIInfo.PveCopyEndUI);

            if (CheckRunScene_IsCopyScene())
            {
                UIManager.ShowUI(UIInfo.PveCopyEndUI, OnShowCardEndPanel, vMsg);
            }
            CEventManager.Instance.FireEvent(EEventType.Event_EndShiLianBossCountDown);
        }
        else if (data.CopySceneType == 7 && null != vMsg || data.CopySceneType == 9 && null != vMsg )   //女神之魔能飞旋  遗迹冲锋
        {
            if (UIManager.GetUIByUIInfo(UIInfo.PveCopyEndUI) != null)
                UIManager.CloseUI(UIInfo.PveCopyEndUI);

            if (CheckRunScene_IsCopyScene())
            {
                    UIManager.ShowUI(UIInfo.PveCopyEndUI, OnShowModuoEndPanel, vMsg);
            }
            CEventManager.Instance.FireEvent(EEventType.Event_EndShiLianBossCountDown);
        }
        else if (data.Id == 958 || data.Id == 959 || data.Id == 940|| data.Id == 600)          //副本--试炼之拒魂 
        {
            if (null != vMsg)
            {
                if (UIManager.GetUIByUIInfo(UIInfo.PveCopyEndUI) != null)
                    UIManager.CloseUI(UIInfo.PveCopyEndUI);
                if (CheckRunScene_IsCopyScene())
                {
                    UIManager.ShowUI(UIInfo.PveCopyEndUI, OnShowJuHunEndPanel, vMsg);
                }
                CEventManager.Instance.FireEvent(EEventType.Event_EndShiLianBossCountDown);

            }
        }
        else if (data.CopySceneType == 8 && null != vMsg)      //副本--剧灵
        {
            if (UIManager.GetUIByUIInfo(UIInfo.PveCopyEndUI) != null)
                UIManager.CloseUI(UIInfo.PveCopyEndUI);
            if (CheckRunScene_IsCopyScene())
            {
                UIManager.ShowUI(UIInfo.PveCopyEndUI, OnShowJuLingEndPanel, vMsg);
            }
            CEventManager.Instance.FireEvent(EEventType.Event_EndShiLianBossCountDown);

        }
        else if (data.CopySceneType == 9 && null != vMsg)//封印
        {
            if (UIManager.GetUIByUIInfo(UIInfo.PveCopyEndUI) != null)
                UIManager.CloseUI(UIInfo.PveCopyEndUI);
            if (CheckRunScene_IsCopyScene())
            {
                UIManager.ShowUI(UIInfo.PveCopyEndUI, OnShowLevelSealEndPanel, vMsg);
            }
            CEventManager.Instance.FireEvent(EEventType.Event_EndShiLianBossCountDown);

        }
        else if (data.CopySceneType == 10 && null != vMsg)      //婚礼本
        {
            if (UIManager.GetUIByUIInfo(UIInfo.PveCopyEndUI) != null)
                UIManager.CloseUI(UIInfo.PveCopyEndUI);

            if (UIManager.GetUIByUIInfo(UIInfo.MarriageFubenEndUI) != null)
                UIManager.CloseUI(UIInfo.MarriageFubenEndUI);

            if (CheckRunScene_IsCopyScene())
            {
                UIManager.ShowUI(UIInfo.PveCopyEndUI, (vSync, vParam) =>
                {
                    CEventManager.Instance.FireEvent<GC_CopySceneEnd>(EEventType.Event_UpdateMarryFubenEndPanel, vMsg);
                });
            }
        }
        else if (data.Id == 1400 && null != vMsg)      //金币副本
        {
            if (UIManager.GetUIByUIInfo(UIInfo.PveCopyEndUI) != null)
                UIManager.CloseUI(UIInfo.PveCopyEndUI);

            if (UIManager.GetUIByUIInfo(UIInfo.GoldBattle) != null)
                UIManager.CloseUI(UIInfo.GoldBattle);

            if (CheckRunScene_IsCopyScene())
            {
                UIManager.ShowUI(UIInfo.PveCopyEndUI, (vSync, vParam) =>
                {
                    CEventManager.Instance.FireEvent<GC_CopySceneEnd>(EEventType.Event_UpdateGoldEndPanel, vMsg);
                });
            }
        }
        else if (data.Id == 1410 && null != vMsg)      //修炼副本
        {
            if (UIManager.GetUIByUIInfo(UIInfo.PveCopyEndUI) != null)
                UIManager.CloseUI(UIInfo.PveCopyEndUI);

            if (CheckRunScene_IsCopyScene())
            {
                UIManager.ShowUI(UIInfo.PveCopyEndUI, (vSync, vParam) =>
                {
                    CEventManager.Instance.FireEvent<GC_CopySceneEnd>(EEventType.Event_UpdateXiLianEndPanel, vMsg);
                });
            }
        }
        else if (data.CopySceneType == 11 && null != vMsg)      //佣兵本
        {
            if (UIManager.GetUIByUIInfo(UIInfo.PveCopyEndUI) != null)
                UIManager.CloseUI(UIInfo.PveCopyEndUI);

            if (CheckRunScene_IsCopyScene())
            {
                UIManager.ShowUI(UIInfo.PveCopyEndUI, (vSync, vParam) =>
                {
                    CEventManager.Instance.FireEvent<GC_CopySceneEnd>(EEventType.Event_UpdateCombatPetEndPanel, vMsg);
                });
            }
        }
        else if (data.Id >= 1600 && data.Id <= 1610 && null != vMsg)
        {
            CEventManager.Instance.FireEvent<GC_CopySceneEnd>(EEventType.Event_UpdateZhanJiaCSEndPanel, vMsg);
        }
        else if (data.Id == 1801 && null != vMsg)
        {
            if (UIManager.GetUIByUIInfo(UIInfo.PveCopyEndUI) != null)
                UIManager.CloseUI(UIInfo.PveCopyEndUI);

            if (CheckRunScene_IsCopyScene())
            {
                UIManager.ShowUI(UIInfo.PveCopyEndUI, (vSync, vParam) =>
                {
                    CEventManager.Instance.FireEvent<GC_CopySceneEnd>(EEventType.Event_XuLingXianZhenEndPanel, vMsg);
                });
            }
        }
        else if (data.Id == 57 && null != vMsg)      
        {

            if (UIManager.GetUIByUIInfo(UIInfo.OfflineCompetitionDescription) != null)
                UIManager.CloseUI(UIInfo.OfflineCompetitionDescription);

            if (CheckRunScene_IsCopyScene())
            {
                UIManager.ShowUI(UIInfo.OfflineCompetitionDescription, (vSync, vParam) =>
                {
                    CEventManager.Instance.FireEvent<GC_CopySceneEnd>(EEventType.Event_OfflineCompetitionEndPanel, vMsg);
                });
            }
        }
        else if (null != vMsg)
        {
            if (UIManager.GetUIByUIInfo(UIInfo.PveCopyEndUI) != null)
                UIManager.CloseUI(UIInfo.PveCopyEndUI);
            if (CheckRunScene_IsCopyScene())
            {
                UIManager.ShowUI(UIInfo.PveCopyEndUI, OnShowTowerCopyEndPanel, vMsg);
            }
        }
        else
        {
            LogModule.ErrorLog("GC_CopySceneEnd vMsg==null  will not show UIInfo.PveCopyEndUI");
        }
    }

    /// <summary>
    /// The callbacks from here through OnShowTowerCopyEndPanel share one shape. Each reads param[0]
    /// as GC_CopySceneEnd. On a mismatch it closes PveCopyEndUI, logs, and returns. Otherwise it
    /// fires its own panel event. param must hold at least one element.
    /// </summary>
    public void OnShowLevelSealEndPanel(bool bSucc, object[] param)
    {
        GC_CopySceneEnd vMsg = param[0] as GC_CopySceneEnd;
        if (null == vMsg)
        {
            UIManager.CloseUI(UIInfo.PveCopyEndUI);
            LogModule.ErrorLog("OnShowTowerCopyEndPanel vMsg==null UIManager.CloseUI(UIInfo.PveCopyEndUI)");
            return;
        }
        CEventManager.Instance.FireEvent<GC_CopySceneEnd>(EEventType.Event_UpdateLevelScene, vMsg);
    }
    

    public void OnShowShangJingEndPanel(bool bSucc, object[] param)
    {
        GC_CopySceneEnd vMsg = param[0] as GC_CopySceneEnd;
        if (null == vMsg)
        {
            UIManager.CloseUI(UIInfo.PveCopyEndUI);
            LogModule.ErrorLog("OnShowTowerCopyEndPanel vMsg==null UIManager.CloseUI(UIInfo.PveCopyEndUI)");
            return;
        }
        CEventManager.Instance.FireEvent<GC_CopySceneEnd>(EEventType.Event_UpdateShangJingEndPanel, vMsg);
    }

    public void OnShowCardEndPanel(bool bSucc, object[] param)
    {
        GC_CopySceneEnd vMsg = param[0] as GC_CopySceneEnd;
        if (null == vMsg)
        {
            UIManager.CloseUI(UIInfo.PveCopyEndUI);
            LogModule.ErrorLog("OnShowCardCopyEndPanel vMsg==null UIManager.CloseUI(UIInfo.PveCopyEndUI)");
            return;
        }
        CEventManager.Instance.FireEvent<GC_CopySceneEnd>(EEventType.Event_UpdateCardEndPanel, vMsg);
    }

    public void OnShowModuoEndPanel(bool bSucc, object[] param)
    {
        GC_CopySceneEnd vMsg = param[0] as GC_CopySceneEnd;
        if (null == vMsg)
        {
            UIManager.CloseUI(UIInfo.PveCopyEndUI);
            LogModule.ErrorLog("OnShowCardCopyEndPanel vMsg==null UIManager.CloseUI(UIInfo.PveCopyEndUI)");
            return;
        }
        CEventManager.Instance.FireEvent<GC_CopySceneEnd>(EEventType.Event_UpdateModuoEndPanel, vMsg);
    }

    public void OnShowJuLingEndPanel(bool bSucc, object[] param)
    {
        GC_CopySceneEnd vMsg = param[0] as GC_CopySceneEnd;
        if (null == vMsg)
        {
            UIManager.CloseUI(UIInfo.PveCopyEndUI);
            LogModule.ErrorLog("OnShowCardCopyEndPanel vMsg==null UIManager.CloseUI(UIInfo.PveCopyEndUI)");
            return;
        }
        CEventManager.Instance.FireEvent<GC_CopySceneEnd>(EEventType.Event_UpdateJuLingEndPanel, vMsg);
    }

    public void OnShowJuHunEndPanel(bool bSucc, object[] param)
    {
        GC_CopySceneEnd vMsg = param[0] as GC_CopySceneEnd;
        if (null == vMsg)
        {
            UIManager.CloseUI(UIInfo.PveCopyEndUI);
            LogModule.ErrorLog("OnShowCardCopyEndPanel vMsg==null UIManager.CloseUI(UIInfo.PveCopyEndUI)");
            return;
        }
        CEventManager.Instance.FireEvent<GC_CopySceneEnd>(EEventType.Event_UpdateJuHunCSPanel, vMsg);
    }

    public void OnShowBindEndPanel(bool bSucc, object[] param)
    {
        GC_CopySceneEnd vMsg = param[0] as GC_CopySceneEnd;
        if (null == vMsg)
        {
            UIManager.CloseUI(UIInfo.PveCopyEndUI);
            LogModule.ErrorLog("OnShowCardCopyEndPanel vMsg==null UIManager.CloseUI(UIInfo.PveCopyEndUI)");
            return;
        }
        CEventManager.Instance.FireEvent<GC_CopySceneEnd>(EEventType.Event_UpdateBindCSPanel, vMsg);
    }


    void OnShowTowerCopyEndPanel(bool bSucc, object[] param)
    {
        GC_CopySceneEnd vMsg = param[0] as GC_CopySceneEnd;
        if (null == vMsg)
        {
            UIManager.CloseUI(UIInfo.PveCopyEndUI);
            LogModule.ErrorLog("OnShowTowerCopyEndPanel vMsg==null UIManager.CloseUI(UIInfo.PveCopyEndUI)");
            return;
        }
        CEventManager.Instance.FireEvent<GC_CopySceneEnd>(EEventType.Event_UpdateTowerCopyEndPanel, vMsg);
    }

    /// <summary>
    /// The win path waits 2 seconds and then calls the static PvpFinalUILogic.ShowWinPanel, without
    /// touching PveCopyEndUI.
    /// </summary>
    IEnumerator IE_ShowWinPanel()
    {
        yield return new WaitForSeconds(2.0f);
        ShowWinPanel();
    }

    /// <summary>
    /// 显示胜利界面
    /// </summary>
    void ShowWinPanel()
    {
        PvpFinalUILogic.ShowWinPanel();
    }
    /// <summary>
    /// Artifact results use a 1-second delay.
    /// </summary>
    IEnumerator IE_OpenUIArtifactCEndUI(GC_ArtifactCopySceneEnd vMsg)
    {
        yield return new WaitForSeconds(1.0f);
        OpenUIArtifactCSEndUI(vMsg);
    }
    IEnumerator IE_OpenUIMoNengFeiXuEnd(GC_MoNengFeiXuEnd vMsg)
    {
        yield return new WaitForSeconds(2.0f);
        OpenMoNengFeiXuEndUI(vMsg);
    }
    public IEnumerator IE_OpenXiLianFuBenEnd(GC_XiLianFuBenEnd vMsg)
    {
        yield return new WaitForSeconds(2.0f);
        OpenXiLianFuBenEndUI(vMsg);
    }
    public IEnumerator IE_OpenHuanTianShenDianEnd(GC_HuanTianShenDianEnd vMsg)
    {
        yield return new WaitForSeconds(2.0f);
        OpenHuanTianShenDianEndUI(vMsg);
    }
    public IEnumerator IE_OpenTianDaoShengYuanEnd(GC_TianDaoShengYuanEnd vMsg)
    {
        yield return new WaitForSeconds(2.0f);
        OpenTianDaoShengYuanEnd(vMsg);
    }
    public IEnumerator IE_OpenDorveraFaMoKuEnd(GC_BossGongChengEnd vMsg)
    {
        yield return new WaitForSeconds(2.0f);
        OpenDorveraFaMoKuEnd(vMsg);
    }
    IEnumerator IE_OpenUIChangeJobCopyEnd(GC_ChangeJobCopyEnd vMsg)
    {
        yield return new WaitForSeconds(2.0f);
        OpenChangeJobCopyEndUI(vMsg);
    }
    /// <summary>
    /// No scene-type check here. The screen opens in any scene once the message is non-null.
    /// </summary>
    void OpenUIArtifactCSEndUI(GC_ArtifactCopySceneEnd vMsg)
    {
        if (null != vMsg)
        {
            if (UIManager.GetUIByUIInfo(UIInfo.PveCopyEndUI) != null)
                UIManager.CloseUI(UIInfo.PveCopyEndUI);

            UIManager.ShowUI(UIInfo.PveCopyEndUI, OnShowArtifactCopyScenePanel, vMsg);
        }
        else
        {
            LogModule.ErrorLog("GC_CopySceneEnd vMsg==null  will not show UIInfo.PveCopyEndUI");
        }
    }
    /// <summary>
    /// Shows the MoNengFeiXu result only inside a copy-type scene. A null message is logged
    /// instead.
    /// </summary>
    public void OpenMoNengFeiXuEndUI(GC_MoNengFeiXuEnd vMsg)
    {
        if (null != vMsg)
        {
            if (UIManager.GetUIByUIInfo(UIInfo.PveCopyEndUI) != null)
                UIManager.CloseUI(UIInfo.PveCopyEndUI);

            if (CheckRunScene_IsCopyScene())
            {
                UIManager.ShowUI(UIInfo.PveCopyEndUI, OnShowMoNengFeiXuPanel, vMsg);
            }
        }
        else
        {
            LogModule.ErrorLog("GC_CopySceneEnd vMsg==null  will not show UIInfo.PveCopyEndUI");
        }
    }
    /// <summary>
    /// Shows the TianDaoShengYuan result only inside a copy-type scene.
    /// </summary>
    public void OpenTianDaoShengYuanEnd(GC_TianDaoShengYuanEnd vMsg)
    {
        if (null != vMsg)
        {
            if (UIManager.GetUIByUIInfo(UIInfo.PveCopyEndUI) != null)
                UIManager.CloseUI(UIInfo.PveCopyEndUI);

            if (CheckRunScene_IsCopyScene())
            {
                UIManager.ShowUI(UIInfo.PveCopyEndUI, OnTianDaoShengYuanEnd, vMsg);
            }
        }
        else
        {
            LogModule.ErrorLog("GC_HuanTianShenDianEnd vMsg == null will not show UIInfo.PveCopyEndUI");
        }
    }

    /// <summary>
    /// A null message does nothing and logs nothing. There is no scene-type check.
    /// </summary>
    public void OpenDorveraFaMoKuEnd(GC_BossGongChengEnd vMsg)
    {
        if (null != vMsg)
        {
            if (UIManager.GetUIByUIInfo(UIInfo.PveCopyEndUI) != null)
                UIManager.CloseUI(UIInfo.PveCopyEndUI);

            UIManager.ShowUI(UIInfo.PveCopyEndUI, OnDorveraFaMoKuEnd, vMsg);

        }
    }

    public void OpenHuanTianShenDianEndUI(GC_HuanTianShenDianEnd vMsg)
    {
        if (null != vMsg)
        {
            if (UIManager.GetUIByUIInfo(UIInfo.PveCopyEndUI) != null)
                UIManager.CloseUI(UIInfo.PveCopyEndUI);

            if (CheckRunScene_IsCopyScene())
            {
                UIManager.ShowUI(UIInfo.PveCopyEndUI, OnHuanTianShenDian, vMsg);
            }
        }
        else
        {
            LogModule.ErrorLog("GC_HuanTianShenDianEnd vMsg == null will not show UIInfo.PveCopyEndUI");
        }
    }

    public void OpenXiLianFuBenEndUI(GC_XiLianFuBenEnd vMsg)
    {
        if (null != vMsg)
        {
            if (UIManager.GetUIByUIInfo(UIInfo.PveCopyEndUI) != null)
                UIManager.CloseUI(UIInfo.PveCopyEndUI);

            if (CheckRunScene_IsCopyScene())
            {
                UIManager.ShowUI(UIInfo.PveCopyEndUI, OnXiLianFuBenPanel, vMsg);
            }
        }
        else
        {
            LogModule.ErrorLog("GC_CopySceneEnd vMsg==null  will not show UIInfo.PveCopyEndUI");
        }
    }


    /// <summary>
    /// No scene-type check. A null message is logged and nothing is shown.
    /// </summary>
    public void OpenChangeJobCopyEndUI(GC_ChangeJobCopyEnd vMsg)
    {
        if (null != vMsg)
        {
            if (UIManager.GetUIByUIInfo(UIInfo.PveCopyEndUI) != null)
                UIManager.CloseUI(UIInfo.PveCopyEndUI);

            UIManager.ShowUI(UIInfo.PveCopyEndUI, OnShowChangeJobPanel, vMsg);
        }
        else
        {
            LogModule.ErrorLog("GC_CopySceneEnd vMsg==null  will not show UIInfo.PveCopyEndUI");
        }
    }

    /// <summary>
    /// This callback has no return after the close, so a null or mismatched message closes the
    /// screen and then still fires the event with a null payload. Listeners must accept null.
    /// OnDorveraFaMoKuEnd, OnHuanTianShenDian and OnXiLianFuBenPanel behave the same way.
    /// </summary>
    void OnTianDaoShengYuanEnd(bool bSuccess, object[] param)
    {
        GC_TianDaoShengYuanEnd vMsg = param[0] as GC_TianDaoShengYuanEnd;
        if (null == vMsg)
        {
            UIManager.CloseUI(UIInfo.PveCopyEndUI);
        }
        CEventManager.Instance.FireEvent<GC_TianDaoShengYuanEnd>(EEventType.Event_ShowTianDaoShengYuan, vMsg);
    }

    void OnDorveraFaMoKuEnd(bool bSuccess, object[] param)
    {
        GC_BossGongChengEnd vMsg = param[0] as GC_BossGongChengEnd;
        if (null == vMsg)
        {
            UIManager.CloseUI(UIInfo.PveCopyEndUI);
        }
        CEventManager.Instance.FireEvent<GC_BossGongChengEnd>(EEventType.Event_UpdateDorveraFaEndPanel, vMsg);
    }

    void OnHuanTianShenDian(bool bSuccess, object[] param)
    {
        GC_HuanTianShenDianEnd vMsg = param[0] as GC_HuanTianShenDianEnd;
        if (null == vMsg)
        {
            UIManager.CloseUI(UIInfo.PveCopyEndUI);
        }
        CEventManager.Instance.FireEvent<GC_HuanTianShenDianEnd>(EEventType.Event_ShowHuanTianShenDian, vMsg);
    }


    void OnXiLianFuBenPanel(bool bSuccess, object[] param)
    {
        GC_XiLianFuBenEnd vMsg = param[0] as GC_XiLianFuBenEnd;
        if (null == vMsg)
        {
            UIManager.CloseUI(UIInfo.PveCopyEndUI);
            LogModule.ErrorLog("OnShowTowerCopyEndPanel vMsg==null UIManager.CloseUI(UIInfo.PveCopyEndUI)");
        }
        CEventManager.Instance.FireEvent<GC_XiLianFuBenEnd>(EEventType.Event_ShowXiLianFuBenUI, vMsg);
    }

    /// <summary>
    /// Returns after closing, so this event fires only with a valid message.
    /// </summary>
    void OnShowMoNengFeiXuPanel(bool bSuccess, object[] param)
    {
        GC_MoNengFeiXuEnd vMsg = param[0] as GC_MoNengFeiXuEnd;
        if (null == vMsg)
        {
            UIManager.CloseUI(UIInfo.PveCopyEndUI);
            LogModule.ErrorLog("OnShowTowerCopyEndPanel vMsg==null UIManager.CloseUI(UIInfo.PveCopyEndUI)");
            return;
        }
        CEventManager.Instance.FireEvent<GC_MoNengFeiXuEnd>(EEventType.Event_ShowMoNengFeiXuUI, vMsg);
    }
    void OnShowChangeJobPanel(bool bSuccess, object[] param)
    {
        GC_ChangeJobCopyEnd vMsg = param[0] as GC_ChangeJobCopyEnd;
        if (null == vMsg)
        {
            UIManager.CloseUI(UIInfo.PveCopyEndUI);
            LogModule.ErrorLog("OnShowChangeJobPanel vMsg==null UIManager.CloseUI(UIInfo.PveCopyEndUI)");
            return;
        }
        CEventManager.Instance.FireEvent<GC_ChangeJobCopyEnd>(EEventType.Event_ChangeJobCopyEndUI, vMsg);
    }

    void OnShowArtifactCopyScenePanel(bool bSucc, object[] param)
    {
        GC_ArtifactCopySceneEnd vMsg = param[0] as GC_ArtifactCopySceneEnd;
        if (null == vMsg)
        {
            UIManager.CloseUI(UIInfo.PveCopyEndUI);
            LogModule.ErrorLog("OnShowTowerCopyEndPanel vMsg==null UIManager.CloseUI(UIInfo.PveCopyEndUI)");
            return;
        }
        CEventManager.Instance.FireEvent<GC_ArtifactCopySceneEnd>(EEventType.Event_ShowArtifactUI, vMsg);
    }


    /// <summary>
    /// Luan zhan results ignore the message. WanLingWarUI opens after 2 seconds.
    /// </summary>
    IEnumerator IE_OpenUILuanZhan()
    {
        yield return new WaitForSeconds(2.0f);
        UIManager.ShowUI(UIInfo.WanLingWarUI);
    }

    IEnumerator IE_OpenUIExpCSEnd(GC_ExpCSUI vMsg)
    {
        yield return new WaitForSeconds(2.0f);
        OpenExpCSEndUI(vMsg);
    }

    /// <summary>
    /// No scene-type check. This is the experience-instance counterpart of the other Open methods.
    /// </summary>
    public void OpenExpCSEndUI(GC_ExpCSUI vMsg)
    {
        if (null != vMsg)
        {
            if (UIManager.GetUIByUIInfo(UIInfo.PveCopyEndUI) != null)
                UIManager.CloseUI(UIInfo.PveCopyEndUI);

            UIManager.ShowUI(UIInfo.PveCopyEndUI, OnShowExpCSEndPanel, vMsg);
        }
        else
        {
            LogModule.ErrorLog("GC_CopySceneEnd vMsg==null  will not show UIInfo.PveCopyEndUI");
        }
    }

    void OnShowExpCSEndPanel(bool bSuccess, object[] param)
    {
        GC_ExpCSUI vMsg = param[0] as GC_ExpCSUI;
        if (null == vMsg)
        {
            UIManager.CloseUI(UIInfo.PveCopyEndUI);
            LogModule.ErrorLog("OnShowChangeJobPanel vMsg==null UIManager.CloseUI(UIInfo.PveCopyEndUI)");
            return;
        }
        CEventManager.Instance.FireEvent<GC_ExpCSUI>(EEventType.Event_ExpCSEndUI, vMsg);
    }

    /// <summary>
    /// 请求检查符文解锁
    /// </summary>
    public void PushCheckUnLockFuWen()
    {
        m_bIsShoulCheckUnLockFuWen = true;
    }

    /// <summary>
    /// Runs the deferred check at most once per push, because the flag is cleared before the
    /// coroutine starts.
    /// </summary>
    public void PopCheckUnLockFuWen()
    {
        if (m_bIsShoulCheckUnLockFuWen)
        {
            m_bIsShoulCheckUnLockFuWen = false;
            StartCoroutineManager.inst.StartCoroutine(DelayToCheckUnLockNewFuWen());
        }
    }

    /// <summary>
    /// TowerPanel.GetUnLockFuWenList is given the highest climbed tower tier from mission data and
    /// fills the three lists by ref. If the list it returns is non-empty, the main screen flag is
    /// cleared and FuwenShowUI opens at once, with no delay. Otherwise the coroutine waits 0.5
    /// seconds and opens DeathUI. The three lists are not read again afterwards.
    /// </summary>
    IEnumerator DelayToCheckUnLockNewFuWen()
    {
        List<int> vIsIncUnLock = new List<int>();

        List<int> vIsFireUnLock = new List<int>();

        List<int> vIsLightningUnLock = new List<int>();

        if (TowerPanel.GetUnLockFuWenList(GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.MDID_ClimbTowerMaxTier), ref vIsIncUnLock, ref vIsFireUnLock, ref vIsLightningUnLock).Count > 0)
        {
            GameManager.IsShowMain = false;
            UIManager.ShowUI(UIInfo.FuwenShowUI);
        }
        else
        {
            yield return new WaitForSeconds(0.5f);
            UIManager.ShowUI(UIInfo.DeathUI);
        }

    }
    /// <summary>
    /// Returns true only when the running scene has a FB_SceneClass row whose Type equals SCT_Copy.
    /// A missing row counts as not a copy scene.
    /// </summary>
    bool CheckRunScene_IsCopyScene()
    {
        FB_SceneClass vScene = FB_SceneClassProvider.Instance.GetDataById(GameManager.gameManager.RunningScene);
        if (null != vScene && vScene.Type == (int)ESceneClassType.SCT_Copy)
        {
            return true;
        }
        else
        {
            return false;
        }
    }
}
