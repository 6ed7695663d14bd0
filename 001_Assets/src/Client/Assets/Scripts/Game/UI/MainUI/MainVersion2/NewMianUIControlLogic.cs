using UnityEngine;
using System;
using System.Collections.Generic;
using Shark;
using LitJson;

public partial class NewMianUIControlLogic : ComponentBase
{
    //谨慎修改路径
    private GameObject m_TopRoot;//用于处理机型配置改变流海的坐标
    private GameObject m_TopRightRoot;
    private GameObject m_TopLeftRoot;
    private GameObject m_BottomRoot;
    private GameObject m_BottomLeftRoot;
    private GameObject m_BottomRightRoot;
    private GameObject m_CenterRoot;
    private GameObject m_LeftRoot;

    private UIAnchor m_TopRootAnchor;
    private UIAnchor m_TopRightRootAnchor;
    private UIAnchor m_TopLeftRootAnchor;
    private UIAnchor m_BottomRootAnchor;
    private UIAnchor m_BottomLeftRootAnchor;
    private UIAnchor m_BottomRightRootAnchor;
    private UIAnchor m_CenterRootAnchor;
    private UIAnchor m_LeftRootAnchor;

    private GameObject m_TopLeft_PhoneInfoUI;      //左上 手机信息
    private GameObject m_TopLeft_PlayerInfoUI;    //左上 玩家信息
    private GameObject m_Top_TargetPlayerUI;   //上面 玩家目标信息
    private GameObject m_Top_ShoutMessageUI;   //上面 玩家喊话信息
    private GameObject m_Top_SystemShoutMessageUI;   //上面 系统喊话信息
    private GameObject m_Top_TargetBossUI;        //上面 BOSS目标信息
    private GameObject m_Top_Target_Ladder;       //上面 天梯按钮信息
    private GameObject m_Top_Target_OfflineCompetion;//上面 竞技场
    private GameObject m_Top_Target_ChiJi;
    private GameObject m_TopRight_MinMapUI;       //右上 小地图信息
    private GameObject m_Left_ChatRoomUI;         //左边 聊天信息
    private GameObject m_Left_MissionShortUI;     //左边 动态任务信息
    private GameObject m_Left_FreeVipTipUI;
    private GameObject m_Left_FindExpBall;
    private GameObject m_Left_XianShiMiaoSha2UI;
    private GameObject m_Center_CollectItemUI;    //中间 收集物UI
    private GameObject m_Center_CombatPowerUI;    //中间 战斗力
    private GameObject m_Center_EventQueueUI;     //中间 事件队列
    private GameObject m_Center_MessageTipUI;     //中间 提示MSG
    private GameObject m_Center_PoseUI;           //中间 Pose2D
    private GameObject m_Center_ProgressBarUI;    //中间 进度条
    private GameObject m_Center_JuHuaZhuanZhuanZhuan;    //中间 转圈圈
    private GameObject m_Center_NpcPaoPao;    //中间 npc泡泡
    private GameObject m_Center_MarryUI;    //中间 结婚
    public GameObject m_Center_KuaFuActivity;    //跨服活动相关主界面
    private GameObject m_Center_PassiveSkillUI;    //被动技能相关界面
    private GameObject m_progressBarGo = null;    //进度条物体缓存

    private GameObject m_BottomLeft_JoyStickUI;     //左下下 摇杆
    private GameObject m_BottomLeft_BottomLeftRoot; //左下下 技能buff列表等
    private GameObject m_BottomLeft_PhoneInfoUI;  //左下 手机信息
    private GameObject m_Bottom_PropertyChangeUI; //下边 属性变化提示区
    private GameObject m_Bottom_ChatUI;           //下边 聊天UI
    private GameObject m_Bottom_PlayerExpUI;      //下边 玩家经验UI
    private GameObject m_Bottom_SystemNoticeUI;   //下边 系统提示UI
    private GameObject m_Bottom_ItemFlyUI;         //下边 物品飞行
    private GameObject m_Bottom_AutoFindWayUI;    //下边 自动寻路
    private GameObject m_Bottom_MissionDesc;      //下边 动态任务描述
    private GameObject m_bottom_AutoCombat;       //下边 自动战斗开关
    private GameObject m_Bottom_PreActivityUI;    //下边 预备页面

