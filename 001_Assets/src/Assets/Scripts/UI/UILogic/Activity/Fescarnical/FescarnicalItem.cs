/*
 * Builds one row of a festival-carnival reward list and sends the player to wherever that reward
 * is earned. InitInfo takes an FB_SYHFestivalCarnivalReward and sets the item icon, the two state
 * markers and the progress label. It stores the reward in vReward, which OnClickGotoBtn later
 * reads. A click goes one of two ways. A positive ActivityId jumps to an activity through UI 142.
 * Otherwise LogicId picks one of the private navigation helpers. Each helper first runs
 * CheckFunctionOpen and stops if the function is locked.
 */
using System;
using Games.Item;
using Shark;
using UnityEngine;
using UnityEngine.UI;

public class FescarnicalItem : ComponentBase
{
    /// <summary>
    /// Reads the prefab's AttributeList by fixed index: game objects 0, 2 and 3, label 0 and button
    /// 0, so reordering those lists in the prefab breaks these assignments. Game object 1 is not
    /// read.
    /// </summary>
    private void InitInspector()
    {
        // Item show-type bit mask that InitInfo passes to ChangeItem. FescarnicalRewardItem and
        // LuckyRollActivityInfo compute it from the same 7601 value.
        this.m_BitNum = Utils.GetBitNumOfItemShowTypeList(7601);
        AttributeList component = base.transform.GetComponent<AttributeList>();
        var lstGameObj = component.m_lstGameObj;
        this.m_ItemIcon = base.CheckAndAddComp<UIItemCtrl>(lstGameObj[0], true, null);
        this.m_YiLingqu = lstGameObj[2];
        this.m_NoLingQu = lstGameObj[3];
        var lstLabel = component.m_lstLabel;
        this.m_DicInfo = lstLabel[0];
        component.m_lstUIButton[0].onClick.Add(new EventDelegate(new EventDelegate.Callback(this.OnClickGotoBtn)));
    }

    public override void OnEnable()
    {
    }

    public override void Awake()
    {
        this.InitInspector();
        // InitInspector must run first because the click delegate and the widget fields are set
        // there. OnEnable is currently empty.
        this.OnEnable();
    }

