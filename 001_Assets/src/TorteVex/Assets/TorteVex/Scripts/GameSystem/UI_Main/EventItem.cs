/*
 * Shows one event notification icon in a row of function events. InitItem binds an EventUnit and a
 * slot index, places the icon from the index, and picks its sprite and count badge by event type.
 * StartMove or OnMovieFinish then arms the per-frame work in Update, which expires activity tips
 * after 900 seconds and runs the marry countdown. ItemBtnOnClick dispatches on the same event type
 * to open windows, confirm boxes or auto-pathing, and several branches fire Event_FindEventUnit
 * with their type. While subscribed, the item reacts to team join, server switch and clear events
 * by refusing pending team invites. ClearUp unbinds the data and parks the item, hidden, at index
 * -1.
 */
using System;
using System.Text;
using UnityEngine;
using Games.LogicObj;
using Shark;

public class EventItem : ComponentBase
{
    private UILabel m_NameLabel;
    private UILabel m_CountLabel;
    public CommonEffect m_Effect;
    private UISprite m_ItemIcon;
    /// <summary>
    /// Spacing in local units between slots, used both horizontally and as the second row's
    /// downward shift.
    /// </summary>
    private float m_Offset = 76f;

    public GameObject m_ZhuanEffect;
    public GameObject m_TmpBagEffectPrefab;
    public GameObject m_TmpBagEffect;

    //调整层级专用
    private GameObject itemRoot01;
    /// <summary>
    /// Both roots are empty nodes created under the icon in Awake. itemRoot02 holds the hot-update
    /// effect, and ClearUp hides both for that type.
    /// </summary>
    private GameObject itemRoot02;

    //从天而降起始位置
    private Vector3 m_FromPos ;

    public EventUnit EventData
    {
        get { return m_EventData; }
    }

    private EventUnit m_EventData;

    /// <summary>
    /// Set by OnMovieFinish and cleared by ClearUp; Update does nothing while it is false.
    /// </summary>
    private bool m_IsTimeLimet = false;
    /// <summary>
    /// Seconds accumulated in Update for an activity tip; only ClearUp resets it.
    /// </summary>
    private float m_FixedTime;
    /// <summary>
    /// Last countdown second written to the name label; starting at -1 forces the first write.
    /// </summary>
    private int m_lastSecond = -1;

    private int m_Index;
    public int Index
    {
        get
        {
            return m_Index;
        }
    }
    /// <summary>
    /// Countdown deadline, current server time and their difference, kept as fields between frames.
    /// </summary>
    private DateTime vOldTime;
    private DateTime vNowTime;
    private TimeSpan vSpan;

    public override void Awake()
    {
        m_FromPos = new Vector3(60.0f, 0f, 0f);
        InitAttr();

        //初始化层级骨架
        if (itemRoot01 == null)
        {
            // Each layering root is created only once, so a repeated Awake keeps the existing
            // nodes.
            itemRoot01 = UIManager.CreateEmptyNode(m_ItemIcon.gameObject);
        }
        if (itemRoot02 == null)
        {
            itemRoot02 = UIManager.CreateEmptyNode(m_ItemIcon.gameObject);
        }


        // Subscribes to events straight from Awake, then asks the base component for a FRAME
        // update timer.
        OnEnable();
        CreateUpdateTimer(UpdateTimerType.FRAME);
    }
    private void InitAttr()
    {
        AttributeList AttrList = GetAttrList();
        m_ZhuanEffect = AttrList.m_lstGameObj[0];
        m_TmpBagEffectPrefab = AttrList.m_lstGameObj[1];
        m_NameLabel = transform.Find("Label").GetComponent<UILabel>();
        m_CountLabel = transform.Find("Count").GetComponent<UILabel>();
        m_Effect = this.CheckAndAddComp<CommonEffect>(transform.Find("CommonEffect").gameObject);
        m_ItemIcon = transform.Find("Sprite").GetComponent<UISprite>();
        // The click handler is attached only when the item has a UIButton; otherwise clicks do
        // nothing.
        UIButton vBtn = gameObject.GetComponent<UIButton>();

        if (null != vBtn)
        {
            vBtn.onClick.Add(new EventDelegate(ItemBtnOnClick));
        }
    }


