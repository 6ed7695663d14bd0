/*
 * Click handlers for the action buttons on an item tip popup, each sending the player to a feature
 * UI, a request or a tip. Most handlers first run guards such as CheckFunctionOpen, CheckUseLogic,
 * Utils.IsInOtherWorld, a level check or a server-time window. Then they close the popup with
 * ClosePopUI and open a target UI by numeric id through UIManager.ShowUI, often handing it a
 * callback that fires a CEventManager event with a tab or entry value. Handlers share the selected
 * item in m_SelectItem, its config in m_CommonData, and m_StrId, which several set before calling
 * TipBtnOnClick(null) to show a refusal tip. Where ClosePopUI sits relative to the guards decides
 * whether a blocked click leaves the popup open.
 */
using Games;
using Games.GlobeDefine;
using Games.Item;
using Games.LogicObj;
using Games.Mgr;
using Games.UI;
using GDGeek;
using Shark;
using System;
using UnityEngine;

public partial class TipsBtnItem : ComponentBase
{
    /// <summary>
    /// Checks run in order: function open, then the other-world check, and only then is the popup
    /// closed, so a click blocked by either guard leaves the tip on screen.
    /// </summary>
    private void GuildBossItemBtnOnClick(GameObject vObj)
    {
        if (!this.CheckFunctionOpen())
        {
            return;
        }
        if (Utils.IsInOtherWorld(true, 0))
        {
            return;
        }
        this.ClosePopUI();
        // A positive GuildId sends CG_GetGuildBossData and opens no UI here; a GuildId of zero or
        // less falls to the tip branch.
        if (GameManager.gameManager.PlayerDataPool.GuildId > 0L)
        {
            CG_GetGuildBossData message = new CG_GetGuildBossData();
            NetworkSystem.Instance.SendMessage(message);
        }
        else
        {
            // The string id goes into m_StrId before TipBtnOnClick runs, because that handler is
            // called with a null object and gets no id through its argument, so these two lines
            // must stay in this order.
            this.m_StrId = 0x2af9;
            this.TipBtnOnClick(null);
        }
    }

    /// <summary>
    /// The popup closes before the feature check, so it is gone whether UI 330 opens or the refusal
    /// tip is shown.
    /// </summary>
    public void BloodLevelUpBtnOnClick(GameObject vObj)
    {
        this.ClosePopUI();
        if (this.CheckUseLogic(EFunctionOpenID.EFOID_HealthStateFJShow))
        {
            // The static flag is set before ShowUI, so it already holds true when UI 330 is
            // requested.
            BloodLevelUpPanel.OpenBloodFenJie = true;
            UIManager.ShowUI(330, null, new object[0]);
        }
        else
        {
            this.m_StrId = 0x1e907f;
            this.TipBtnOnClick(null);
        }
    }

    public void BloodMixBtnOnClick(GameObject vObj)
    {
        this.ClosePopUI();
        if (this.CheckUseLogic(EFunctionOpenID.EFOID_HealthRiver))
        {
            // If the selected item has no FB_CommonItem row, nothing opens and no tip appears,
            // even though the popup was already closed above.
            FB_CommonItem dataById = FB_CommonItemProvider.Instance.GetDataById(this.m_SelectItem.ItemId);
            if (dataById != null)
            {
                DestinyUI.jumpId = 2;
                // The row's UseParam is cached for UI 506 before that UI is shown, and jumpId is
                // assigned just ahead of it.
                UIManager.AddCacheUIInfoToUI(506, dataById.UseParam);
                UIManager.ShowUI(506, null, new object[0]);
            }
        }
        else
        {
            this.m_StrId = 0x1e907f;
            this.TipBtnOnClick(null);
        }
    }

    /// <summary>
    /// This handler has no CheckFunctionOpen guard, and in the other world or with no config row it
    /// does nothing at all, leaving the popup open.
    /// </summary>
    private void CoinSceneBtnOnClick(GameObject vObj)
    {
        if (!Utils.IsInOtherWorld(true, 0))
        {
            FB_CommonItem dataById = FB_CommonItemProvider.Instance.GetDataById(this.m_SelectItem.ItemId);
            if (dataById != null)
            {
                // The level check is inclusive: a level-35 player passes a MinLevelRequire of 35,
                // while a level-30 player gets tip 0x2d62 instead.
                if (GameManager.gameManager.PlayerDataPool.AttrData.Level >= dataById.MinLevelRequire)
                {
                    // CloseAllTipUI is used here rather than ClosePopUI, and it runs only on the
                    // success path.
                    UIManager.CloseAllTipUI();
                    UIManager.ShowUI(580, null, new object[0]);
                }
                else
                {
                    MessageTipManager.ShowTips(0x2d62, new object[0]);
                }
            }
        }
    }