    private GameObject m_BottomRight_FlyUI;       //右下 飞行
    private GameObject m_BottomRight_SkillUI;     //右下 技能栏
    private GameObject m_BottomRight_Notice;      //右下 
    private GameObject m_BottomRightMenuPanel;  //右下菜单面板

    //补间动画组件
    private TweenPosition m_TopTweenPosition;       //上边补全动画
    private TweenPosition m_TopRightTweenPosition;  //右上补全动画
    private TweenPosition m_TopLeftTweenPosition;   //左上补全动画
    private TweenPosition m_BottomTweenPosition;    //下边补全动画
    private TweenPosition m_BottomLeftTweenPosition;//左下补全动画
    private TweenPosition m_BottomRightTweenPosition;//右下补全动画
    private TweenPosition m_LeftTweenPostion;       //左边补全动画

    //其他属性
    private Vector3 m_ClosePos;                 //关闭位置
    private Dictionary<int, GameObject> m_TopDict;       //上边伸缩面板集合--关闭的时控制需要补间动画的物体
    private Dictionary<int, GameObject> m_TopRightDict;  //右上伸缩面板集合--关闭的时控制需要补间动画的物体
    private Dictionary<int, GameObject> m_TopLeftDict;   //左上伸缩面板集合--关闭的时控制需要补间动画的物体
    private Dictionary<int, GameObject> m_BottomDict;    //下边伸缩面板集合--关闭的时控制需要补间动画的物体
    private Dictionary<int, GameObject> m_BottomLeftDict;//左下伸缩面板集合--关闭的时控制需要补间动画的物体
    private Dictionary<int, GameObject> m_BottomRightDict;//右下伸缩面板集合--关闭的时控制需要补间动画的物体
    private Dictionary<int, GameObject> m_CenterDict;    //中间伸缩面板集合--关闭的时控制需要补间动画的物体
    private Dictionary<int, GameObject> m_LeftDict;      //左边伸缩面板集合--关闭的时控制需要补间动画的物体
    private TweenPosition m_KuaFuActivityLeftTween;
    private TweenPosition m_KuaFuActivityTopRightTween;
    private TweenPosition m_KuaFuActivityBottomTween;
    private TweenPosition m_KuaFuActivityBottomRightTween;
    private bool m_IsShowKuaFuUI = false;

    private const float m_ShowDuration = 0.4f;  //显示补间动画的时间
    private const float m_CloseDuration = 0.1f; //关闭补间动画的时间

    private ChatWindow m_ChatWindow;  //聊天区实例
    private UIPanel m_Panel;
    private float m_fCacheAlpha;

    ScreenOrientation lastOrientation;

    //关闭状态
    public bool m_bIsClose = false;

    private int m_CurScreenHeight = 0;
    private int m_CurScreenWidth = 0;

    private static NewMianUIControlLogic m_Singleton;
    public static NewMianUIControlLogic Instance { get { if (m_Singleton != null) return m_Singleton; else return null; } set { m_Singleton = value; } }
    private bool bFirst = true;

    public bool m_bIsTweenEnd;
    private bool bFirst_Anchor;
    public static bool bReset;
    private Vector3 m_LeftOut;
    private Vector3 m_TopOut;
    private Vector3 m_RightOut;
    private Vector3 m_BottomOut;
    private bool m_bIsShow;
    private int[] m_ShouHuIds = new int[] { 110010043, 110010053, 110010063, 110010073 };
    private Dictionary<int, List<LoadCallBack>> mUIDictFunc;
    private bool defaultVisible;
    private Dictionary<int, Action<LoadCallBack>> mUIDict;

