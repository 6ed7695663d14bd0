/*
 * Shows one task of the activity. It reports progress read from mission data against CountLimit,
 * shows the task's icon item, and shows either a go button or a done mark. Update runs
 * RecheckIsTimeOut, which sets m_isTimeOut once server time reaches the activity end. A click on
 * the go button is routed one of two ways: tasks with an ActivityId jump through UI 142 and an
 * activity-jump event, and the rest are dispatched by task ID to handlers. Most handlers first
 * pass CheckFunctionOpen.
 */
using Games.Item;
using Shark;
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class ActivityAllPeopleMisItem : ComponentBase
{
    private UILabel m_Dic;

    private UILabel m_Cost;

    private UILabel m_ActivityName;

    private GameObject m_GotoBtn;

    private UIItemCtrl m_ShowItem;

    private GameObject m_YiLingQuBtn;

    public FB_SYHXianYuMission vInfo;

    private int m_BitNum;

    /// <summary>
    /// Latched flag: RecheckIsTimeOut only ever sets it to true.
    /// </summary>
    private bool m_isTimeOut;

    private void InitInspector()
    {
        this.m_BitNum = Utils.GetBitNumOfItemShowTypeList(10600);
        AttributeList attrList = base.transform.GetComponent<AttributeList>();
        List<GameObject> lstGameObj = attrList.m_lstGameObj;
        this.m_GotoBtn = lstGameObj[0];
        this.m_ShowItem = base.CheckAndAddComp<UIItemCtrl>(lstGameObj[1], true, null);
        this.m_YiLingQuBtn = lstGameObj[2];
        List<UILabel> lstLabel = attrList.m_lstLabel;
        this.m_Dic = lstLabel[0];
        this.m_Cost = lstLabel[1];
        this.m_ActivityName = lstLabel[2];
        attrList.m_lstUIButton[0].onClick.Add(new EventDelegate(new EventDelegate.Callback(this.OnClickGotoBtn)));
    }

    /// <summary>
    /// After the fields are wired, a frame timer is created through the base class.
    /// </summary>
    public override void Awake()
    {
        this.InitInspector();
        this.OnEnable();
        base.CreateUpdateTimer(UpdateTimerType.FRAME);
    }

    public void InitItem(FB_SYHXianYuMission Info)
    {
        this.vInfo = Info;
        this.m_ActivityName.text = Info.ActivityName;
        // The description gets the raw count, while the progress label below caps it. For example,
        // 7 done with a limit of 5 gives the description 7, the label "5/5", and the done mark.
        int doneCount = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)Info.MDId);
        this.m_Dic.text = StrDictionary.GetClientDictionaryString_WithNameSex(Info.DicId, new object[]
        {
            doneCount,
            Info.CountLimit
        });
        if (doneCount >= Info.CountLimit)
        {
            doneCount = Info.CountLimit;
        }
        StringBuilder stringBuilder = MyStrBuilder.Get();
        stringBuilder.Append(doneCount);
        stringBuilder.Append("/");
        stringBuilder.Append(Info.CountLimit);
        string countText = stringBuilder.ToString();
        // The string is taken before the pooled builder is returned, since the builder may be
        // reused after Recycle.
        MyStrBuilder.Recycle(stringBuilder);
        this.m_Cost.text = countText;
        if (doneCount < Info.CountLimit)
        {
            this.m_GotoBtn.SetActive(true);
            this.m_YiLingQuBtn.SetActive(false);
        }
        else
        {
            this.m_GotoBtn.SetActive(false);
            this.m_YiLingQuBtn.SetActive(true);
        }
        CItem citem = new CItem();
        citem.ItemShowGetPath = false;
        citem.ItemId = this.vInfo.ShowItemId;
        this.m_ShowItem.ChangeItem(citem, this.m_BitNum);
        this.m_ShowItem.SetCollider(false);
    }

    public override void Update()
    {
        this.RecheckIsTimeOut();
    }

    public void RecheckIsTimeOut()
    {
        DateTime activityAllPeopleEnd = GameManager.gameManager.ServerCfg.ActivityAllPeopleEnd;
        // Multiplying by 10000 turns milliseconds into DateTime ticks of 100 ns, so 1,000 ms
        // becomes 10,000,000 ticks, which is one second.
        DateTime d = new DateTime(ServerTimeHelper.CurServerTime * 10000L);
        if (d >= activityAllPeopleEnd)
        {
            this.m_isTimeOut = true;
        }
    }

    public void OnClickGotoBtn()
    {
        if (this.vInfo != null)
        {
            GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
            // After the activity has ended, cached UI state is cleared before any navigation.
            if (this.m_isTimeOut)
            {
                UIManager.ClearAllCacheUI();
            }
            if (this.vInfo.ActivityId > 0)
            {
                if (!this.CheckFunctionOpen())
                {
                    return;
                }
                FB_ActivityBase dataById = FB_ActivityBaseProvider.Instance.GetDataById((long)this.vInfo.ActivityId);
                // The jump happens only when the activity record exists and ActivityLimit accepts
                // it. Activities that belong to the FuLiDaTing hall jump to entry 56 instead of
                // their own ActivityId.
                if (dataById != null && ActivityUtils.ActivityLimit(dataById, true))
                {
                    if (GameManager.gameManager.PlayerDataPool.FuLiDaTing.IsFuLiDaTingActivity(this.vInfo.ActivityId))
                    {
                        UIManager.ShowUI(142, delegate(bool bSync, object[] vParam)
                        {
                            CEventManager.Instance.FireEvent<int>(EEventType.Event_ActivityJump, 56, null);
                        }, new object[0]);
                    }
                    else
                    {
                        UIManager.ShowUI(142, delegate(bool bSync, object[] vParam)
                        {
                            CEventManager.Instance.FireEvent<int>(EEventType.Event_ActivityJump, this.vInfo.ActivityId, null);
                        }, new object[0]);
                    }
                }
            }
            else
            {
                // The IDs match the ETargetLogidID values, for example 6 ID_PersonalBoss and 11
                // ID_WorldBoss. IDs not listed here do nothing when clicked.
                switch (this.vInfo.ID)
                {
                    case 1:
                        this.OpenFireWork();
                        break;
                    case 2:
                    case 3:
                    case 4:
                    case 5:
                    case 18:
                    case 19:
                        this.OpenUIOnClick();
                        break;
                    case 6:
                        this.WorldBossBtnClick(4);
                        break;
                    case 7:
                        this.WorldBossBtnClick(5);
                        break;
                    case 8:
                        this.WorldBossBtnClick(2);
                        break;
                    case 11:
                        this.WorldBossBtnClick(1);
                        break;
                }
            }
        }
    }

    public void OpenFireWork()
    {
        ServerConfig serverCfg = GameManager.gameManager.ServerCfg;
        DateTime d = new DateTime(ServerTimeHelper.CurServerTime * 10000L);
        // The window includes its start and excludes its end. Outside it, a tip is shown instead
        // of the fireworks event.
        if (d >= serverCfg.ActivityFireWorksStart && d < serverCfg.ActivityFireWorksEnd)
        {
            CEventManager.Instance.FireEvent(EEventType.Event_OpenFireWorks, null);
        }
        else
        {
            MessageTipManager.ShowTips(8521, Array.Empty<object>());
        }
    }

    /// <summary>
    /// Opens UI 18 only when shop class 1 exists, then fires a tab event with (1, 2).
    /// BindYuanBaoShopBtnClick below differs only in sending (1, 4).
    /// </summary>
    public void YuanBaoShopBtnClick()
    {
        if (FB_ShopClassProvider.Instance.GetDataById(1L) == null)
        {
            return;
        }
        UIManager.ShowUI(18, delegate (bool bSucc, object[] param)
        {
            CEventManager.Instance.FireEvent<int, int>(EEventType.Event_ExShopOpenTab, 1, 2, null);
        }, new object[0]);
    }

    public void BindYuanBaoShopBtnClick()
    {
        if (FB_ShopClassProvider.Instance.GetDataById(1L) == null)
        {
            return;
        }
        UIManager.ShowUI(18, delegate (bool bSucc, object[] param)
        {
            CEventManager.Instance.FireEvent<int, int>(EEventType.Event_ExShopOpenTab, 1, 4, null);
        }, new object[0]);
    }

    /// <summary>
    /// An ID of -1 means the task has no unlock gate. Otherwise the player's FunctionOpen bit
    /// decides the result. When the function is locked and its record exists, its locked tip is
    /// shown before returning false.
    /// </summary>
    private bool CheckFunctionOpen()
    {
        if (this.vInfo.FuntionOpenID != -1)
        {
            bool bitFlag = BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, this.vInfo.FuntionOpenID);
            if (!bitFlag)
            {
                FB_FunctionBase dataById = FB_FunctionBaseProvider.Instance.GetDataById((long)this.vInfo.FuntionOpenID);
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
    /// Type is passed as the only parameter to the task's UI, and WorldBossUILogic.OnItemBtnClick
    /// is used as its open callback.
    /// </summary>
    private void WorldBossBtnClick(int Type)
    {
        if (!this.CheckFunctionOpen())
        {
            return;
        }
        UIManager.ShowUI(this.vInfo.UIID, new UILoadTask.OnOpenUIDelegate(WorldBossUILogic.OnItemBtnClick), new object[]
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
        // A GuildId of 1 or more counts as being in a guild. Otherwise tip 1671026 is shown. The
        // two guild handlers below use the same test.
        if (GameManager.gameManager.PlayerDataPool.GuildId >= 1L)
        {
            UIManager.ShowUI(this.vInfo.UIID, null, new object[0]);
        }
        else
        {
            MessageTipManager.ShowTips(1671026, Array.Empty<object>());
        }
    }

    private void RechargeBtnOnClick()
    {
        if (!this.CheckFunctionOpen())
        {
            return;
        }
        // UI 142 is closed before UI 309 opens, and cache entry 3 is added from the open callback.
        UIManager.CloseUI(142, false, false, null, new object[0]);
        UIManager.ShowUI(309, delegate (bool bSync, object[] vParam)
        {
            UIManager.AddCacheUIInfo(3);
        }, new object[0]);
    }

    private void OpenUIOnClick()
    {
        if (!this.CheckFunctionOpen())
        {
            return;
        }
        // For UI 250 the task ID picks the cache entry added before Event_SwitchPanel: 3 gives 1,
        // 4 gives 2, 18 gives 4 and 19 gives 7, while ID 2 opens the UI with no callback. Any
        // other ID with UIID 250, such as 5, opens nothing.
        if (this.vInfo.UIID == 250)
        {
            if (this.vInfo.ID == 2)
            {
                UIManager.ShowUI(250, null, new object[0]);
            }
            else if (this.vInfo.ID == 3)
            {
                UIManager.ShowUI(250, delegate (bool bSync, object[] vParam)
                {
                    UIManager.AddCacheUIInfo(1);
                    CEventManager.Instance.FireEvent(EEventType.Event_SwitchPanel, null);
                }, new object[0]);
            }
            else if (this.vInfo.ID == 4)
            {
                UIManager.ShowUI(250, delegate (bool bSync, object[] vParam)
                {
                    UIManager.AddCacheUIInfo(2);
                    CEventManager.Instance.FireEvent(EEventType.Event_SwitchPanel, null);
                }, new object[0]);
            }
            else if (this.vInfo.ID == 18)
            {
                UIManager.ShowUI(250, delegate (bool bSync, object[] vParam)
                {
                    UIManager.AddCacheUIInfo(4);
                    CEventManager.Instance.FireEvent(EEventType.Event_SwitchPanel, null);
                }, new object[0]);
            }
            else if (this.vInfo.ID == 19)
            {
                UIManager.ShowUI(250, delegate (bool bSync, object[] vParam)
                {
                    UIManager.AddCacheUIInfo(7);
                    CEventManager.Instance.FireEvent(EEventType.Event_SwitchPanel, null);
                }, new object[0]);
            }
        }
        else
        {
            UIManager.ShowUI(this.vInfo.UIID, null, new object[0]);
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
            UIManager.CloseUI(142, false, false, null, new object[0]);
            UIManager.ShowUI(100, delegate (bool bSync, object[] vParam)
            {
                UIManager.AddCacheUIInfo(3);
            }, new object[0]);
            return;
        }
        MessageTipManager.ShowTips(1671026, Array.Empty<object>());
    }

    private void OpenGuildBossBtnOnClick()
    {
        if (!this.CheckFunctionOpen())
        {
            return;
        }
        if (GameManager.gameManager.PlayerDataPool.GuildId >= 1L)
        {
            // Instead of opening a UI directly, this asks the server for guild boss data after
            // closing UI 142.
            UIManager.CloseUI(142, false, false, null, new object[0]);
            CG_GetGuildBossData message = new CG_GetGuildBossData();
            NetworkSystem.Instance.SendMessage(message);
            return;
        }
        MessageTipManager.ShowTips(1671026, Array.Empty<object>());
    }

    private void OpenXiLianBtnOnClick()
    {
        if (!this.CheckFunctionOpen())
        {
            return;
        }
        UIManager.CloseUI(142, false, false, null, new object[0]);
        // The cache entry for UI 49 is recorded before the UI is shown, whereas elsewhere in this
        // file it is added from the open callback.
        UIManager.AddCacheUIInfoToUI(49, 4);
        UIManager.ShowUI(49, null, new object[0]);
    }

    /// <summary>
    /// Values count up from 1, so ID_ChaoFanXunBao is 18 and ID_HuaShenXunBao is 19, matching the
    /// case labels above.
    /// </summary>
    private enum ETargetLogidID
    {
        ID_FireWorks = 1,
        ID_ItemXunBao,
        ID_FuWenXunBao,
        ID_EquipXunBao,
        ID_Wish,
        ID_PersonalBoss,
        ID_MoXiangYa,
        ID_MiJingTiaoZhan,
        ID_RiChangShiLian,
        ID_ShiLianBoss,
        ID_WorldBoss,
        ID_ExpCopyScene,
        ID_TaiGuJiTan,
        ID_JuHunCopyScene,
        ID_LiTianHuanJing,
        ID_XueShiBaoKu,
        ID_XingShouTai,
        ID_ChaoFanXunBao,
        ID_HuaShenXunBao
    }
}