    /// <summary>
    /// Opens the copy-scene entry panel chosen by the item's first use parameter, after checking
    /// the function-open state and the activity's join limit. Any early return inside the null-data
    /// block skips the ClosePopUI at the end, so a blocked click leaves the popup open. A null
    /// m_CommonData skips straight to closing it.
    /// </summary>
    private void CopySceneBtnOnClick(GameObject vObg)
    {
        if (this.m_CommonData != null)
        {
            if (!this.CheckFunctionOpen())
            {
                return;
            }
            // The first use parameter does two jobs: it is the FB_CopySceneLimit row id, and it is
            // also the key of the second switch below.
            int useParamList = this.m_CommonData.GetUseParamList(0);
            FB_CopySceneLimit dataById = FB_CopySceneLimitProvider.Instance.GetDataById(useParamList);
            if (dataById == null)
            {
                return;
            }
            FB_ActivityBase vActivityData = FB_ActivityBaseProvider.Instance.GetDataById(dataById.ActivityID);
            if (vActivityData == null)
            {
                return;
            }
            // Only join-limit types 0 and 2 are checked; any other type lets the click through
            // with no restriction.
            switch (vActivityData.JoinLimitType)
            {
                case 0:
                {
                    if (GameManager.gameManager.PlayerDataPool.AttrData.Level < vActivityData.JoinLimit)
                    {
                        // For type 0 the player's level must reach JoinLimit; otherwise the
                        // required level is formatted into tip 0x396c and the method returns.
                        MessageTipManager.ShowTips(0x396c, new object[] { Utils.GetLvlString(vActivityData.JoinLimit, true) });
                        return;
                    }
                    break;
                }
                case 2:
                {
                    // For type 2 only the last decimal digit of ChangeJobId is compared: job id 23
                    // gives 3, so a JoinLimit of 4 blocks the click silently, with no tip.
                    if ((GameManager.gameManager.PlayerDataPool.ChangeJobId % 10) < vActivityData.JoinLimit)
                    {
                        return;
                    }
                    break;
                }
            }
            // Each recognised use parameter opens UI 314 with a callback that fires
            // Event_SelectEnterPanel carrying its own enter type and the captured vActivityData.
            // An unlisted value opens nothing, but the popup still closes below.
            switch (useParamList)
            {
                case 0x2be:
                {
                    UIManager.ShowUI(314, delegate (bool bSync, object[] vParams) {
                        CEventManager.Instance.FireEvent<ECopySceneEnterType, FB_ActivityBase>(EEventType.Event_SelectEnterPanel, ECopySceneEnterType.Type_Exp, vActivityData, null);
                    }, new object[0]);
                    break;
                }
                case 0x2bf:
                {
                    UIManager.ShowUI(314, delegate (bool bSync, object[] vParams) {
                        CEventManager.Instance.FireEvent<ECopySceneEnterType, FB_ActivityBase>(EEventType.Event_SelectEnterPanel, ECopySceneEnterType.Type_TaiGuJiTanXu, vActivityData, null);
                    }, new object[0]);
                    break;
                }
                case 300:
                {
                    // Id 300 is the one case that branches: while FuLiDaTing activity 0x2c is
                    // active it opens UI 142 and fires Event_ActivityJump with 0x38 instead of the
                    // entry panel.
                    if (GameManager.gameManager.PlayerDataPool.FuLiDaTing.IsFuLiDaTingActivity(0x2c))
                    {
                        UIManager.ShowUI(142, delegate (bool bSync, object[] vParam) {
                            CEventManager.Instance.FireEvent<int>(EEventType.Event_ActivityJump, 0x38, null);
                        }, new object[0]);
                    }
                    else
                    {
                        UIManager.ShowUI(314, delegate (bool bSync, object[] vParams) {
                            CEventManager.Instance.FireEvent<ECopySceneEnterType, FB_ActivityBase>(EEventType.Event_SelectEnterPanel, ECopySceneEnterType.Type_LiTianHuanJing, vActivityData, null);
                        }, new object[0]);
                    }
                    break;
                }
                case 0x12d:
                {
                    UIManager.ShowUI(314, delegate (bool bSync, object[] vParams) {
                        CEventManager.Instance.FireEvent<ECopySceneEnterType, FB_ActivityBase>(EEventType.Event_SelectEnterPanel, ECopySceneEnterType.Type_HuanTianShenDian, vActivityData, null);
                    }, new object[0]);
                    break;
                }
                case 0x3bf:
                {
                    UIManager.ShowUI(314, delegate (bool bSync, object[] vParams) {
                        CEventManager.Instance.FireEvent<ECopySceneEnterType, FB_ActivityBase>(EEventType.Event_SelectEnterPanel, ECopySceneEnterType.Type_GuDiMiJing, vActivityData, null);
                    }, new object[0]);
                    break;
                }
                case 0x3ac:
                {
                    UIManager.ShowUI(314, delegate (bool bSync, object[] vParams) {
                        CEventManager.Instance.FireEvent<ECopySceneEnterType, FB_ActivityBase>(EEventType.Event_SelectEnterPanel, ECopySceneEnterType.Type_TongTianMiShi, vActivityData, null);
                    }, new object[0]);
                    break;
                }
                case 0x4b1:
                {
                    UIManager.ShowUI(314, delegate (bool bSync, object[] vParams) {
                        CEventManager.Instance.FireEvent<ECopySceneEnterType, FB_ActivityBase>(EEventType.Event_SelectEnterPanel, ECopySceneEnterType.Type_MoneyCopyScene, vActivityData, null);
                    }, new object[0]);
                    break;
                }
                case 0x4ba:
                {
                    UIManager.ShowUI(314, delegate (bool bSync, object[] vParams) {
                        CEventManager.Instance.FireEvent<ECopySceneEnterType, FB_ActivityBase>(EEventType.Event_SelectEnterPanel, ECopySceneEnterType.Type_ShenWangYouLeChang, vActivityData, null);
                    }, new object[0]);
                    break;
                }
            }
        }
        this.ClosePopUI();
    }

