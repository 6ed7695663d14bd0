/*
 * Top-level guild battle panel that chooses between the ready and begin sub-panels, attached to
 * its first two AttributeList objects. Awake hides both sub-panels. It then either draws straight
 * from the cached GuildBattleData, or sends CG_RequestGuildBattleInfo and waits for
 * Event_RetRequestGuildBattleInfo, whose handler is the same Init; OnEnable registers that handler
 * and OnDisable removes it. The panel also owns the enter-scene click, which checks entry state,
 * permission and how long the player has been in the guild before asking the server to enter.
 */
using System;
using UnityEngine;
using Shark;

internal class GuildBattlePanelLogic : ComponentBase
{
    private GuildBattleReadyPanelLogic ReadyLogic;
    private GuildBattleBeginPanelLogic BeginLogic;
    
    private GuildBattleData GuildBattleInfo
    {
        get { return GameManager.gameManager.GuildManager.GuildBattle; }
    }
    private ServerConfig ServerCfg
    {
        get { return GameManager.gameManager.ServerCfg; }
    }

    public override void Awake()
    {
        InitInspector();
        // The reply handler is registered here before any request goes out.
        OnEnable();
        ClearPanel();
        if (NeenRequest())
        {
            CG_RequestGuildBattleInfo msg = new CG_RequestGuildBattleInfo();
            NetworkSystem.Instance.SendMessage(msg);
            return;
        }
        Init();
    }

    private void InitInspector()
    {
        var attribute = transform.GetComponent<AttributeList>();
        var objAry = attribute.m_lstGameObj;
        var labelAry = attribute.m_lstLabel;
        var spriteAry = attribute.m_lstSprite;
        var textureAry = attribute.m_lstTexture;
        var btnAry = attribute.m_lstUIButton;
        // Both sub-panel roots get their logic component through CheckAndAddComp, and this panel
        // then drives them through SetRootObjActive and OnEnable.
        ReadyLogic = CheckAndAddComp<GuildBattleReadyPanelLogic>(objAry[0]);
        BeginLogic = CheckAndAddComp<GuildBattleBeginPanelLogic>(objAry[1]);
        btnAry[1].onClick.Add(new EventDelegate(OnEnterSceneBtnClick));
    }
    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_RetRequestGuildBattleInfo,Init);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_RetRequestGuildBattleInfo,Init);
    }

    public override void OnDestroy()
    {
        OnDisable();
    }

    private void Init()
    {
        // Unknown, Ready and Prepare use the ready sub-panel; every other state uses the begin
        // sub-panel. Only the chosen root is activated here.
        if (GuildBattleInfo.State == EGuildBattleState.EGBS_Unknown ||
            GuildBattleInfo.State == EGuildBattleState.EGBS_Ready ||
            GuildBattleInfo.State == EGuildBattleState.EGBS_Prepare)
        {
            ReadyLogic.SetRootObjActive(true);
            ReadyLogic.OnEnable();
            return;
        }

        BeginLogic.SetRootObjActive(true);
        BeginLogic.OnEnable();

    }

    /// <summary>
    /// Returns false when the cached state still fits the current time of the week, and true
    /// otherwise. Times are packed as day*10000 + hour*100 + minute; for example, Friday 19:45 is
    /// 51945. They are compared strictly against the configured bounds: Ready or Prepare data is
    /// kept between the not-begin and ready times, Notice data between the ready and round-one
    /// times, and End data between the end-of-round-two and not-begin times. The round states
    /// always lead to a request.
    /// </summary>
    private bool NeenRequest()
    {
        //如果数据是空的，因为每次请求数据会置空数据，所以数据为空表示正在请求中
        if (GuildBattleInfo.State == EGuildBattleState.EGBS_Unknown)
        {
            return false;
        }

        DateTime nowTime = new DateTime(ServerTimeHelper.CurServerTime * TimeSpan.TicksPerMillisecond);
        int week = nowTime.DayOfWeek == DayOfWeek.Sunday ? 7 : (int)nowTime.DayOfWeek;
        int time = week * 10000 + nowTime.Hour * 100 + nowTime.Minute;
        if (GuildBattleInfo.State == EGuildBattleState.EGBS_Ready || 
            GuildBattleInfo.State == EGuildBattleState.EGBS_Prepare)//如果在初始阶段或者准备阶段中这时不需要请求
        {
            if (time > ServerCfg.GuildBattleNotBeginTime && time < ServerCfg.GuildBattleReadyTime)
            {
                return false;
            }
        }
        else if (GuildBattleInfo.State == EGuildBattleState.EGBS_Notice)//公告阶段
        {
            if (time > ServerCfg.GuildBattleReadyTime && time < ServerCfg.GuildBattleOneRoundTime)
            {
                return false;
            }
        }
        else if (GuildBattleInfo.State == EGuildBattleState.EGBS_End)//两轮都结束了
        {
            if (time > ServerCfg.GuildBattleEndTwoRoundTime && time < ServerCfg.GuildBattleNotBeginTime)
            {
                return false;
            }
        }
        return true;
    }

    private void ClearPanel()
    {
        ReadyLogic.SetRootObjActive(false);
        BeginLogic.SetRootObjActive(false);
    }
    
    public void OnEnterSceneBtnClick()
    {
        if (GuildBattleInfo.IsEnteredGuildBattle())
        {
            MessageTipManager.ShowTips(14208);
            return;
        }
        // A permission failure and a missing member entry both return silently; only an existing
        // entry and a too-recent join show a tip.
        if (!GuildBattleInfo.CanEnterGuildBattleScene(GameManager.gameManager.PlayerDataPool.GuildId))
        {
            return;
        }

        GuildContainer container = GameManager.gameManager.GuildManager.GuildContainerForMem;
        SMDGuildMember member;
        if (!container.GuildMemberDict.TryGetValue(Singleton<ObjManager>.Instance.MainPlayer.GUID, out member))
        {
            return;
        }

        // JoinTime is in ticks and is converted to milliseconds to match CurServerTime. Members
        // who joined less than an hour ago are refused; for example, 30 minutes is 1,800,000 ms,
        // below 3,600,000.
        if (ServerTimeHelper.CurServerTime - member.JoinTime / TimeSpan.TicksPerMillisecond < 3600 * 1000)
        {
            MessageTipManager.ShowTips(14203);
            return;
        }
        
        CG_RequestEnterGuildBattleScene msg = new CG_RequestEnterGuildBattleScene();
        NetworkSystem.Instance.SendMessage(msg);
    }

    public void OnCloseBtnClick()
    {
        
    }
}