    /// <summary>
    /// Replaces vReward, so a later click acts on the most recent reward passed in.
    /// </summary>
    public void InitInfo(FB_SYHFestivalCarnivalReward vInfo)
    {
        this.vReward = vInfo;
        CItem citem = new CItem();
        citem.ItemCount = vInfo.AwardCount;
        citem.ItemId = vInfo.ShowItemId;
        this.m_ItemIcon.ChangeItem(citem, this.m_BitNum);
        this.m_ItemIcon.SetBtnOnClickNoneBtnAndNoneGetPath();
        // The mission value is the player's progress count, and -1 marks a special state. Values
        // at or above CountLimit are clamped down to it before the state checks below.
        int missionDataById = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)vInfo.MDId);
        if (missionDataById >= vInfo.CountLimit)
        {
            missionDataById = vInfo.CountLimit;
        }
        // Three outcomes. Below the limit with -1, only m_YiLingqu shows. Below the limit
        // otherwise, only m_NoLingQu shows. At the limit, both are hidden. For CountLimit 5: value
        // 3 shows m_NoLingQu, value 7 is clamped to 5 and hides both, value -1 shows m_YiLingqu.
        if (missionDataById < vInfo.CountLimit)
        {
            if (missionDataById == -1)
            {
                this.m_NoLingQu.SetActive(false);
                this.m_YiLingqu.SetActive(true);
            }
            else
            {
                this.m_NoLingQu.SetActive(true);
                this.m_YiLingqu.SetActive(false);
            }
        }
        else
        {
            this.m_NoLingQu.SetActive(false);
            this.m_YiLingqu.SetActive(false);
        }
        // For display only, -1 is shown as full progress. With CountLimit 5, a value of -1 formats
        // as 5 and 5.
        if (missionDataById == -1)
        {
            missionDataById = vInfo.CountLimit;
        }
        // DicId is a dictionary format string that gets progress as argument 0 and the limit as
        // argument 1.
        this.m_DicInfo.text = StrDictionary.GetClientDictionaryString_WithNameSex(vInfo.DicId, new object[]
        {
            missionDataById,
            vInfo.CountLimit
        });
    }

    /// <summary>
    /// Does nothing until InitInfo has set vReward. With a positive ActivityId, the activity must
    /// pass CheckFunctionOpen and exist in FB_ActivityBaseProvider, otherwise nothing happens. An
    /// ActivityId of zero or below hands control to the LogicId switch instead.
    /// </summary>
    public void OnClickGotoBtn()
    {
        if (this.vReward != null)
        {
            if (this.vReward.ActivityId > 0)
            {
                if (!this.CheckFunctionOpen())
                {
                    return;
                }
                if (FB_ActivityBaseProvider.Instance.GetDataById(this.vReward.ActivityId) != null)
                {
                    // Activities that PlayerDataPool.FuLiDaTing recognises are always opened with
                    // the fixed jump id 56 rather than the reward's own ActivityId.
                    if (GameManager.gameManager.PlayerDataPool.FuLiDaTing.IsFuLiDaTingActivity(this.vReward.ActivityId))
                    {
                        UIManager.ShowUI(142, delegate (bool bSync, object[] vParam)
                        {
                            CEventManager.Instance.FireEvent<int>(EEventType.Event_ActivityJump, 56, null);
                        }, Array.Empty<object>());
                    }
                    else
                    {
                        // For LogicId 1, UI 340 is closed and the UI cache cleared before UI 142
                        // opens. Other ids open 142 on top of what is already shown.
                        if (this.vReward.LogicId == 1)
                        {
                            UIManager.CloseUI(340, true, false, null, Array.Empty<object>());
                            UIManager.ClearAllCacheUI();
                        }
                        UIManager.ShowUI(142, delegate (bool bSync, object[] vParam)
                        {
                            // The jump event fires from the open callback, so it only goes out
                            // once UI 142 has been opened.
                            CEventManager.Instance.FireEvent<int>(EEventType.Event_ActivityJump, this.vReward.ActivityId, null);
                        }, Array.Empty<object>());
                    }
                    return;
                }
            }
            else
            {
                // The case numbers match ETargetLogidID below; for example 13 is ID_WorldBoss and
                // 10 is ID_QiangHua. Any LogicId outside 10 to 19 does nothing.
                switch (this.vReward.LogicId)
                {
                    case 10:
                        {
                            this.DorveraHuaBtnOnClick();
                            break;
                        }
                    case 11:
                        {
                            // World-boss entries share one helper and differ only in the type
                            // passed: 11 passes 4, 13 passes 1, 17 passes 3.
                            this.WorldBossBtnClick(4);
                            break;
                        }
                    case 13:
                        {
                            this.WorldBossBtnClick(1);
                            break;
                        }
                    case 12:
                    case 14:
                    case 15:
                    case 16:
                    case 18:
                    case 19:
                        {
                            this.OpenUIOnClick();
                            break;
                        }
                    case 17:
                        {
                            this.WorldBossBtnClick(3);
                            break;
                        }
                    default:
                        {
                            return;
                        }
                }
            }
        }
    }

    /// <summary>
    /// Fires Event_OpenFireWorks only inside the server-configured firework window, otherwise shows
    /// tip 8521.
    /// </summary>
    public void OpenFireWork()
    {
        ServerConfig serverCfg = GameManager.gameManager.ServerCfg;
        long curServerTime = ServerTimeHelper.CurServerTime;
        // DateTime ticks are 100 ns, so multiplying by 10000 treats CurServerTime as milliseconds
        // since DateTime's zero point. The window is half-open, so a time equal to
        // ActivityFireWorksEnd is already outside it.
        DateTime now = new DateTime(curServerTime * 10000L);
        if (now >= serverCfg.ActivityFireWorksStart && now < serverCfg.ActivityFireWorksEnd)
        {
            CEventManager.Instance.FireEvent(EEventType.Event_OpenFireWorks, null);
        }
        else
        {
            MessageTipManager.ShowTips(8521, Array.Empty<object>());
        }
    }

    /// <summary>
    /// Opens UI 18 only if shop class 1 exists, then selects a tab through Event_ExShopOpenTab with
    /// arguments 1 and 2. BindYuanBaoShopBtnClick differs only in passing 4.
    /// </summary>
    public void YuanBaoShopBtnClick()
    {
        if (FB_ShopClassProvider.Instance.GetDataById(1) == null)
        {
            return;
        }
        UIManager.ShowUI(18, delegate (bool bSucc, object[] param)
        {
            CEventManager.Instance.FireEvent<int, int>(EEventType.Event_ExShopOpenTab, 1, 2, null);
        }, Array.Empty<object>());
    }

    public void BindYuanBaoShopBtnClick()
    {
        if (FB_ShopClassProvider.Instance.GetDataById(1) == null)
        {
            return;
        }
        UIManager.ShowUI(18, delegate (bool bSucc, object[] param)
        {
            CEventManager.Instance.FireEvent<int, int>(EEventType.Event_ExShopOpenTab, 1, 4, null);
        }, Array.Empty<object>());
    }

    /// <summary>
    /// A FuntionOpenID of -1 means the reward is not gated and always passes. Otherwise the result
    /// is the player's FunctionOpen bit for that id, and a locked function also shows its
    /// LockedTipsID tip when FB_FunctionBase has an entry for it.
    /// </summary>
    private bool CheckFunctionOpen()
    {
        if (this.vReward.FuntionOpenID != -1)
        {
            bool bitFlag = BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, this.vReward.FuntionOpenID);
            if (!bitFlag)
            {
                FB_FunctionBase dataById = FB_FunctionBaseProvider.Instance.GetDataById(this.vReward.FuntionOpenID);
                if (dataById != null)
                {
                    MessageTipManager.ShowTips(dataById.LockedTipsID, Array.Empty<object>());
                }
            }
            return bitFlag;
        }
        return true;
    }

    /// <summary>
    /// Closes UI 340 and clears the UI cache before opening vReward.UIID. Type goes out as the only
    /// open parameter, with WorldBossUILogic.OnItemBtnClick as the open callback.
    /// </summary>
    private void WorldBossBtnClick(int Type)
    {
        if (!this.CheckFunctionOpen())
        {
            return;
        }
        UIManager.CloseUI(340, true, false, null, Array.Empty<object>());
        UIManager.ClearAllCacheUI();
        UIManager.ShowUI(this.vReward.UIID, new UILoadTask.OnOpenUIDelegate(WorldBossUILogic.OnItemBtnClick), new object[]
        {
            Type
        });
    }

    private void GuildMoneyBtnOnClick()
    {
        if (!this.CheckFunctionOpen())
        {
            return;
        }
        // A GuildId of 0 or below counts as not being in a guild and shows tip 1671026. The guild
        // battle and guild boss helpers use the same test.
        if (GameManager.gameManager.PlayerDataPool.GuildId >= 1L)
        {
            UIManager.ShowUI(this.vReward.UIID, null, Array.Empty<object>());
        }
        else
        {
            MessageTipManager.ShowTips(1671026, Array.Empty<object>());
        }
    }

    private void DorveraHuaBtnOnClick()
    {
        if (!this.CheckFunctionOpen())
        {
            return;
        }
        // Queues cache info 0 for UI 49 before opening it. OpenXiLianBtnOnClick follows the same
        // pattern with 4.
        UIManager.AddCacheUIInfoToUI(49, 0);
        UIManager.ShowUI(49, null, Array.Empty<object>());
    }

    private void SelectTattooTag(bool bSuccess, object[] param)
    {
        // Expects param[0] to be a boxed int; an empty array or another type throws.
        UIManager.AddCacheUIInfo((int)param[0]);
    }

    private void RechargeBtnOnClick()
    {
        if (!this.CheckFunctionOpen())
        {
            return;
        }
        // Closes UI 142 first, then opens UI 309 and adds cache info 3 once it has opened.
        UIManager.CloseUI(142, false, false, null, Array.Empty<object>());
        UIManager.ShowUI(309, delegate (bool bSync, object[] vParam)
        {
            UIManager.AddCacheUIInfo(3);
        }, Array.Empty<object>());
    }

    /// <summary>
    /// Reached from LogicId 12, 14, 15, 16, 18 and 19.
    /// </summary>
    private void OpenUIOnClick()
    {
        if (!this.CheckFunctionOpen())
        {
            return;
        }
        // Only UI 250 gets a sub-panel. LogicId 15, 16, 18 and 19 map to cache info 1, 3, 4 and 7
        // respectively, followed by Event_SwitchPanel.
        if (this.vReward.UIID == 250)
        {
            if (this.vReward.LogicId == 16)
            {
                UIManager.ShowUI(250, delegate (bool bSync, object[] vParam)
                {
                    UIManager.AddCacheUIInfo(3);
                    CEventManager.Instance.FireEvent(EEventType.Event_SwitchPanel, null);
                }, Array.Empty<object>());
                return;
            }
            if (this.vReward.LogicId == 15)
            {
                UIManager.ShowUI(250, delegate (bool bSync, object[] vParam)
                {
                    UIManager.AddCacheUIInfo(1);
                    CEventManager.Instance.FireEvent(EEventType.Event_SwitchPanel, null);
                }, Array.Empty<object>());
                return;
            }
            if (this.vReward.LogicId == 18)
            {
                UIManager.ShowUI(250, delegate (bool bSync, object[] vParam)
                {
                    UIManager.AddCacheUIInfo(4);
                    CEventManager.Instance.FireEvent(EEventType.Event_SwitchPanel, null);
                }, Array.Empty<object>());
                return;
            }
            if (this.vReward.LogicId == 19)
            {
                UIManager.ShowUI(250, delegate (bool bSync, object[] vParam)
                {
                    UIManager.AddCacheUIInfo(7);
                    CEventManager.Instance.FireEvent(EEventType.Event_SwitchPanel, null);
                }, Array.Empty<object>());
                return;
            }
            // Covers LogicId 12 and 14 when their UIID is 250; the UI opens with no sub-panel
            // chosen.
            UIManager.ShowUI(250, null, Array.Empty<object>());
        }
        else
        {
            // Any other UIID opens as configured, with no callback.
            UIManager.ShowUI(this.vReward.UIID, null, Array.Empty<object>());
        }
    }

    private void OpenGuildBattleBtnOnClick()
    {
        if (!this.CheckFunctionOpen())
        {
            return;
        }
        if (GameManager.gameManager.PlayerDataPool.GuildId >= 1L)
        {
            UIManager.CloseUI(142, false, false, null, Array.Empty<object>());
            UIManager.ShowUI(100, delegate (bool bSync, object[] vParam)
            {
                UIManager.AddCacheUIInfo(3);
            }, Array.Empty<object>());
        }
        else
        {
            MessageTipManager.ShowTips(1671026, Array.Empty<object>());
        }
    }

    private void OpenGuildBossBtnOnClick()
    {
        if (!this.CheckFunctionOpen())
        {
            return;
        }
        if (GameManager.gameManager.PlayerDataPool.GuildId >= 1L)
        {
            UIManager.CloseUI(142, false, false, null, Array.Empty<object>());
            // Instead of opening a UI, this sends a guild boss data request after closing UI 142.
            CG_GetGuildBossData vNetData = new CG_GetGuildBossData();
            NetworkSystem.Instance.SendMessage(vNetData);
        }
        else
        {
            MessageTipManager.ShowTips(1671026, Array.Empty<object>());
        }
    }

    private void OpenXiLianBtnOnClick()
    {
        if (!this.CheckFunctionOpen())
        {
            return;
        }
        UIManager.CloseUI(142, false, false, null, Array.Empty<object>());
        UIManager.AddCacheUIInfoToUI(49, 4);
        UIManager.ShowUI(49, null, Array.Empty<object>());
    }

    private UIItemCtrl m_ItemIcon;

    /// <summary>
    /// Shown by InitInfo when the mission value is -1; m_NoLingQu is shown while progress is below
    /// the limit.
    /// </summary>
    private GameObject m_YiLingqu;

    private GameObject m_NoLingQu;

    private UILabel m_DicInfo;

    /// <summary>
    /// Set by InitInfo and read by every click path; null until then.
    /// </summary>
    private FB_SYHFestivalCarnivalReward vReward;

    private int m_BitNum;

    /// <summary>
    /// Names the LogicId values that OnClickGotoBtn switches on, numbered from 1 with ID_QiangHua
    /// pinned at 10.
    /// </summary>
    private enum ETargetLogidID
    {
        ID_RiChangShiLian = 1,
        ID_ExpCopyScene,
        ID_TaiGuJiTan,
        ID_ShiLianBoss,
        ID_XueShiBaoKu,
        ID_LiTianHuanJing,
        ID_JuHunCopyScene,
        ID_TianFuJie,
        ID_TianDao,
        ID_QiangHua = 10,
        ID_PersonalBoss,
        ID_Wish,
        ID_WorldBoss,
        ID_ItemXunBao,
        ID_ShenWenXunBao,
        ID_ShenPuXunBao,
        ID_FreePersonBoss,
        ID_ChaoFanXunBao,
        ID_HuanShenXunBao
    }
}