    /// <summary>
    /// Runs the same null and function-open guards as CopySceneBtnOnClick and looks up the
    /// copy-scene limit row for the first use parameter, without keeping the result, opening a UI
    /// or closing the popup.
    /// </summary>
    private void CopySceneBtnOnClick_NoActivity(GameObject vObj)
    {
        if (this.m_CommonData != null)
        {
            if (!this.CheckFunctionOpen())
            {
                return;
            }
            int useParamList = this.m_CommonData.GetUseParamList(0);
            FB_CopySceneLimitProvider.Instance.GetDataById(useParamList);
        }
    }

    /// <summary>
    /// Returns true only when a positive CollectActivityEnd is set and the current server time is
    /// at or before it; an end of zero or below always yields false.
    /// </summary>
    public bool IsOpenCollect()
    {
        long collectActivityEnd = GameManager.gameManager.PlayerDataPool.CollectActivityEnd;
        if (collectActivityEnd > 0L)
        {
            // Server time is multiplied by 10000 to build DateTime ticks, which are 100 ns each,
            // so one unit becomes one millisecond (5 becomes 50000 ticks). CollectActivityEnd is
            // passed to DateTime as ticks with no scaling, and the comparison is inclusive at the
            // end.
            if (new DateTime(ServerTimeHelper.CurServerTime * 0x2710L) <= new DateTime(collectActivityEnd))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Returns true on every call and reads no state.
    /// </summary>
    public bool IsOpenFestical()
    {
        return true;
    }

    private void ItemCollectBtnOnClick(GameObject vObj)
    {
        // Both branches fall through to ClosePopUI, so the popup closes whether the UI opens or
        // tip 0x9099 is shown.
        if (this.IsOpenCollect())
        {
            UIManager.ShowUI(286, delegate (bool bSync, object[] vParams) {
                CEventManager.Instance.FireEvent(EEventType.Event_ShowKaiFuJizi, null);
            }, new object[0]);
        }
        else
        {
            MessageTipManager.ShowTips(0x9099, new object[0]);
        }
        this.ClosePopUI();
    }

    private void ItemFriendBtnOnClick(GameObject vObj)
    {
        this.ClosePopUI();
        // The friend sync request is sent and UI 158 is opened right away, without waiting for any
        // reply.
        CG_SyncFriends message = new CG_SyncFriends();
        NetworkSystem.Instance.SendMessage(message);
        UIManager.ShowUI(158, null, new object[0]);
    }

    private void ItemQiLingBtnOnClick(GameObject vObj)
    {
        if (this.CheckFunctionOpen())
        {
            this.ClosePopUI();
            // Cache value 3 is attached to UI 49 before it opens, whichever callback branch
            // follows.
            UIManager.AddCacheUIInfoToUI(49, 3);
            // One specific item id gets an empty callback, so no event fires for it; every other
            // item fires Event_UseBtnOpt_QiLingItem_Set0 with its own id.
            if (this.m_SelectItem.ItemId == 0x626b565)
            {
                UIManager.ShowUI(49, delegate (bool bSync, object[] vParam) {
                }, new object[0]);
            }
            else
            {
                UIManager.ShowUI(49, delegate (bool bSync, object[] vParam) {
                    CEventManager.Instance.FireEvent<int>(EEventType.Event_UseBtnOpt_QiLingItem_Set0, this.m_SelectItem.ItemId, null);
                }, new object[0]);
            }
        }
    }

    public void ItemRandShopItemBtnOnClick(GameObject vObj)
    {
        if (this.CheckFunctionOpen())
        {
            // In the other world the popup simply closes, with no tip.
            if (Utils.IsInOtherWorld(true, 0))
            {
                this.ClosePopUI();
            }
            else
            {
                ServerConfig serverCfg = GameManager.gameManager.ServerCfg;
                DateTime serverTime = new DateTime(ServerTimeHelper.CurServerTime * 0x2710L);
                // The shop window is half-open: a time equal to FesRandomShopStartTime is inside
                // it, and one equal to FesRandomShopEndTime is already outside and gets tip
                // 0x9099.
                if ((serverTime >= serverCfg.FesRandomShopStartTime) && (serverTime < serverCfg.FesRandomShopEndTime))
                {
                    UIManager.ShowUI(340, delegate (bool bSync, object[] vParam) {
                        CEventManager.Instance.FireEvent(EEventType.Event_SwitchKuangHuan, null);
                    }, new object[0]);
                }
                else
                {
                    MessageTipManager.ShowTips(0x9099, new object[0]);
                }
                this.ClosePopUI();
            }
        }
    }

    private void ItemShiZhuangBtnOnClick(GameObject vObj)
    {
        if (this.CheckFunctionOpen())
        {
            this.ClosePopUI();
            // The gate reads flag index 0x30 of the FunctionOpen bitmask directly, in addition to
            // CheckFunctionOpen; the popup is closed before either outcome.
            if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, 0x30))
            {
                MessageTipManager.ShowTips(0x1e9080, new object[0]);
            }
            else
            {
                // The first argument to ShowFittingUI is -1, and the callback fires
                // Event_GotoShiZhuangRanSe.
                Singleton<FittingManager>.Instance.ShowFittingUI(-1, delegate (bool bSync, object[] vParam) {
                    CEventManager.Instance.FireEvent(EEventType.Event_GotoShiZhuangRanSe, null);
                });
            }
        }
    }