    public override void Awake()
    {
        //在构建主ui状态下 只有主界面可以关闭程序
        AspectRatioController.Inst.IsCanQuit = true;
        bFirst_Anchor = true;
        m_Singleton = this;
        InitAttr();
        //生成伸缩面板缓存集合
        m_TopDict = new Dictionary<int, GameObject>();
        m_TopRightDict = new Dictionary<int, GameObject>();
        m_TopLeftDict = new Dictionary<int, GameObject>();
        m_BottomDict = new Dictionary<int, GameObject>();
        m_BottomLeftDict = new Dictionary<int, GameObject>();
        m_BottomRightDict = new Dictionary<int, GameObject>();
        m_CenterDict = new Dictionary<int, GameObject>();
        m_LeftDict = new Dictionary<int, GameObject>();

        m_bIsClose = false;

        lastOrientation = Screen.orientation;

        m_IsShowKuaFuUI = false;

        InitMainUI();

        CommonItemManager.Instacne.Init();

        LoginData.AccountData acountData = GameManager.gameManager.LoginInfo.AccData;
        BaseAttr roleBaseData = GameManager.gameManager.PlayerDataPool.MainPlayerBaseAttr;
        string gameRoleGuid = string.Empty;
        if (Singleton<ObjManager>.Instance.MainPlayer != null)
        {
            gameRoleGuid = Singleton<ObjManager>.Instance.MainPlayer.GUID.ToString();
        }

        ChanConnector.setAccountInfo(acountData.m_account, acountData.m_accountName, gameRoleGuid, roleBaseData.RoleName, roleBaseData.Level, 0, 0, acountData.m_nServerId.ToString());
        SdkEvent.Dot("EVENT_ENTER_GAME");
        ChanConnector.RoleLoggedin("succ");
        ChanConnector.CustomizedEvent("NewMianUIControlLogicAwake", "", "");
        QKDot.Instance.RecordDot("ShowMainUI");
        Singleton<BillingManager>.Instance.BatchPaymentVerify();

        OnEnable();
        Start();

        if (GfxLogicBrige.Instance.IsFirstUpdateSubResources)
        {
            //变身卡对特定渠道特殊处理
            CG_FetchQQGameMailReward_Ask askFetchMailReward = new CG_FetchQQGameMailReward_Ask();
            if (GameManager.Instance.IsDownLoadSecondZip) askFetchMailReward.flagId = (int)ERandGift.QQHall_20180828;
            else askFetchMailReward.flagId = (int)ERandGift.QQHall_20180829;
            NetworkSystem.Instance.SendMessage(askFetchMailReward);
            GfxLogicBrige.Instance.IsFirstUpdateSubResources = false;
        }     

        InitOfflineOnHook();        //离线挂机
        InitShouHu();               //守护信息
        InitFindAward();
        GameManager.gameManager.PlayerDataPool.AutoEquip.AddVipProbationItem();
        InitAnchor();
        CreateUpdateTimer(UpdateTimerType.FRAME);

        AddAndProcessCoroutine(OpenIapGiftPanel());

        Shark.CG_VipHaoli_Ask vipHaoliAsk = new Shark.CG_VipHaoli_Ask();
        vipHaoliAsk.Action = 0;
        NetworkSystem.Instance.SendMessage(vipHaoliAsk);
    }