    public override void OnEnable()
    {
        // JointTeam and SwitchServer both go to ClearUpInviteTeam, which ignores items not holding
        // a team invite.
        CEventManager.Instance.RegisterEvent(EEventType.Event_JointTeam, ClearUpInviteTeam);
        CEventManager.Instance.RegisterEvent(EEventType.Event_SwitchServer, ClearUpInviteTeam);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_ClearEvent, ClearEvent);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_JointTeam, ClearUpInviteTeam);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_SwitchServer, ClearUpInviteTeam);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_ClearEvent, ClearEvent);
    }

    public override void OnDestroy()
    {
        // Destruction unsubscribes through OnDisable, so the three handlers are removed from
        // CEventManager.
        OnDisable();
    }

    public override void Update()
    {
        if (m_IsTimeLimet)
        {
            // Activity tips time out: once the accumulated frame time exceeds 900 seconds,
            // Event_FindEventUnit is fired with the activity-tips type.
            if (m_EventData.EventType == (int)EFunctionEventType.EFET_ActivityTips)
            {
                m_FixedTime += Time.deltaTime;
                if (m_FixedTime > 900.0f)
                {
                    CEventManager.Instance.FireEvent(EEventType.Event_FindEventUnit, m_EventData.EventType);
                }
            }
            else if (m_EventData != null && m_EventData.EventType == (int)EFunctionEventType.EFET_Marry_PK)
            {
                // Runs only while MemMarryType is not -1; the expiry branch below sets it to -1,
                // which stops this work on the next frame.
                if (GameManager.gameManager.PlayerDataPool.MemMarryType != -1)
                {
                    // Server times are in milliseconds, and multiplying by 10000 turns them into
                    // DateTime ticks. GeDateTimeAddMintes builds the deadline from MemMarryTime
                    // and 10.
                    vOldTime = ServerTimeHelper.GeDateTimeAddMintes(GameManager.gameManager.PlayerDataPool.MemMarryTime * 10000L, 10);
                    vNowTime = new DateTime(ServerTimeHelper.CurServerTime * 10000L);

                    if (vOldTime <= vNowTime)
                    {
                        //过了计时发个时间过
                        CG_RequestMarry_Ret vRet = new CG_RequestMarry_Ret();
                        vRet.RetType = (int)EMarryCmdType.EMarryCmd_PermissionWait;
                        NetworkSystem.Instance.SendMessage(vRet);
                        GameManager.gameManager.PlayerDataPool.MemMarryType = -1;
                        GameManager.gameManager.PlayerDataPool.MemMarryTime = 0;
                        GameManager.gameManager.PlayerDataPool.MemMarryName = "";
                        CEventManager.Instance.FireEvent(EEventType.Event_FindEventUnit, (int)EFunctionEventType.EFET_Marry_PK);
                    }
                    else
                    {
                        vSpan = vOldTime - vNowTime;
                        m_NameLabel.gameObject.SetActive(true);
                        // The text is rebuilt only when the second changes, not every frame.
                        // Example: 4 minutes 7 seconds left shows 00:04:07, because the leading
                        // part is always written as 00.
                        if (m_lastSecond != vSpan.Seconds)
                        {
                            StringBuilder vSb = MyStrBuilder.Get();
                            vSb.Append("00:");
                            vSb.Append(vSpan.Minutes.ToString("00"));
                            vSb.Append(":");
                            vSb.Append(vSpan.Seconds.ToString("00"));
                            string SundTime = vSb.ToString();
                            MyStrBuilder.Recycle(vSb);
                            m_NameLabel.text = SundTime;
                            m_lastSecond = vSpan.Seconds;
                        }
                    }
                }
            }
        }
    }

    public void InitItem(EventUnit vData, int nIndex)
    {
        // A null unit leaves the item exactly as it was.
        if (vData == null)
            return;
        // The name label starts hidden for every type; only the marry countdown in Update shows it
        // again.
        UIChecker.SetActive(m_NameLabel.gameObject, false);
        m_EventData = vData;
        m_Index = nIndex;
        // Position is set first, so a negative index hides the item before its contents are filled
        // in.
        UpdatePosition();
        if (m_Effect != null)
        {
            m_Effect.EffectInactive();
        }
        // Types without a case here, such as EFET_Email, keep whatever sprite and badge the item
        // showed before.
        switch (m_EventData.EventType)
        {
            case (int)EFunctionEventType.EFET_CombatTraining:
                {
                    m_CountLabel.text = "";
                    m_ItemIcon.spriteName = "Icon_12";
                    m_ItemIcon.height = 72;
                    UIChecker.SetActive(m_CountLabel.gameObject, false);
                    break;
                }
            case (int)EFunctionEventType.EFET_Wanted:
                {
                    m_CountLabel.text = "";
                    m_ItemIcon.spriteName = "Icon_11";
                    UIChecker.SetActive(m_CountLabel.gameObject, false);
                    // The bag effect is created under the effect node once and kept across
                    // rebinds.
                    if (m_TmpBagEffect == null)
                    {
                        m_TmpBagEffect = NGUITools.AddChild(m_Effect.gameObject, m_TmpBagEffectPrefab);
                    }
                    break;
                }
            case (int)EFunctionEventType.EFET_WorldBoss:
                {
                    m_CountLabel.text = "";
                    m_ItemIcon.spriteName = "Icon_19";
                    UIChecker.SetActive(m_CountLabel.gameObject, false);
                    break;
                }
            case (int)EFunctionEventType.EFET_InviteTeam:
                {
                    // The badge shows how many team invites are queued; a null or empty list hides
                    // it.
                    if (vData.TeamDataList != null
                        && vData.TeamDataList.Count > 0)
                    {
                        UIChecker.SetActive(m_CountLabel.gameObject, true);
                        m_CountLabel.text = vData.TeamDataList.Count.ToString();
                    }
                    else
                    {
                        UIChecker.SetActive(m_CountLabel.gameObject, false);
                    }
                    m_ItemIcon.spriteName = "Icon_09";
                    break;
                }
            case (int)EFunctionEventType.EFET_InviteGuild:
                {
                    // Same badge rule as team invites, counting guild invites.
                    if (vData.GuildDataList != null
                       && vData.GuildDataList.Count > 0)
                    {
                        UIChecker.SetActive(m_CountLabel.gameObject, true);
                        m_CountLabel.text = vData.GuildDataList.Count.ToString();
                    }
                    else
                    {
                        UIChecker.SetActive(m_CountLabel.gameObject, false);
                    }
                    m_ItemIcon.spriteName = "Icon_10";
                    break;
                }
            case (int)EFunctionEventType.EFET_ActivityTips:
                {
                    FB_ActivityBase vActivityBase = FB_ActivityBaseProvider.Instance.GetDataById(vData.AcitivityID);
                    if (vActivityBase != null)
                    {
                        m_NameLabel.text = vActivityBase.Name;
                    }
                    m_ItemIcon.spriteName = "Icon_18";
                    //这里获得活动的数据并赋值名字
                    UIChecker.SetActive(m_CountLabel.gameObject, false);
                    break;
                }
            case (int)EFunctionEventType.EFET_HomeWorldBoos:
                {
                    m_ItemIcon.spriteName = "Icon_18";
                    UIChecker.SetActive(m_CountLabel.gameObject, false);
                    break;
                }
            case (int)EFunctionEventType.EFET_Marry_LYFU:
                {
                    m_CountLabel.text = "";
                    m_ItemIcon.spriteName = "MailAlert";
                    UIChecker.SetActive(m_CountLabel.gameObject, false);
                    break;
                }
            case (int)EFunctionEventType.EFET_Marry_PK:
                {
                    m_CountLabel.text = "";
                    m_ItemIcon.spriteName = "QiuHun";
                    UIChecker.SetActive(m_CountLabel.gameObject, false);
                    break;
                }
            case (int)EFunctionEventType.EFET_HotUpdate:
                {
                    m_CountLabel.text = "";
                    m_ItemIcon.spriteName = "update_icon";
                    m_ItemIcon.width = 64;
                    m_ItemIcon.height = 56;
                    UIChecker.SetActive(m_CountLabel.gameObject, false);
                    if (m_ZhuanEffect != null)
                    {
                        // The rotating effect is added only while itemRoot02 is still empty, so
                        // rebinding does not stack copies.
                        if (itemRoot02.transform.childCount == 0)
                        {
                            NGUITools.AddChild(itemRoot02, m_ZhuanEffect);
                        }
                        itemRoot02.SetActive(true);
                    }
                    break;
                }
            case (int)EFunctionEventType.EFET_Marry_Gift:
            case (int)EFunctionEventType.EFET_Marry_Activity:
            case (int)EFunctionEventType.EFET_Marry_Total:
                {
                    m_ItemIcon.spriteName = "QiuHun";
                    UIChecker.SetActive(m_CountLabel.gameObject, false);
                    break;
                }
        }
    }

    //更新锚点
    private void UpdatePosition()
    {
        // Any negative index hides the item. Index -1 parks it at x 80, and 0 to 4 fill the first
        // row leftwards (index 3 gives x -228). Index 5 and above go to a second row 76 lower, so
        // index 7 gives (-152, -76).
        UIChecker.SetActive(gameObject, m_Index >= 0);
        if (m_Index == -1)
        {
            transform.localPosition = new Vector3(80f, 0f, 0f);
        }
        else if (m_Index < 5)
        {
            float xPos = m_Index * m_Offset;
            transform.localPosition = new Vector3(-xPos, 0f, 0f);
        }
        else
        {
            float xPos = (m_Index - 5) * m_Offset;
            transform.localPosition = new Vector3(-xPos, -m_Offset, 0f);
        }
    }

    //更新锚点索引
    public void UpdateIndex(int nIndex)
    {
        // Lets the owner reorder items without rebinding their data.
        m_Index = nIndex;
        UpdatePosition();
    }


    /// <summary>
    /// 开始移动
    /// </summary>
    public void StartMove()
    {
        // Nothing is animated; the move finishes at once, which starts the timing in Update.
        OnMovieFinish();
    }

    /// <summary>
    /// 移动结束
    /// </summary>
    public void OnMovieFinish()
    {
        if (m_EventData != null && m_EventData.EventType == (int)EFunctionEventType.EFET_ActivityTips)
        {
            // Only activity tips light the common effect here, but the Update timing is armed for
            // every type.
            m_Effect.EffectActive();
        }
        m_IsTimeLimet = true;
    }

    public void ItemBtnOnClick()
    {
        //播放音效
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1);

        // The click sound plays even when no unit is bound; an unbound click is logged and
        // otherwise ignored.
        if (m_EventData == null)
        {
            LogModule.ErrorLog("m_EventData Is Null");
            return;
        }
        switch (m_EventData.EventType)
        {
            case (int)EFunctionEventType.EFET_CombatTraining:
                {
                    //战力训练
                    UIManager.ShowUI(75);
                    UIManager.CloseAllTipUI();
                    UIManager.CloseMainUI();
                    break;
                }
            case (int)EFunctionEventType.EFET_Wanted:
                {
                    //打开悬赏地图
                    UIManager.ShowUI(81);
                    break;
                }
            case (int)EFunctionEventType.EFET_WorldBoss:
                {
                    //世界Boss界面
                    GameObject bUi = UIManager.GetUIByUIInfo(167);
                    // An already open world boss window is moved back to the origin instead of
                    // being opened a second time.
                    if (bUi == null)
                    {
                        UIManager.ShowUI(167);
                    }
                    else
                    {
                        bUi.transform.localPosition = Vector3.zero;
                    }
                    break;
                }
            case (int)EFunctionEventType.EFET_InviteTeam:
                {
                    //组队界面
                    GameManager.gameManager.FuncEventManager.CacheEventUnitData = m_EventData;
                    UIManager.ShowUI(166);
                    break;
                }
            case (int)EFunctionEventType.EFET_InviteGuild:
                {
                    //工会界面
                    GameManager.gameManager.FuncEventManager.CacheEventUnitData = m_EventData;
                    UIManager.ShowUI(166);
                    break;
                }
            case (int)EFunctionEventType.EFET_Email:
                {
                    GameManager.gameManager.FuncEventManager.CacheEventUnitData = m_EventData;
                    UIManager.ShowUI(166);
                    break;
                }
            case (int)EFunctionEventType.EFET_ActivityTips:
                {
                    //获得活动的数据 进行显示
                    FB_ActivityBase vActivityBase = FB_ActivityBaseProvider.Instance.GetDataById(m_EventData.AcitivityID);
                    //保存活动ID
                    GameManager.gameManager.FuncEventManager.CacheActivityID = m_EventData.AcitivityID;
                    // The ID is cached because OKBtnOnClcik runs later from the message box and
                    // reads it from there.
                    if (vActivityBase != null)
                    {
                        StringBuilder vSb = MyStrBuilder.Get();
                        // An NGUI colour tag applied to the activity name and the dictionary text
                        // after it.
                        vSb.Append("[2F1603]");
                        vSb.Append(vActivityBase.Name);
                        vSb.Append(StrDictionary.GetClientDictionaryString(1662229));
                        string TStr = vSb.ToString();
                        MyStrBuilder.Recycle(vSb);
                        MessageBoxLogic.OpenOKCancelBox(TStr, StrDictionary.GetClientDictionaryString(1662230), OKBtnOnClcik);
                    }
                    // The find event is fired at click time, whether or not the player later
                    // presses OK; the other confirm-box branches do the same.
                    CEventManager.Instance.FireEvent(EEventType.Event_FindEventUnit, (int)EFunctionEventType.EFET_ActivityTips);
                    break;
                }
            case (int)EFunctionEventType.EFET_HomeWorldBoos:
                {
                    //问是否去商店
                    MessageBoxLogic.OpenOKCancelBox(StrDictionary.GetClientDictionaryString(1662231), "", GoShopUI);
                    CEventManager.Instance.FireEvent(EEventType.Event_FindEventUnit, (int)EFunctionEventType.EFET_HomeWorldBoos);
                    break;
                }
            case (int)EFunctionEventType.EFET_Marry_PK:
                {
                    UIManager.ShowUI(390);
                    break;
                }
            case (int)EFunctionEventType.EFET_HotUpdate:
                {
                    string openStr = StrDictionary.GetClientDictionaryString(2000001);
                    // Editor builds use a different dictionary string for the same confirm box.
                    if (EnvUtils.IsUnity_Editor())
                        openStr = StrDictionary.GetClientDictionaryString(2000002);
                    MessageBoxLogic.OpenOKCancelBox(openStr, StrDictionary.GetClientDictionaryString(1662232),
                        ConfirmUpdate, null, NGUIText.Alignment.Center,-1,-1,StrDictionary.GetClientDictionaryString(1662233));
                    break;
                }
            case (int)EFunctionEventType.EFET_Marry_LYFU:
                {
                    // Inside ShenYu scenes or another world only a tip is shown; otherwise window
                    // 158 opens and its callback selects the EMarryType tab.
                    if (Utils.IsInShenYu(GameManager.gameManager.PlayerDataPool.CurSceneClassId))
                    {
                        MessageTipManager.ShowTips(99244);
                    }
                    else if (Utils.IsInOtherWorld(false))
                    {
                        MessageTipManager.ShowTips(99115);
                    }
                    else
                    {
                        UIManager.ShowUI(158, delegate
                        {
                            CEventManager.Instance.FireEvent(EEventType.Event_OnDiamondTabSelect, (int)EMarryGiftType.EMarryType);
                        });
                    }
                    break;
                }
            case (int)EFunctionEventType.EFET_Marry_Gift:
                {
                    // Gift and Total share OpenMarryGiftBoxUI as the OK action; Activity uses
                    // AgreeMarryFubenCount.
                    MessageBoxLogic.OpenOKCancelBox(2030435, -1, OpenMarryGiftBoxUI);
                    CEventManager.Instance.FireEvent(EEventType.Event_FindEventUnit, (int)EFunctionEventType.EFET_Marry_Gift);
                    break;
                }
            case (int)EFunctionEventType.EFET_Marry_Activity:
                {
                    MessageBoxLogic.OpenOKCancelBox(2030433, -1, AgreeMarryFubenCount);
                    CEventManager.Instance.FireEvent(EEventType.Event_FindEventUnit, (int)EFunctionEventType.EFET_Marry_Activity);
                    break;
                }
            case (int)EFunctionEventType.EFET_Marry_Total:
                {
                    MessageBoxLogic.OpenOKCancelBox(2030490, -1, OpenMarryGiftBoxUI);
                    CEventManager.Instance.FireEvent(EEventType.Event_FindEventUnit, (int)EFunctionEventType.EFET_Marry_Total);
                    break;
                }
        }
    }

    //确认去商店
    private void GoShopUI()
    {
        ShopHelper.OpenShopBuyItemById(102400000, null);
    }

    //打开婚宴送礼界面
    private void OpenMarryGiftBoxUI()
    {
        // Blocked while in another world; otherwise window 519 opens and its callback fires
        // Event_OnDiamondTabSelect with the EQQType tab.
        if (Utils.IsInOtherWorld(true))
            return;
        UIManager.ShowUI(519, delegate
        {
            CEventManager.Instance.FireEvent(EEventType.Event_OnDiamondTabSelect, (int)EMarryGiftType.EQQType);
        });
    }

    //进入婚宴副本
    private void AgreeMarryFubenCount()
    {
        // Same window as OpenMarryGiftBoxUI, but the callback selects the EMarryGiftType tab.
        if (Utils.IsInOtherWorld(true))
            return;
        UIManager.ShowUI(519, delegate
        {
            CEventManager.Instance.FireEvent(EEventType.Event_OnDiamondTabSelect, (int)EMarryGiftType.EMarryGiftType);
        });
    }

    private void ConfirmUpdate()
    {
        //到对应平台store更新
        if (EnvUtils.IsUNITY_ANDROID())
        {
            PushNotificationConnector.restartApp();

        }
        else if (EnvUtils.IsUNITY_IOS())
        {
            Application.Quit();
        }
    }

    private void OKBtnOnClcik()
    {
        // Reads the ID cached by the click. If the activity row is missing nothing happens, and
        // the cache keeps its value.
        FB_ActivityBase vActivityBase = FB_ActivityBaseProvider.Instance.GetDataById(GameManager.gameManager.FuncEventManager.CacheActivityID);
        if (vActivityBase != null)
        {
            AutoSearchPoint paramPoint = new AutoSearchPoint(vActivityBase.TargetNpcSceneID, vActivityBase.TargetNpcPosX
                , vActivityBase.TargetNpcPosZ, -1);
            // 活动所在场景不做判断，直接找
            paramPoint.ChangeSenceType = (int)EChangeSenceType.ECST_FreeChange;
            // The path target is the activity NPC's scene and X/Z position, and the NPC data ID
            // goes to OnSelectNPC. Afterwards the tip is removed, the effect is turned off and the
            // cache is reset to -1.
            GameManager.gameManager.AutoSearch.BuildPath(paramPoint, true, true, 2f, OnSelectNPC, vActivityBase.TargetNpcDataID);
            CEventManager.Instance.FireEvent(EEventType.Event_FindEventUnit, (int)EFunctionEventType.EFET_ActivityTips);
            m_Effect.EffectInactive();
            GameManager.gameManager.FuncEventManager.CacheActivityID = -1;
        }
    }

    private void OnSelectNPC(object[] vParams)
    {
        // vParams[0] must be an int role base ID; if no such character is in the scene, nothing is
        // selected.
        int vNPCID = (int)vParams[0];
        Obj_Character vNPCObj = ObjManager.Instance.FindObjCharacterInSceneByRoleBaseId(vNPCID);
        if (vNPCObj != null)
        {
            ObjManager.Instance.MainPlayer.OnSelectTarget(vNPCObj);
        }
    }

    //清理
    public void ClearUp()
    {
        // Expects a bound unit, since m_EventData is read before it is cleared.
        if (m_EventData.EventType == (int)EFunctionEventType.EFET_HotUpdate)
        {
            UIChecker.SetActive(itemRoot01, false);
            UIChecker.SetActive(itemRoot02, false);
        }
        m_EventData = null;
        m_Effect.EffectInactive();
        m_IsTimeLimet = false;
        m_FixedTime = 0;
        // Index -1 hides the item and parks it at x 80 through UpdatePosition.
        UpdateIndex(-1);
    }

    private void ClearEvent(int eventType)
    {
        // Only team invites are handled: pending invites are refused, the team chat channel is
        // emptied, and Event_CleanChat is fired afterwards.
        if (eventType == (int)EFunctionEventType.EFET_InviteTeam)
        {
            ClearUpInviteTeam();
            GameManager.gameManager.ChatManager.CleanChat(EChannalType.ECT_Team);
            CEventManager.Instance.FireEvent(EEventType.Event_CleanChat);
        }
    }

    private void ClearUpInviteTeam()
    {
        // Returns unless this item holds a team-invite unit with a list. Window 166 is closed
        // first, then each invite is refused, and finally the manager's team invite list is
        // emptied.
        if (m_EventData == null)
        {
            return;
        }
        if (m_EventData.EventType != (int)EFunctionEventType.EFET_InviteTeam)
        {
            return;
        }
        if (m_EventData.TeamDataList == null)
        {
            return;
        }
        UIManager.CloseUI(166);
        for (int i = 0;i < m_EventData.TeamDataList.Count;i++)
        {
            GameManager.gameManager.TeamManager.ReturnRefuseInvite(m_EventData.TeamDataList[i]);
        }
        GameManager.gameManager.FuncEventManager.CleanUpListTeamInvite();
    }

    private void ClearUpInviteGuild()
    {
        // Same checks as ClearUpInviteTeam, applied to guild invites. Each guild entry is refused
        // through the TeamManager, and no manager list is cleared.
        if (m_EventData == null)
        {
            return;
        }
        if (m_EventData.EventType != (int)EFunctionEventType.EFET_InviteGuild)
        {
            return;
        }
        if (m_EventData.GuildDataList == null)
        {
            return;
        }
        UIManager.CloseUI(166);
        for (int i = 0; i < m_EventData.GuildDataList.Count; i++)
        {
            GameManager.gameManager.TeamManager.ReturnRefuseInvite(m_EventData.GuildDataList[i]);
        }
    }
}