    private void ItemZhuanJingBtnOnClick(GameObject go)
    {
        if (this.CheckUseLogic(EFunctionOpenID.EFOID_SpiritMain))
        {
            // OnItemZhuanJingClick unboxes param[0] with an (int) cast, so whatever array reaches
            // it must start with a boxed int; the one passed here is { 2 }. UI 444 is requested
            // right after UI 429.
            UIManager.ShowUI(429, new UILoadTask.OnOpenUIDelegate(this.OnItemZhuanJingClick), new object[] { 2 });
            UIManager.ShowUI(444, null, new object[0]);
        }
        this.ClosePopUI();
    }

    private void ItemZhuanJingResetBtnOnClick(GameObject go)
    {
        if (this.CheckUseLogic(EFunctionOpenID.EFOID_SpiritMain))
        {
            UIManager.ShowUI(429, new UILoadTask.OnOpenUIDelegate(this.OnItemZhuanJingResetClick), new object[] { 2 });
        }
        // ClosePopUI runs whether or not the spirit feature check passed.
        this.ClosePopUI();
    }

    public void ItemZongZiBtnOnClick(GameObject vObj)
    {
        if (!this.CheckFunctionOpen())
        {
            return;
        }
        // Same structure as ItemRandShopItemBtnOnClick, but gated on FestivalShopStart and
        // FestivalShopEnd and firing Event_OpenShop; a failed function-open check returns before
        // the popup closes.
        if (Utils.IsInOtherWorld(true, 0))
        {
            this.ClosePopUI();
        }
        else
        {
            ServerConfig serverCfg = GameManager.gameManager.ServerCfg;
            DateTime serverTime = new DateTime(ServerTimeHelper.CurServerTime * 0x2710L);
            if ((serverTime >= serverCfg.FestivalShopStart) && (serverTime < serverCfg.FestivalShopEnd))
            {
                UIManager.ShowUI(340, delegate (bool bSync, object[] vParam) {
                    CEventManager.Instance.FireEvent(EEventType.Event_OpenShop, null);
                }, new object[0]);
            }
            else
            {
                MessageTipManager.ShowTips(0x9099, new object[0]);
            }
            this.ClosePopUI();
        }
    }

    public void JieSoulBtnOnClick_0(GameObject go)
    {
        if (this.CheckFunctionOpen())
        {
            this.ClosePopUI();
            // UIs 470 and 471 are closed before 408 opens. JieSoulSelectIndex is reset to 0 before
            // UI 415 is shown, so that UI is requested with index 0 already set.
            UIManager.CloseUI(470, true, false, null, new object[0]);
            UIManager.CloseUI(471, true, false, null, new object[0]);
            UIManager.ShowUI(408, null, new object[0]);
            GameManager.gameManager.PlayerDataPool.JieSoulStoneData.JieSoulSelectIndex = 0;
            UIManager.ShowUI(415, null, new object[0]);
        }
    }

    private void KneadFaceBtnOnClick(GameObject go)
    {
        if (this.CheckFunctionOpen())
        {
            this.ClosePopUI();
            // The login-scene flag is cleared before UI 468 is requested, so face kneading starts
            // in the in-game mode, not the login one.
            GameManager.gameManager.PlayerDataPool.KneadFaceData.m_LoginScene = false;
            UIManager.ShowUI(468, delegate (bool bSync, object[] vParam) {
                CEventManager.Instance.FireEvent(EEventType.Event_KneadFaceItem, null);
            }, new object[0]);
        }
    }