    /// <summary>
    /// 初始化Attr
    /// </summary>
    private void InitAttr()
    {
        //锚点
        m_TopRoot = transform.Find("Top").gameObject;
        m_TopRightRoot = transform.Find("TopRight").gameObject;
        m_TopLeftRoot = transform.Find("TopLeft").gameObject;
        m_BottomRoot = transform.Find("Bottom").gameObject;
        m_BottomLeftRoot = transform.Find("BottomLeft").gameObject;
        m_BottomRightRoot = transform.Find("BottomRight").gameObject;
        m_CenterRoot = transform.Find("Center").gameObject;
        m_LeftRoot = transform.Find("Left").gameObject;

        m_TopRootAnchor = m_TopRoot.GetComponent<UIAnchor>();
        m_TopRightRootAnchor = m_TopRightRoot.GetComponent<UIAnchor>();
        m_TopLeftRootAnchor = m_TopLeftRoot.GetComponent<UIAnchor>();
        m_BottomRootAnchor = m_BottomRoot.GetComponent<UIAnchor>();
        m_BottomLeftRootAnchor = m_BottomLeftRoot.GetComponent<UIAnchor>();
        m_BottomRightRootAnchor = m_BottomRightRoot.GetComponent<UIAnchor>();
        m_CenterRootAnchor = m_CenterRoot.GetComponent<UIAnchor>();
        m_LeftRootAnchor = m_LeftRoot.GetComponent<UIAnchor>();

        //外包容器
        m_TopLeft_PlayerInfoUI = GetAttrList().m_lstGameObj[0];
        m_Top_TargetPlayerUI = GetAttrList().m_lstGameObj[1];
        m_Top_ShoutMessageUI = GetAttrList().m_lstGameObj[2];
        m_Top_SystemShoutMessageUI = GetAttrList().m_lstGameObj[3];
        m_Top_TargetBossUI = GetAttrList().m_lstGameObj[4];
        m_Top_Target_Ladder = GetAttrList().m_lstGameObj[5];
        m_TopRight_MinMapUI = GetAttrList().m_lstGameObj[7];
        m_Left_ChatRoomUI = GetAttrList().m_lstGameObj[8];
        m_Left_MissionShortUI = GetAttrList().m_lstGameObj[9];
        m_Center_CollectItemUI = GetAttrList().m_lstGameObj[10];
        m_Center_CombatPowerUI = GetAttrList().m_lstGameObj[11];
        m_Center_EventQueueUI = GetAttrList().m_lstGameObj[12];
        m_Center_MessageTipUI = GetAttrList().m_lstGameObj[13];
        m_Center_PoseUI = GetAttrList().m_lstGameObj[14];
        m_Center_ProgressBarUI = GetAttrList().m_lstGameObj[15];
        m_Center_JuHuaZhuanZhuanZhuan = GetAttrList().m_lstGameObj[16];
        m_Center_NpcPaoPao = GetAttrList().m_lstGameObj[17];
        m_Center_MarryUI = GetAttrList().m_lstGameObj[18];
        m_Center_PassiveSkillUI = GetAttrList().m_lstGameObj[19];
        m_BottomLeft_JoyStickUI = GetAttrList().m_lstGameObj[20];
        m_BottomLeft_BottomLeftRoot = GetAttrList().m_lstGameObj[23];
        m_BottomLeft_PhoneInfoUI = GetAttrList().m_lstGameObj[24];
        m_Bottom_PropertyChangeUI = GetAttrList().m_lstGameObj[25];
        m_Bottom_ChatUI = GetAttrList().m_lstGameObj[26];
        m_Bottom_PlayerExpUI = GetAttrList().m_lstGameObj[27];
        m_Bottom_SystemNoticeUI = GetAttrList().m_lstGameObj[28];
        m_Bottom_ItemFlyUI = GetAttrList().m_lstGameObj[29];
        m_Bottom_AutoFindWayUI = GetAttrList().m_lstGameObj[30];
        m_Bottom_MissionDesc = GetAttrList().m_lstGameObj[31];
        m_bottom_AutoCombat = GetAttrList().m_lstGameObj[32];
        m_Bottom_PreActivityUI = GetAttrList().m_lstGameObj[33];
        m_BottomRight_FlyUI = GetAttrList().m_lstGameObj[34];
        m_BottomRight_SkillUI = GetAttrList().m_lstGameObj[35];
        m_BottomRight_Notice = GetAttrList().m_lstGameObj[36];

        //补间动画组件
        m_TopTweenPosition = GetAttrList().m_lstGameObj[37].GetComponent<TweenPosition>();
        m_TopRightTweenPosition = GetAttrList().m_lstGameObj[38].GetComponent<TweenPosition>();
        m_TopLeftTweenPosition = GetAttrList().m_lstGameObj[39].GetComponent<TweenPosition>();
        m_BottomTweenPosition = GetAttrList().m_lstGameObj[40].GetComponent<TweenPosition>();
        m_BottomLeftTweenPosition = GetAttrList().m_lstGameObj[41].GetComponent<TweenPosition>();
        m_BottomRightTweenPosition = GetAttrList().m_lstGameObj[42].GetComponent<TweenPosition>();
        m_LeftTweenPostion = GetAttrList().m_lstGameObj[43].GetComponent<TweenPosition>();

        m_Left_FreeVipTipUI = GetAttrList().m_lstGameObj[44];
        m_BottomRightMenuPanel = GetAttrList().m_lstGameObj[46];

        m_Center_KuaFuActivity = GetAttrList().m_lstGameObj[48];

        m_Left_FindExpBall = GetAttrList().m_lstGameObj[49];
        m_Left_XianShiMiaoSha2UI = GetAttrList().m_lstGameObj[52];
        m_Top_Target_OfflineCompetion = GetAttrList().m_lstGameObj[53];
        m_Top_Target_ChiJi = GetAttrList().m_lstGameObj[54];
               
        //UI 初始化
        m_TopTweenPosition.onFinished.Clear();
        m_TopTweenPosition.AddOnFinished(OnTweenEnd);
    }