    public void LuckyRollBtnOnClick1(GameObject vObj)
    {
        // Both guards sit in one condition; if either fails, nothing runs, including ClosePopUI.
        if (this.CheckFunctionOpen() && !Utils.IsInOtherWorld(true, 0))
        {
            ServerConfig serverCfg = GameManager.gameManager.ServerCfg;
            DateTime serverTime = new DateTime(ServerTimeHelper.CurServerTime * 0x2710L);
            // Same half-open window as the other timed handlers: start is inclusive and end
            // exclusive.
            if ((serverTime >= serverCfg.LuckyRollStartTime) && (serverTime < serverCfg.LuckyRollEndTime))
            {
                UIManager.ShowUI(650, null, new object[0]);
            }
            else
            {
                MessageTipManager.ShowTips(0x9099, new object[0]);
            }
            this.ClosePopUI();
        }
    }

    public void BaoYuBtnOnClick(GameObject vObj)
    {
        if (this.CheckFunctionOpen() && !Utils.IsInOtherWorld(true, 0))
        {
            // UI 49 opens with Event_OnDiamondTabSelect carrying 2, and the popup is closed only
            // when both guards passed.
            UIManager.ShowUI(49, delegate (bool bSync, object[] vParam) {
                CEventManager.Instance.FireEvent<int>(EEventType.Event_OnDiamondTabSelect, 2, null);
            }, new object[0]);
            this.ClosePopUI();
        }
    }

    public void LuckyRollBtnOnClick2(GameObject vObj)
    {
        if (this.CheckFunctionOpen() && !Utils.IsInOtherWorld(true, 0))
        {
            ServerConfig serverCfg = GameManager.gameManager.ServerCfg;
            DateTime serverTime = new DateTime(ServerTimeHelper.CurServerTime * 0x2710L);
            // The cache entry 0x65 is added to UI 340 before the time check and whatever its
            // outcome, while the UI actually shown on success is 650. Apart from this line the
            // handler matches LuckyRollBtnOnClick1.
            UIManager.AddCacheUIInfoToUI(340, 0x65);
            if ((serverTime >= serverCfg.LuckyRollStartTime) && (serverTime < serverCfg.LuckyRollEndTime))
            {
                UIManager.ShowUI(650, null, new object[0]);
            }
            else
            {
                MessageTipManager.ShowTips(0x9099, new object[0]);
            }
            this.ClosePopUI();
        }
    }

    private void OnItemZhuanJingClick(bool bSuccess, object[] param)
    {
        // The (int) cast assumes param[0] holds a boxed int; ItemZhuanJingBtnOnClick supplies { 2
        // }.
        CEventManager.Instance.FireEvent<int>(EEventType.Event_OnItemZhuanJingClick, (int) param[0], null);
    }

    private void OnItemZhuanJingResetClick(bool bSuccess, object[] param)
    {
        // Fires the same event as OnItemZhuanJingClick first, then the reset event, so listeners
        // see them in that order.
        CEventManager.Instance.FireEvent<int>(EEventType.Event_OnItemZhuanJingClick, (int) param[0], null);
        CEventManager.Instance.FireEvent(EEventType.Event_OnItemZhuanJingResetClick, null);
    }

    public void QiLingQHBtnOnClick(GameObject go)
    {
        if (this.CheckFunctionOpen())
        {
            this.ClosePopUI();
            // Each of these UI 92 handlers differs only in the integer sent with
            // Event_IntegralItemBtnClick; this one sends 0x66, which is 102.
            UIManager.ShowUI(92, delegate (bool bSync, object[] vParam) {
                CEventManager.Instance.FireEvent<int>(EEventType.Event_IntegralItemBtnClick, 0x66, null);
            }, new object[0]);
        }
    }

    public void SanShengQHBtnOnClick(GameObject go)
    {
        if (this.CheckFunctionOpen())
        {
            this.ClosePopUI();
            UIManager.ShowUI(92, delegate (bool bSync, object[] vParam) {
                // Sends 0xca, which is 202.
                CEventManager.Instance.FireEvent<int>(EEventType.Event_IntegralItemBtnClick, 0xca, null);
            }, new object[0]);
        }
    }

    public void ShengLingJieBtnOnClick_0(GameObject go)
    {
        if (this.CheckFunctionOpen())
        {
            this.ClosePopUI();
            UIManager.ShowUI(92, delegate (bool bSync, object[] vParam) {
                // The ShengLingJie handlers _0 to _9 send 302 + n × 10000: _0 sends 0x12e (302)
                // and _1 sends 0x283e (10302).
                CEventManager.Instance.FireEvent<int>(EEventType.Event_IntegralItemBtnClick, 0x12e, null);
            }, new object[0]);
        }
    }

    public void ShengLingJieBtnOnClick_1(GameObject go)
    {
        if (this.CheckFunctionOpen())
        {
            this.ClosePopUI();
            UIManager.ShowUI(92, delegate (bool bSync, object[] vParam) {
                CEventManager.Instance.FireEvent<int>(EEventType.Event_IntegralItemBtnClick, 0x283e, null);
            }, new object[0]);
        }
    }