    void Start()
    {
        int copySceneId = GameManager.gameManager.PlayerDataPool.CopySceneId;
        if (GameManager.gameManager.PlayerDataPool.CopySceneId > 0)
        {
            CEventManager.Instance.FireEvent(EEventType.Event_OpenCSRankUI, copySceneId);
        }

        // 为解决在将第二个.zip资源弹框的时候遮挡的问题
        m_Panel = gameObject.GetComponent<UIPanel>();
        //DaDian数据统计,汇报玩家数据
        if (!DaDianTempData.DaDian_PlayerInfo)
        {
            DaDianTempData.DaDian_PlayerInfo = true;
            JsonData dotData = ChanConnector.GetJsonData();
            dotData["event_type"] = "EventGameUserInfo";
            dotData["RoleID"] = Singleton<ObjManager>.Instance.MainPlayer.GUID.ToString();
            dotData["Level"] = "" + GameManager.gameManager.PlayerDataPool.AttrData.Level;
            dotData["CP"] = "" + GameManager.gameManager.PlayerDataPool.AttrData.CombatValue;
            dotData["VIPLevel"] = "" + GameManager.gameManager.PlayerDataPool.VipLvl;
            dotData["CashPoint"] = "" + GameManager.gameManager.PlayerDataPool.Money.GetMoney_YuanBao();
            dotData["GamePoint"] = "" + GameManager.gameManager.PlayerDataPool.Money.GetMoney_BindYuanBao();
            SdkEvent.Dot(dotData);
        }

        if (!GameManager.gameManager.PlayerDataPool.CheckPhoneBind)
        {
            GameManager.gameManager.PlayerDataPool.CheckPhoneBind = true;
            ChanConnector.getBindCheck();
        } 
    }

    public override void Update()
    {
        if (m_fCacheAlpha != m_Panel.alpha)
        {
            m_fCacheAlpha = m_Panel.alpha;
            SetGlobalEffect(m_fCacheAlpha);
        }

        DelayResetAnchor();
        //分辨率发生改变的时候重置UI位置
        if (bFirst_Anchor && Utils.CheckScreenChange(ref m_CurScreenHeight, ref m_CurScreenWidth))
        {
            if (!m_bIsClose)
            {
                ResetAnchor(true);
            }
            Singleton<StoryManager>.Instance.DelayResetAnchor();
        }
    }

    private void DelayResetAnchor()
    {
#if UNITY_IPHONE && !(UNITY_EDITOR_WIN)
        if (Screen.orientation != lastOrientation)
#else
        if (Screen.orientation != lastOrientation && m_fCacheAlpha != 0.0f)
#endif
        {
            lastOrientation = Screen.orientation;
            m_TopRootAnchor.enabled = true;
            m_TopRightRootAnchor.enabled = true;
            m_TopLeftRootAnchor.enabled = true;
            m_BottomRootAnchor.enabled = true;
            m_BottomLeftRootAnchor.enabled = true;
            m_BottomRightRootAnchor.enabled = true;
            m_LeftRootAnchor.enabled = true;
            AddAndProcessCoroutine(DelaySetAnchorPositions());
        }
    }

    private void ResetAnchor(bool reset = false)
    {
#if UNITY_IPHONE
        if (Screen.orientation != lastOrientation)
#else
        if (!(Screen.orientation == lastOrientation) | reset)
#endif
        {
            lastOrientation = Screen.orientation;
            m_TopRootAnchor.ExcuteUpdate();
            m_TopRightRootAnchor.ExcuteUpdate();
            m_TopLeftRootAnchor.ExcuteUpdate();
            m_BottomRootAnchor.ExcuteUpdate();
            m_BottomLeftRootAnchor.ExcuteUpdate();
            m_BottomRightRootAnchor.ExcuteUpdate();
            m_LeftRootAnchor.ExcuteUpdate();
            SetAnchorPosition();
        }
    }

    System.Collections.IEnumerator DelaySetAnchorPositions()
    {
        yield return new WaitForSeconds(0.5f);
        SetAnchorPosition();
    }

    /// <summary>
    /// 打开每日首充推荐（2015-12月：重构）
    /// </summary>
    System.Collections.IEnumerator OpenIapGiftPanel()
    {
        yield return new WaitForSeconds(0.5f);

        if (!GameManager.gameManager.IsFisrtEnterGame)
        {
            yield break;    // 智能返回机制触发弹出相关界面
        }

        OpenXianShiMiaoShaActivity();

        GameManager.gameManager.IsFisrtEnterGame = false;

        FB_ClientConfig clientTableData = FB_ClientConfigProvider.Instance.GetDataById(1120);
        if (clientTableData != null && clientTableData.Param != 1)
        {
            yield break;
        }

            if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, 1001))     // 钻石活动开放
            {
                yield break;
            }

            DateTime openTime = GameManager.gameManager.ServerCfg.IapGiftStartTime;
            DateTime endTime = GameManager.gameManager.ServerCfg.IapGiftEndTime;
            DateTime curTime = new DateTime(ServerTimeHelper.CurServerTime * TimeSpan.TicksPerMillisecond);

            if (curTime < openTime || curTime >= endTime)
            {
                yield break;
            }

            FB_IapGift iapGiftTableData = FB_IapGiftProvider.Instance.GetDataById(GameManager.gameManager.ServerCfg.IapGiftId);
            if (iapGiftTableData == null)
            {
                yield break;
            }

            int iapGiftIndex = iapGiftTableData.RmbIdListLength;
            for (int i = 0; i < iapGiftIndex; i++)
            {
                int rewardId = iapGiftTableData.GetRmbIdList(i);
                if (rewardId < 0)
                {
                    continue;
                }
                if (CanBuyIapGiftItem(rewardId))
                {
                    UIManager.ShowUI((int)EUIID.MainUIBangZuan,null);
                    break;
                }
            }
    }

    /// <summary>
    /// 打开限时秒杀限时特惠，
    /// 满足条件：当然selfPhone有钱能够购买，服务器说可以推送，本地一天只有一次
    /// </summary>
    void OpenXianShiMiaoShaActivity()
    {
        if (!GameManager.gameManager.IsFisrtEnterGame)
        {
            return;
        }
        GameManager.gameManager.PlayerDataPool.XianShiMiaoShaData.ShowXianShiMiaoShaUI();
    }

    /// <summary>
    /// 是否可以购买某礼包道具
    /// </summary>
    /// <param name="rewardId">FB_IapGiftReward.TypeId</param>
    /// <returns></returns>
    bool CanBuyIapGiftItem(int rewardId)
    {
        FB_IapGiftReward iapGiftRewardTableData = FB_IapGiftRewardProvider.Instance.GetDataById(rewardId);
        if (iapGiftRewardTableData == null)
        {
            return false;
        }

        FB_RMB rmbTableData = FB_RMBProvider.Instance.GetDataById(iapGiftRewardTableData.RmbId);
        if (rmbTableData == null || rmbTableData.MDId < 0)
        {
            return false;
        }

        int missionFlag = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)rmbTableData.MDId);

        int currRefreshDate = -1;
        bool isCanBuy = true;

        switch (iapGiftRewardTableData.RefreshType)
        {
            case (int)RMBDATA_REFSH_TYPE.FD_DAY:
                currRefreshDate = TimeCheckHelp.CheckRefreshTime(missionFlag / 1000, ERefreshType.T_Day_Time);

                if ((missionFlag / 100) == currRefreshDate)
                {
                    if ((missionFlag % 100) >= iapGiftRewardTableData.LimitValue)
                    {
                        isCanBuy = false;
                    }
                }
                break;
            case (int)RMBDATA_REFSH_TYPE.FD_WEEK:
                currRefreshDate = TimeCheckHelp.CheckRefreshTime(missionFlag / 1000, ERefreshType.T_Week_Time);

                if ((missionFlag / 100) == currRefreshDate)
                {
                    if ((missionFlag % 100) >= iapGiftRewardTableData.LimitValue)
                    {
                        isCanBuy = false;
                    }
                }
                break;
            case (int)RMBDATA_REFSH_TYPE.FD_MONTH:
                currRefreshDate = TimeCheckHelp.CheckRefreshTime(missionFlag / 1000, ERefreshType.T_Month_Time);

                if ((missionFlag / 100) == currRefreshDate)
                {
                    if ((missionFlag % 100) >= iapGiftRewardTableData.LimitValue)
                    {
                        isCanBuy = false;
                    }
                }
                break;
            case (int)RMBDATA_REFSH_TYPE.FD_FOREVER:
                if (missionFlag >= iapGiftRewardTableData.LimitValue)
                {
                    isCanBuy = false;
                }
                break;
        }

        return isCanBuy;
    }

    #region 监听事件

    /// <summary>
    /// 游戏开始执行的
    /// </summary>
    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateMainUIRideBtnState, UpdateMainUIRideBtnState);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateMainUIFlyBtnState, UpdateMainUIFlyBtnState);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateShouHuInfo, RefreshShouHu);   
        CEventManager.Instance.RegisterEvent<Action>(EEventType.Event_MainUIMaskFaceOut, MainUIMaskFaceOut);
        CEventManager.Instance.RegisterEvent(EEventType.Event_MainUIMaskFaceIn, MainUIMaskFaceIn);
        CEventManager.Instance.RegisterEvent(EEventType.Event_ShowSkillRoot, ShowSkillRoot);
        CEventManager.Instance.RegisterEvent(EEventType.Event_CloseSkillRoot, CloseSkillRoot);
        CEventManager.Instance.RegisterEvent(EEventType.Event_ShowFlyRoot, ShowFlyRoot);
        CEventManager.Instance.RegisterEvent(EEventType.Event_CloseFlyRoot, CloseFlyRoot);
        CEventManager.Instance.RegisterEvent(EEventType.Event_ShowFlyTakeOff, ShowFlyTakeOff);
        CEventManager.Instance.RegisterEvent(EEventType.Event_CloseFlyTakeOff, CloseFlyTakeOff);
        CEventManager.Instance.RegisterEvent(EEventType.Event_ShowAutoFindWay, ShowAutoFindWay);
        CEventManager.Instance.RegisterEvent(EEventType.Event_CloseAutoFindWay, CloseAutoFindWay);
        CEventManager.Instance.RegisterEvent(EEventType.Event_ShowTargetInfoBoard_Player, ShowTargetInfoBoard_Player);
        CEventManager.Instance.RegisterEvent(EEventType.Event_CloseTargetInfoBoard_Player, CloseTargetInfoBoard_Player);
        CEventManager.Instance.RegisterEvent(EEventType.Event_ShowTargetBossBoard, ShowTargetBossBoard);
        CEventManager.Instance.RegisterEvent(EEventType.Event_CloseTargetBossBoard, CloseTargetBossBoard);
        CEventManager.Instance.RegisterEvent(EEventType.Event_ShowAutoEquipUI, ShowAutoEquip);
        CEventManager.Instance.RegisterEvent(EEventType.Event_CloseAutoEquipUI, CloseAutoEquip);
        CEventManager.Instance.RegisterEvent(EEventType.Event_ShowBossAttentionUI, ShowBossAttention);
        CEventManager.Instance.RegisterEvent(EEventType.Event_CloseBossAttentionUI, CloseBossAttention);
        CEventManager.Instance.RegisterEvent(EEventType.Event_MoveSpecialForMainUI, MoveSpecialForMainUI);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_MoveSpecialForMainUICanSetTime,MoveSpecialForMainUI);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_MoveSpecialForMainUICanSetTime_DestinyCopyScene, MoveSpecialForMainUI_CopyScene);
        CEventManager.Instance.RegisterEvent(EEventType.Event_ResetSpecialForMainUI, ResetSpecialForMainUI);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_ResetSpecialForMainUICanSetTime, ResetSpecialForMainUI);

        //天梯的显示和隐藏
        CEventManager.Instance.RegisterEvent(EEventType.Event_ShowLadderMainUI, ShowLadderMainUI);
        CEventManager.Instance.RegisterEvent(EEventType.Event_CloseLadderMainUI, CloseLadderMainUI);

        CEventManager.Instance.RegisterEvent(EEventType.Event_OpenMarrySceneUI, UpdateMarryUI);

        CEventManager.Instance.RegisterEvent<bool>(EEventType.Event_SetProgressBarShowByDestinyCopyScene, DisposeProgressBarIsShow);

        //副本采集结束
        CEventManager.Instance.RegisterEvent(EEventType.Event_MoveSpecialForMainUIEnd_DestinyCopyScene, OnDestinyCopySceneCollectEnd);

        CEventManager.Instance.RegisterEvent(EEventType.Event_ShowKuaFuActivityMainUI, ShowKuaFuActivityMainUI);
        CEventManager.Instance.RegisterEvent(EEventType.Event_CloseKuaFuActivityMainUI, CloseKuaFuActivityMainUI);

        CEventManager.Instance.RegisterEvent(EEventType.Event_CloseNpcPaoPaoUi, CloseNpcPaoPao);

        CEventManager.Instance.RegisterEvent(EEventType.Event_ShowOfflineCompetitionMainUI, ShowOfflineCompetionMainUI);
        CEventManager.Instance.RegisterEvent(EEventType.Event_CloseOfflineCompetitionMainUI, CloseOfflineCompetionMainUI);
        CEventManager.Instance.RegisterEvent(EEventType.Event_ShowChiJiMainUI, ShowChiJiMainUI);
        CEventManager.Instance.RegisterEvent(EEventType.Event_CloseChiJiMainUI, CloseChiJiMainUI);

        ShowVipExpires();

        GfxLogicBrige.GfxEventManager.RegisterEvent<string>(GfxEventType.Gfx_OnVerifyCodeCheck, OnVerifyCodeCheck);
        GfxLogicBrige.GfxEventManager.RegisterEvent<string>(GfxEventType.Gfx_OnBindPhoneAccount, OnBindPhoneAccount);
        GfxLogicBrige.GfxEventManager.RegisterEvent<string>(GfxEventType.Gfx_OnPhoneBindCheck, OnPhoneBindCheck);
        GfxLogicBrige.GfxEventManager.RegisterEvent<string>(GfxEventType.Gfx_OnGetPhoneAreaCode, OnGetPhoneAreaCode);
        GfxLogicBrige.GfxEventManager.RegisterEvent(GfxEventType.Gfx_BackToLoginUI, OnBackLoginUI);

        CG_JuBaoPen_Ask askJuBaoPen = new CG_JuBaoPen_Ask();
        askJuBaoPen.Action = 0;
        NetworkSystem.Instance.SendMessage(askJuBaoPen);

        CG_BlackCard_Ask askBlackCard = new CG_BlackCard_Ask();
        askBlackCard.Action = 0;
        NetworkSystem.Instance.SendMessage(askBlackCard);
    }

    System.Collections.IEnumerator BackToLogin()
    {
        yield return new UnityEngine.WaitForSeconds(0.3f);

        GameManager.Instance.BackToLogin();
    }

    void OnBackLoginUI()
    {
        UIManager.ClearAllCacheUI();

        StartCoroutineManager.inst.StartCoroutine(BackToLogin());
    }

    void OnGetPhoneAreaCode(string json)
    {
        if (EnvUtils.IsDEVELOPMENT_BUILD())
        {
            LogModule.DebugLog("###OnGetPhoneAreaCode " + json);
        }

        JsonData jd = JsonMapper.ToObject(json);
        System.Collections.IDictionary jdKey = jd;

        int code = 0;
        string msg = string.Empty;
        string data = string.Empty;

        if (jdKey.Contains("code"))
            code = int.Parse((string)jd["code"]);
        if (jdKey.Contains("msg"))
            msg = (string)jd["msg"];
        if (jdKey.Contains("data"))
            data = (string)jd["data"];

        string strMsg = string.Empty;
        if (code == -2)
        {
            strMsg = StrDictionary.GetClientDictionaryString(60000029);
        }
        else
        {
            strMsg = msg;
        }

        if (code == 1 && !string.IsNullOrEmpty(data))
        {
            if (EnvUtils.IsDEVELOPMENT_BUILD())
            {
                LogModule.DebugLog("###OnGetPhoneAreaCode data: " + data);
            }

            AreaCodeInfo acInfo = JsonMapper.ToObject<AreaCodeInfo>(data);

            GameManager.gameManager.PlayerDataPool.AreaCodeList = acInfo;
        }
        else
        {
            string btnString = StrDictionary.GetClientDictionaryString(1667012);
            MessageBoxLogic.OpenOKBox(strMsg, null, MessageBoxLogic.CloseBox, NGUIText.Alignment.Center, btnString, -1, null);
        }
    }

    void OnPhoneBindCheck(string json)
    {
        if (EnvUtils.IsDEVELOPMENT_BUILD())
        {
            LogModule.DebugLog("###OnBindPhoneAccount " + json);
        }

        JsonData jd = JsonMapper.ToObject(json);
        System.Collections.IDictionary jdKey = jd;

        int code = 0;
        string msg = string.Empty;

        if (jdKey.Contains("code"))
            code = int.Parse((string)jd["code"]);
        if (jdKey.Contains("msg"))
            msg = (string)jd["msg"];

        if (code == 1)
        {
            GameManager.gameManager.PlayerDataPool.IsPhoneBinded = false;
        }
        else if(code == -2)
        {
            GameManager.gameManager.PlayerDataPool.IsPhoneBinded = true;
        }
    }
    #endregion
}