    public void ShengLingJieBtnOnClick_2(GameObject go)
    {
        if (this.CheckFunctionOpen())
        {
            this.ClosePopUI();
            UIManager.ShowUI(92, delegate (bool bSync, object[] vParam) {
                // 0x4f4e is 20302, following the 302 + n × 10000 step for n = 2.
                CEventManager.Instance.FireEvent<int>(EEventType.Event_IntegralItemBtnClick, 0x4f4e, null);
            }, new object[0]);
        }
    }

    public void ShengLingJieBtnOnClick_3(GameObject go)
    {
        if (this.CheckFunctionOpen())
        {
            this.ClosePopUI();
            UIManager.ShowUI(92, delegate (bool bSync, object[] vParam) {
                CEventManager.Instance.FireEvent<int>(EEventType.Event_IntegralItemBtnClick, 0x765e, null);
            }, new object[0]);
        }
    }

    public void ShengLingJieBtnOnClick_4(GameObject go)
    {
        if (this.CheckFunctionOpen())
        {
            this.ClosePopUI();
            UIManager.ShowUI(92, delegate (bool bSync, object[] vParam) {
                // 0x9d6e is 40302, for n = 4.
                CEventManager.Instance.FireEvent<int>(EEventType.Event_IntegralItemBtnClick, 0x9d6e, null);
            }, new object[0]);
        }
    }

    public void ShengLingJieBtnOnClick_5(GameObject go)
    {
        if (this.CheckFunctionOpen())
        {
            this.ClosePopUI();
            UIManager.ShowUI(92, delegate (bool bSync, object[] vParam) {
                CEventManager.Instance.FireEvent<int>(EEventType.Event_IntegralItemBtnClick, 0xc47e, null);
            }, new object[0]);
        }
    }

    public void ShengLingJieBtnOnClick_6(GameObject go)
    {
        if (this.CheckFunctionOpen())
        {
            this.ClosePopUI();
            UIManager.ShowUI(92, delegate (bool bSync, object[] vParam) {
                CEventManager.Instance.FireEvent<int>(EEventType.Event_IntegralItemBtnClick, 0xeb8e, null);
            }, new object[0]);
        }
    }

    public void ShengLingJieBtnOnClick_7(GameObject go)
    {
        if (this.CheckFunctionOpen())
        {
            this.ClosePopUI();
            UIManager.ShowUI(92, delegate (bool bSync, object[] vParam) {
                // 0x1129e is 70302, for n = 7.
                CEventManager.Instance.FireEvent<int>(EEventType.Event_IntegralItemBtnClick, 0x1129e, null);
            }, new object[0]);
        }
    }

    public void ShengLingJieBtnOnClick_8(GameObject go)
    {
        if (this.CheckFunctionOpen())
        {
            this.ClosePopUI();
            UIManager.ShowUI(92, delegate (bool bSync, object[] vParam) {
                CEventManager.Instance.FireEvent<int>(EEventType.Event_IntegralItemBtnClick, 0x139ae, null);
            }, new object[0]);
        }
    }

    public void ShengLingJieBtnOnClick_9(GameObject go)
    {
        if (this.CheckFunctionOpen())
        {
            this.ClosePopUI();
            UIManager.ShowUI(92, delegate (bool bSync, object[] vParam) {
                // 0x160be is 90302, for n = 9, the last in the series.
                CEventManager.Instance.FireEvent<int>(EEventType.Event_IntegralItemBtnClick, 0x160be, null);
            }, new object[0]);
        }
    }

    private void SplitBtnOnClick(GameObject vObj)
    {
        Obj_MainPlayer mainPlayer = Singleton<ObjManager>.Instance.MainPlayer;
        // With no main player nothing happens and the popup stays open.
        if (mainPlayer != null)
        {
            // A backpack with zero or fewer free slots shows tip 0x2d8b and keeps the popup open,
            // since a split needs a free slot for the new stack.
            if (GameManager.gameManager.PlayerDataPool.BackPack.GetCanContainerSize() <= 0)
            {
                MessageTipManager.ShowTips(0x2d8b, new object[0]);
            }
            else
            {
                this.ClosePopUI();
                // The batch popup receives the main player's SplitItem as its confirm handler, so
                // the split happens only when the player confirms there.
                PopBatchUsed.OpenPopBatchUsedUI(this.m_SelectItem, new PopBatchUsed.OnPopBatchBtnClick(mainPlayer.SplitItem), PopBatchUsed.BatchTipType.Split);
                GameManager.gameManager.SoundManager.PlaySoundEffect(0x55f3, 1f);
            }
        }
    }

    private void SuiCongJiBanOnClick(GameObject vObj)
    {
        FB_CommonItem vItem = FB_CommonItemProvider.Instance.GetDataById(this.m_SelectItem.ItemId);
        if (vItem != null)
        {
            this.ClosePopUI();
            if (this.CheckUseLogic())
            {
                UIManager.ShowUI(86, delegate (bool bSync, object[] vParam) {
                    // The cache value is computed inside the callback from the captured row: 3 +
                    // UseParamSec × 100, so a UseParamSec of 2 gives 203. This handler uses
                    // AddCacheUIInfo inside the callback, not AddCacheUIInfoToUI before ShowUI.
                    UIManager.AddCacheUIInfo(3 + (vItem.UseParamSec * 100));
                    CEventManager.Instance.FireEvent(EEventType.Event_SwitchPanel, null);
                }, new object[0]);
            }
            else
            {
                this.m_StrId = 0x1e907f;
                this.TipBtnOnClick(null);
            }
        }
    }

    private void SuiCongJingPoBtnOnClick(GameObject vObj)
    {
        this.ClosePopUI();
        if (this.CheckUseLogic(EFunctionOpenID.EFOID_PrivilegeCard))
        {
            // The boxed 0x3e7 (999) is passed as the UI parameter to
            // StarSoulUILogic.ItemButtonOnClick.
            UIManager.ShowUI(86, new UILoadTask.OnOpenUIDelegate(StarSoulUILogic.ItemButtonOnClick), new object[] { 0x3e7 });
        }
        else
        {
            this.m_StrId = 0x1e907f;
            this.TipBtnOnClick(null);
        }
    }

    private void SuiCongJingYanDanBtnOnClick(GameObject vObj)
    {
        this.ClosePopUI();
        if (this.CheckUseLogic(EFunctionOpenID.EFOID_PrivilegeCard))
        {
            UIManager.ShowUI(86, delegate (bool bSync, object[] vParam) {
                // The callback opens UI 237 from within the UI 86 callback, nesting the second
                // request inside the first.
                UIManager.ShowUI(237, null, new object[0]);
            }, new object[0]);
        }
        else
        {
            this.m_StrId = 0x1e907f;
            this.TipBtnOnClick(null);
        }
    }

    private void SuiCongKuoZhanKaOnClick(GameObject vObj)
    {
        this.ClosePopUI();
        if (this.CheckUseLogic())
        {
            UIManager.ShowUI(86, delegate (bool bSync, object[] vParam) {
                // Caches 2 with no item-derived part, unlike the JiBan and QiShen handlers.
                UIManager.AddCacheUIInfo(2);
                CEventManager.Instance.FireEvent(EEventType.Event_SwitchPanel, null);
            }, new object[0]);
        }
        else
        {
            this.m_StrId = 0x1e907f;
            this.TipBtnOnClick(null);
        }
    }

    private void SuiCongQiShenOnClick(GameObject vObj)
    {
        FB_CommonItem vItem = FB_CommonItemProvider.Instance.GetDataById(this.m_SelectItem.ItemId);
        if (vItem != null)
        {
            this.ClosePopUI();
            if (this.CheckUseLogic())
            {
                UIManager.ShowUI(86, delegate (bool bSync, object[] vParam) {
                    // Same scheme as SuiCongJiBanOnClick with base 4: a UseParamSec of 1 gives
                    // 104.
                    UIManager.AddCacheUIInfo(4 + (vItem.UseParamSec * 100));
                    CEventManager.Instance.FireEvent(EEventType.Event_SwitchPanel, null);
                }, new object[0]);
            }
            else
            {
                this.m_StrId = 0x1e907f;
                this.TipBtnOnClick(null);
            }
        }
    }

    private void SuiCongShenHunBtnOnClick(GameObject vObj)
    {
        this.ClosePopUI();
        // A null item config row sends the click to the refusal tip, the same as a closed feature.
        if (this.CheckUseLogic(EFunctionOpenID.EFOID_PrivilegeCard) && (this.m_SelectItem.GetCommonItemTab != null))
        {
            // The config UseParam is boxed into the parameter array, and the callback reads it
            // back with (int)param[0].
            UIManager.ShowUI(86, delegate (bool bSync, object[] param) {
                CEventManager.Instance.FireEvent<int>(EEventType.Event_ShowPetSoulPanel, (int) param[0], null);
            }, new object[] { this.m_SelectItem.GetCommonItemTab.UseParam });
        }
        else
        {
            this.m_StrId = 0x1e907f;
            this.TipBtnOnClick(null);
        }
    }

    private void SuiCongShuiPianBtnOnClick(GameObject vObj)
    {
        FB_CommonItem dataById = FB_CommonItemProvider.Instance.GetDataById(this.m_SelectItem.ItemId);
        if (dataById != null)
        {
            this.ClosePopUI();
            // Only when this check passes does UI 86 open with UseParamSec. Otherwise
            // CG_UnLockStarSoulUnit is sent with UseParamSec as Id, and UI 77 is closed if it is
            // currently present.
            if (this.CheckUseLogic(EFunctionOpenID.EFOID_PrivilegeCard))
            {
                UIManager.ShowUI(86, new UILoadTask.OnOpenUIDelegate(StarSoulUILogic.ItemButtonOnClick), new object[] { dataById.UseParamSec });
            }
            else
            {
                CG_UnLockStarSoulUnit message = new CG_UnLockStarSoulUnit {
                    Id = dataById.UseParamSec
                };
                NetworkSystem.Instance.SendMessage(message);
                if (UIManager.GetUIByUIInfo(77) != null)
                {
                    UIManager.CloseUI(77, false, false, null, new object[0]);
                }
            }
        }
    }

    private void SellBtnOnClick(GameObject vObj)
    {
        this.ClosePopUI();
        GameObject uIByUIInfo = UIManager.GetUIByUIInfo(77);
        if (uIByUIInfo != null)
        {
            // The selected item is stored on the UIBagCtrl of UI 77, obtained through
            // CheckAndAddComp, before the request is sent. If UI 77 is absent, the request still
            // goes out without this.
            base.CheckAndAddComp<UIBagCtrl>(uIByUIInfo, true, null).m_curSelectCitemForLevel2PwdUnLock = this.m_SelectItem;
        }
        // Sends a CG_Level2PwdShow of type 5 listing the selected item's guid; the sale itself is
        // not performed here.
        CG_Level2PwdShow message = new CG_Level2PwdShow {
            type = 5
        };
        message.itemList.Add(this.m_SelectItem.ItemGuid);
        NetworkSystem.Instance.SendMessage(message);
    }

    private void PerSell()
    {
        Obj_MainPlayer mainPlayer = Singleton<ObjManager>.Instance.MainPlayer;
        if (mainPlayer != null)
        {
            // Items whose MaxStackSize exceeds 1 go through the batch popup with SellItem as its
            // confirm handler, while single-stack items sell one unit at once with false as the
            // third argument.
            if (this.m_SelectItem.GetCommonItemTab.MaxStackSize > 1)
            {
                PopBatchUsed.OpenPopBatchUsedUI(this.m_SelectItem, new PopBatchUsed.OnPopBatchBtnClick(mainPlayer.SellItem), PopBatchUsed.BatchTipType.Sell);
            }
            else
            {
                mainPlayer.SellItem(this.m_SelectItem, 1, false);
            }
        }
    }

    private void XiLianSCBtnOnClick(GameObject vObj)
    {
        if (!Utils.IsInOtherWorld(true, 0))
        {
            FB_CommonItem dataById = FB_CommonItemProvider.Instance.GetDataById(this.m_SelectItem.ItemId);
            if (dataById != null)
            {
                // Same flow as CoinSceneBtnOnClick with UI 584: an inclusive level check,
                // CloseAllTipUI on success, and tip 0x2d62 otherwise.
                if (GameManager.gameManager.PlayerDataPool.AttrData.Level >= dataById.MinLevelRequire)
                {
                    UIManager.CloseAllTipUI();
                    UIManager.ShowUI(584, null, new object[0]);
                }
                else
                {
                    MessageTipManager.ShowTips(0x2d62, new object[0]);
                }
            }
        }
    }

    public void ZhuHunBtnOnClick(GameObject vObj)
    {
        if (this.CheckFunctionOpen())
        {
            this.ClosePopUI();
            // Cache value 6 is attached to UI 49 just before it is shown.
            UIManager.AddCacheUIInfoToUI(49, 6);
            UIManager.ShowUI(49, null, new object[0]);
        }
    }

    private void ZuoJiJiNengBtnOnClick(GameObject vObj)
    {
        if (this.CheckFunctionOpen())
        {
            // The popup is closed before the item lookup, so an item with no config row closes it
            // without opening anything. UseParam is read from the captured row inside the
            // callback.
            this.ClosePopUI();
            FB_CommonItem vItem = FB_CommonItemProvider.Instance.GetDataById(this.m_SelectItem.ItemId);
            if (vItem != null)
            {
                UIManager.ShowUI(92, delegate (bool bSync, object[] vParam) {
                    CEventManager.Instance.FireEvent<int>(EEventType.Event_JumpZuoJiJiNeng, vItem.UseParam, null);
                }, new object[0]);
            }
        }
    }

    private void ZuoJiShouHunBtnOnClick(GameObject vObj)
    {
        this.ClosePopUI();
        if (this.CheckUseLogic(EFunctionOpenID.EFOID_mount))
        {
            // If the item has no config row after the mount check passes, the method ends with the
            // popup closed and no tip.
            if (this.m_SelectItem.GetCommonItemTab != null)
            {
                UIManager.ShowUI(92, delegate (bool bSync, object[] vParam) {
                    // UseParam travels through the parameter array and comes back as
                    // (int)vParam[0] for Event_JumpZuoJiShouHun.
                    CEventManager.Instance.FireEvent<int>(EEventType.Event_JumpZuoJiShouHun, (int) vParam[0], null);
                }, new object[] { this.m_SelectItem.GetCommonItemTab.UseParam });
            }
        }
        else
        {
            this.m_StrId = 0x1e907f;
            this.TipBtnOnClick(null);
        }
    }
}
