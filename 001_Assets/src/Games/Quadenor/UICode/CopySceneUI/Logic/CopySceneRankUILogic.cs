/*
 * Drives the top-right HUD inside instanced scenes. It covers a row of buttons, the fight, record
 * and damage info panels, and an exit button with an optional auto-exit countdown. It also adds
 * per-mode extras for guild battle bases, guild defence flags, guild gas refining, guild dinner
 * and several instance types. Awake resolves every widget once through InitAttr by fixed hierarchy
 * paths and attribute-list indices; the ButtonList and InfoPanelList orders built there are the
 * index contract the rest of the class relies on. The public Init* entry points pick a layout,
 * most of them after hiding the previous one through SetAllBtnActiveFalse or CleanUp. Data arrives
 * through the game events registered in OnEnable, Update polls deadlines stored as Time.time
 * values with -1 meaning idle, and OnExitBtnClick uses m_bImmediateExit to choose between a
 * confirm box and sending the end request at once.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using CoroutineMachine;
using Games.GlobeDefine;
using Games.LogicObj;
using Games.ObjEffect;
using LitJson;
using Shark;
using UnityEngine;

public class CopySceneRankUILogic : ComponentBase
{
    private GameObject CopySceneRank;
    private GameObject GuildDinner;
    private UIGrid BtnList;
    private GameObject InfoPanel;
    private GameObject ExitBtn;
    private UILabel RedPoint;
    private UILabel BluePoint;
    private Transform FightList;
    private UIGrid RecordList;
    private Transform RecordListTr;
    private GameObject RecordItem;
    private UIGrid DamageList;
    private Transform DamageListTr;
    private GameObject RankUser;
    private GameObject GuildDefenceCoolDown;
    private GameObject m_shilizhanMapEnterBtn;
    private UILabel NextTime;
    private UILabel NextTimeDesc;
    private UILabel TimeLabel;
    private GameObject FlagEffectPrefab;
    private GrayUISprite BaseRed;
    private GrayUISprite BaseBlue;
    private GameObject GuildBattleTime;
    private UILabel GuildBattleTimeLabel;
    private UILabel GuildBattleLeftTime;
    private GameObject GuildDinnerInfoPanel;
    private GameObject GuildGasRefiningBtns;
    private GameObject GuildGasRefiningTip;
    private GameObject GuildGasRefiningRank;
    private GameObject GuildGasRefiningCountDown;
    private UILabel GuildDinnerLabel;
    private GameObject m_BtnPotion;
    private GameObject ExpEncourage;
    private GameObject ExpEncourageHint;
    private GameObject ExpPotion;
    private GameObject ExpPotionHint;
    private GameObject ExpShouHu;
    private GameObject ExpShouHuHint;
    private GameObject ExpHint;
    private GameObject SealEncourage;
    private GameObject SealPotion;
    private GameObject SealShouHU;
    private UILabel m_LabEncourage;
    private UILabel m_LabPotion;
    private UILabel m_LabPotion1;
    private UILabel m_LabShouhu;
    private UILabel m_TowerNum;
    private UILabel m_DingShenCost;
    private UILabel m_CopySceneScore;
    private UILabel m_DamagePanelTipsLabel;
    private GameObject m_exitBtn;
    private GameObject m_QingXuanGoToBossBtn;
    private GameObject m_QingXuanZhenYingBtn;
    private GameObject m_JuHunStartHint;
    private GameObject m_JuHunTowerHint;
    private GameObject m_JuHunStartBtn;
    private GameObject m_JuHunTowerBtn;
    private GameObject m_JuHunBossBtn;
    private Animator m_TowerEff;
    private Animator m_BossEff;
    private Animator m_StartEff;
    private GameObject AutoExitPanel;
    private UILabel AutoExitDesc;
    /// <summary>
    /// When true, OnExitBtnClick skips the confirm box. It is set by InitBossScenePanel through
    /// CanQuickLeaveScene, by CopySceneFinish, by InitGuildRefineForceUI, by the
    /// Event_QuickExitScene event and by ZhanJiaCSFinish. It is cleared by OnEnable,
    /// OnComponentShow, CleanUp, ResetExitState, InitGuildDefenceUI and OnImmediateExit.
    /// CopySceneFinish also reads it as a "finish already handled" guard.
    /// </summary>
    private bool m_bImmediateExit;
    /// <summary>
    /// Latched when the player clicks the JuHun boss button while its effect is playing, so
    /// UpdateCopySceneScore stops restarting the boss animation; InitJuHunCopyScene clears it on
    /// each entry.
    /// </summary>
    private bool IsClickBossEffent;
    private UILabel m_CoundDown;
    private UILabel m_CountDownLabel;
    private UILabel m_RankExitLabel;
    private UILabel m_AutoExitLabel;
    private bool InQingXuanScene;
    private GameObject m_ZhanJiaUIRedPoint;
    private GameObject m_ZhanJiaCSExitHint;
    /// <summary>
    /// Set by CopySceneFinish and cleared by CleanUp. DaDianWhenExit reports StageStatus "1" while
    /// it is true and "2" otherwise, and OnExitBtnClick calls that report itself only while it is
    /// still false.
    /// </summary>
    private bool m_Finish;
    /// <summary>
    /// Latches after the tower countdown enter-panel event fires inside the last ten seconds before
    /// the guild battle begins. The shown code only ever sets it to true, so that event fires at
    /// most once per instance of this component.
    /// </summary>
    private bool countDownFlag;

    /// <summary>
    /// Read through GameManager on every access rather than cached, so it follows whatever guild
    /// manager is current.
    /// </summary>
    private GuildManager GuildManager
    {
        get
        {
            return GameManager.gameManager.GuildManager;
        }
    }

    /// <summary>
    /// Resolved through the ObjManager singleton on each use; InitDamagePanel compares its GUID
    /// with each rank row to highlight the player's own line.
    /// </summary>
    private Obj_MainPlayer vMainPlayer
    {
        get
        {
            return Singleton<ObjManager>.Instance.MainPlayer;
        }
    }

    private WorldBossData BossData
    {
        get
        {
            return GameManager.gameManager.PlayerDataPool.WorldBossData;
        }
    }

    /// <summary>
    /// The order here matters. InitAttr must run first because it fills FlagEffectPrefab and
    /// FlagEffectParent, which the instantiation loop reads. CleanUp then needs the instantiated
    /// FlagEffect objects and the label fields bound by InitAttr. OnEnable is called directly so
    /// the event handlers are registered as soon as the widgets exist.
    /// </summary>
    public override void Awake()
    {
        this.InitAttr();
        // Creates one hit-effect instance per flag slot. FlagEffect has three slots and InitAttr
        // adds exactly three parents (attribute objects 7 to 9), so the indices line up one to
        // one.
        for (int i = 0; i < this.FlagEffect.Length; i++)
        {
            this.FlagEffect[i] = UnityEngine.Object.Instantiate<GameObject>(this.FlagEffectPrefab, this.FlagEffectParent[i]);
        }
        // Hides every effect just created and puts every button, panel and deadline into the idle
        // state before any Init* call picks a layout.
        this.CleanUp();
        // Seeds the guild defence time label with the same text SetGuildDefenceNextTime shows once
        // the defence state passes 7.
        UIManager.SetLabel(this.TimeLabel, StrDictionary.GetClientDictionaryString(10406, new object[0]));
        this.UpdateCopySceneScore();
        this.OnEnable();
        // Captured once at wake-up; the QingXuan button handlers re-check the running scene
        // themselves instead of reading this flag.
        this.InQingXuanScene = GameManager.Instance.RunningScene == 1650;
        // Requests a frame-type update timer from the base component; the Time.time deadlines
        // polled in Update need frequent ticks to stay accurate.
        this.CreateUpdateTimer(UpdateTimerType.FRAME);
    }

    /// <summary>
    /// Binds every widget field by hierarchy path or by index into the prefab's attribute lists. If
    /// the prefab's lists are reordered or its paths renamed, different widgets get bound or Find
    /// returns null and the following gameObject access throws.
    /// </summary>
    private void InitAttr()
    {
        AttributeList attrList = this.GetAttrList();
        this.CopySceneRank = base.transform.Find("TopRight/Top/CopySceneRank").gameObject;
        this.GuildDinner = base.transform.Find("TopRight/Top/GuildDinner").gameObject;
        // The insertion order fixes ButtonList indices. 0 Fight, 1 Record, 2 Damage. 3, 4, 5 are
        // attribute buttons 6, 8, 4. 6, 7 are buttons 10, 12. 8 is JuHunDingShen. 9 is button 11.
        // 10, 11, 12 are buttons 5, 9, 7. 13 DelScenePoint, 14 ZhanJiaShop, 15 ZhanJiaUI, 16
        // ZhanJiaCSNext, 17 ShenMoBuyCount.
        this.ButtonList.Add(base.transform.Find("TopRight/Top/CopySceneRank/BtnList/FightBtn").gameObject);
        this.ButtonList.Add(base.transform.Find("TopRight/Top/CopySceneRank/BtnList/RecordBtn").gameObject);
        this.ButtonList.Add(base.transform.Find("TopRight/Top/CopySceneRank/BtnList/DamageBtn").gameObject);
        this.ButtonList.Add(attrList.m_lstUIButton[6].gameObject);
        this.ButtonList.Add(attrList.m_lstUIButton[8].gameObject);
        this.ButtonList.Add(attrList.m_lstUIButton[4].gameObject);
        this.ButtonList.Add(attrList.m_lstUIButton[10].gameObject);
        this.ButtonList.Add(attrList.m_lstUIButton[12].gameObject);
        this.ButtonList.Add(base.transform.Find("TopRight/Top/CopySceneRank/BtnList/JuHunDingShenBtn").gameObject);
        this.ButtonList.Add(attrList.m_lstUIButton[11].gameObject);
        this.ButtonList.Add(attrList.m_lstUIButton[5].gameObject);
        this.ButtonList.Add(attrList.m_lstUIButton[9].gameObject);
        this.ButtonList.Add(attrList.m_lstUIButton[7].gameObject);
        this.ButtonList.Add(base.transform.Find("TopRight/Top/CopySceneRank/BtnList/DelScenePointBtn").gameObject);
        this.ButtonList.Add(base.transform.Find("TopRight/Top/CopySceneRank/BtnList/ZhanJiaShopBtn").gameObject);
        this.ButtonList.Add(base.transform.Find("TopRight/Top/CopySceneRank/BtnList/ZhanJiaUIBtn").gameObject);
        this.ButtonList.Add(base.transform.Find("TopRight/Top/CopySceneRank/BtnList/ZhanJiaCSNext").gameObject);
        this.ButtonList.Add(base.transform.Find("TopRight/Top/CopySceneRank/BtnList/ShenMoBuyCountBtn").gameObject);
        this.InfoPanel = base.transform.Find("TopRight/Top/CopySceneRank/InfoPanel").gameObject;
        // InfoPanelList order is fight, record, damage, matching ClickType values 0, 1 and 2, so
        // OnBtnClick can index a panel with (int)type and other methods treat index 2 as the
        // damage panel.
        this.InfoPanelList.Add(base.transform.Find("TopRight/Top/CopySceneRank/InfoPanel/FightPanel").gameObject);
        this.InfoPanelList.Add(base.transform.Find("TopRight/Top/CopySceneRank/InfoPanel/RecordPanel").gameObject);
        Transform damagePanel = base.transform.Find("TopRight/Top/CopySceneRank/InfoPanel/DamagePanel");
        this.InfoPanelList.Add(damagePanel.gameObject);
        this.ExitBtn = base.transform.Find("TopRight/Top/CopySceneRank/BtnList/ExitBtn").gameObject;
        // The first row already placed in each grid serves as the template. InitRecordPanel and
        // InitDamagePanel clone RecordItem and RankUser only when the rank list has more entries
        // than the grid has children.
        this.RecordItem = base.transform.Find("TopRight/Top/CopySceneRank/InfoPanel/RecordPanel/Scroll View/Grid/User_01").gameObject;
        this.RankUser = base.transform.Find("TopRight/Top/CopySceneRank/InfoPanel/DamagePanel/Scroll View/Grid/User_01").gameObject;
        this.GuildDefenceCoolDown = base.transform.Find("TopRight/Top/GuildDefence").gameObject;
        this.m_shilizhanMapEnterBtn = base.transform.Find("TopRight/Top/CopySceneRank/BaseHp/EnterBtn").gameObject;
        this.GuildBattleTime = base.transform.Find("TopRight/Top/GuildBattle").gameObject;
        this.GuildDinnerInfoPanel = base.transform.Find("TopRight/Top/GuildDinner/InfoPanel").gameObject;
        // Attribute objects 15 to 28 feed the exp trio, the potion button, the three JuHun
        // animators, the JuHun buttons and hints, and the ZhanJia red point and exit hint. The
        // three animators are taken with GetComponent, so those objects must carry an Animator or
        // later SetAnimState calls do nothing.
        this.ExpEncourage = attrList.m_lstGameObj[15];
        this.ExpEncourageHint = base.transform.Find("TopRight/Top/CopySceneRank/ExpHint/Panel/EncourageHint").gameObject;
        this.ExpPotion = attrList.m_lstGameObj[16];
        this.ExpPotionHint = base.transform.Find("TopRight/Top/CopySceneRank/ExpHint/Panel/PotionHint").gameObject;
        this.ExpShouHu = attrList.m_lstGameObj[17];
        this.ExpShouHuHint = base.transform.Find("TopRight/Top/CopySceneRank/ExpHint/Panel/ShouHuHint").gameObject;
        this.ExpHint = base.transform.Find("TopRight/Top/CopySceneRank/ExpHint").gameObject;
        this.m_BtnPotion = attrList.m_lstGameObj[18];
        this.m_TowerEff = attrList.m_lstGameObj[20].GetComponent<Animator>();
        this.m_BossEff = attrList.m_lstGameObj[21].GetComponent<Animator>();
        this.m_StartEff = attrList.m_lstGameObj[19].GetComponent<Animator>();
        this.m_JuHunStartBtn = attrList.m_lstGameObj[22];
        this.m_JuHunTowerBtn = attrList.m_lstGameObj[23];
        this.m_JuHunBossBtn = attrList.m_lstGameObj[24];
        this.m_JuHunTowerHint = attrList.m_lstGameObj[25];
        this.m_JuHunStartHint = attrList.m_lstGameObj[26];
        this.m_ZhanJiaUIRedPoint = attrList.m_lstGameObj[27];
        this.m_ZhanJiaCSExitHint = attrList.m_lstGameObj[28];
        this.AutoExitPanel = base.transform.Find("TopRight/Top/CopySceneRank/AutoExitPanel").gameObject;
        this.GuildGasRefiningBtns = base.transform.Find("TopRight/Top/GuildGasRefining").gameObject;
        this.GuildGasRefiningTip = base.transform.Find("TopRight/Top/GuildGasRefining/TipsPanel").gameObject;
        this.GuildGasRefiningRank = base.transform.Find("TopRight/Top/GuildGasRefiningRankPanel").gameObject;
        this.GuildGasRefiningCountDown = base.transform.Find("TopRight/Top/CountDown").gameObject;
        this.m_CountDownLabel = base.transform.Find("TopRight/Top/CountDown/Panel/TimeLabel").gameObject.GetComponent<UILabel>();
        this.m_RankExitLabel = base.transform.Find("TopRight/Top/GuildGasRefiningRankPanel/fiveSeconds").gameObject.GetComponent<UILabel>();
        this.m_AutoExitLabel = base.transform.Find("TopRight/Top/GuildGasRefining/tenSecondsRoot/tenSeconds").gameObject.GetComponent<UILabel>();
        // Makes sure the gas refining rank panel has its component up front.
        // GuildGasRefiningRankInit calls the same helper again only to fetch it before Init.
        this.CheckAndAddComp<GuildGasRefiningRankPanel>(this.GuildGasRefiningRank, true, null);
        // -1 marks the JuHun start countdown as idle; UpdateStartCombat formats the label only
        // while this holds a future Time.time value.
        this.CountDownTime = -1f;
        // From here on, fields come from positional indices in m_lstGameObj and m_lstLabel; each
        // index must match the prefab's attribute list entry for the intended widget.
        List<GameObject> objList = attrList.m_lstGameObj;
        List<UILabel> labelList = attrList.m_lstLabel;
        this.BtnList = objList[0].GetComponent<UIGrid>();
        this.RedPoint = labelList[0].GetComponent<UILabel>();
        this.BluePoint = labelList[1].GetComponent<UILabel>();
        this.FightList = objList[1].transform;
        this.RecordList = objList[2].GetComponent<UIGrid>();
        this.RecordListTr = this.RecordList.transform;
        this.DamageList = objList[3].GetComponent<UIGrid>();
        this.DamageListTr = this.DamageList.transform;
        this.NextTime = labelList[2];
        this.NextTimeDesc = labelList[3];
        this.TimeLabel = labelList[4];
        // FlagList takes objects 4 to 6 and FlagEffectParent takes objects 7 to 9. Both hold three
        // entries in the same order as the three-slot FlagHp, FlagPosList, FlagEffect and
        // FlagEndTime arrays.
        for (int i = 4; i <= 6; i++)
        {
            this.FlagList.Add(objList[i].GetComponent<GrayUISprite>());
        }
        for (int j = 7; j <= 9; j++)
        {
            this.FlagEffectParent.Add(objList[j].transform);
        }
        this.FlagEffectPrefab = objList[10];
        this.BaseRed = objList[11].GetComponent<GrayUISprite>();
        this.BaseBlue = objList[12].GetComponent<GrayUISprite>();
        // Attaches CopySceneCountDown to attribute object 14 if it is missing; this class keeps no
        // reference to it afterwards.
        this.CheckAndAddComp<CopySceneCountDown>(objList[14], true, null);
        this.GuildBattleTimeLabel = labelList[5];
        this.GuildDinnerLabel = labelList[6];
        this.m_TowerNum = labelList[7];
        this.m_DingShenCost = labelList[8];
        this.m_CopySceneScore = labelList[9];
        this.m_DamagePanelTipsLabel = labelList[10];
        this.AutoExitDesc = labelList[11];
        this.m_CoundDown = labelList[12];
        this.GuildBattleLeftTime = labelList[13];
        this.m_LabEncourage = labelList[14];
        this.m_LabPotion = labelList[15];
        this.m_LabShouhu = labelList[16];
        this.m_LabPotion1 = labelList[17];
        // Click wiring below is by button index. 0 to 2 are flags, 3 is the guild battle map
        // entry, 15 is exit, 16 and 17 close the damage panel, and 18 and 22 are the base buttons.
        // 23 to 26 drive gas refining, and 30 and 31 are the QingXuan buttons. Every other listed
        // index goes to OnInfoBtnClick, which dispatches by the button's GameObject name.
        this.mLstBtn = attrList.m_lstUIButton;
        this.BtnAddClickWithGo(0, new EventDelegate.CallbackWithGO(this.OnFlagBtnClick));
        this.BtnAddClickWithGo(1, new EventDelegate.CallbackWithGO(this.OnFlagBtnClick));
        this.BtnAddClickWithGo(2, new EventDelegate.CallbackWithGO(this.OnFlagBtnClick));
        this.mLstBtn[3].onClick.Add(new EventDelegate(new EventDelegate.Callback(this.ShiLiZhanMapEnterBtnOnClick)));
        this.BtnAddClickWithGo(4, new EventDelegate.CallbackWithGO(this.OnInfoBtnClick));
        this.BtnAddClickWithGo(5, new EventDelegate.CallbackWithGO(this.OnInfoBtnClick));
        this.BtnAddClickWithGo(6, new EventDelegate.CallbackWithGO(this.OnInfoBtnClick));
        this.BtnAddClickWithGo(7, new EventDelegate.CallbackWithGO(this.OnInfoBtnClick));
        this.BtnAddClickWithGo(8, new EventDelegate.CallbackWithGO(this.OnInfoBtnClick));
        this.BtnAddClickWithGo(9, new EventDelegate.CallbackWithGO(this.OnInfoBtnClick));
        this.BtnAddClickWithGo(10, new EventDelegate.CallbackWithGO(this.OnInfoBtnClick));
        this.BtnAddClickWithGo(11, new EventDelegate.CallbackWithGO(this.OnInfoBtnClick));
        this.BtnAddClickWithGo(12, new EventDelegate.CallbackWithGO(this.OnInfoBtnClick));
        this.BtnAddClickWithGo(13, new EventDelegate.CallbackWithGO(this.OnInfoBtnClick));
        this.BtnAddClickWithGo(14, new EventDelegate.CallbackWithGO(this.OnInfoBtnClick));
        // Button 15 is both the exit click source and m_exitBtn, the object the gas refining
        // countdown hides and shows again.
        this.m_exitBtn = this.mLstBtn[15].gameObject;
        this.mLstBtn[15].onClick.Add(new EventDelegate(new EventDelegate.Callback(this.OnExitBtnClick)));
        this.mLstBtn[16].onClick.Add(new EventDelegate(new EventDelegate.Callback(this.CloseDamagePanel)));
        this.mLstBtn[17].onClick.Add(new EventDelegate(new EventDelegate.Callback(this.CloseDamagePanel)));
        this.BtnAddClickWithGo(18, new EventDelegate.CallbackWithGO(this.OnGuildBattleBaseBtnClick));
        this.BtnAddClickWithGo(19, new EventDelegate.CallbackWithGO(this.OnInfoBtnClick));
        this.BtnAddClickWithGo(20, new EventDelegate.CallbackWithGO(this.OnInfoBtnClick));
        this.BtnAddClickWithGo(21, new EventDelegate.CallbackWithGO(this.OnInfoBtnClick));
        this.BtnAddClickWithGo(22, new EventDelegate.CallbackWithGO(this.OnGuildBattleBaseBtnClick));
        this.mLstBtn[23].onClick.Add(new EventDelegate(new EventDelegate.Callback(this.GuildGasRefiningRankBtnOnClick)));
        this.mLstBtn[24].onClick.Add(new EventDelegate(new EventDelegate.Callback(this.GuildGasRefiningTipBtnOnClick)));
        this.mLstBtn[25].onClick.Add(new EventDelegate(new EventDelegate.Callback(this.GuildGasRefiningTipMaskOnClick)));
        this.mLstBtn[26].onClick.Add(new EventDelegate(new EventDelegate.Callback(this.GuildGasRefiningRankCloseOnClick)));
        this.BtnAddClickWithGo(27, new EventDelegate.CallbackWithGO(this.OnInfoBtnClick));
        this.BtnAddClickWithGo(28, new EventDelegate.CallbackWithGO(this.OnInfoBtnClick));
        this.BtnAddClickWithGo(29, new EventDelegate.CallbackWithGO(this.OnInfoBtnClick));
        this.m_QingXuanGoToBossBtn = this.mLstBtn[30].gameObject;
        this.mLstBtn[30].onClick.Add(new EventDelegate(new EventDelegate.Callback(this.QXGotoBossBtnClick)));
        this.m_QingXuanZhenYingBtn = this.mLstBtn[31].gameObject;
        this.mLstBtn[31].onClick.Add(new EventDelegate(new EventDelegate.Callback(this.QXZhenYingBtnClick)));
        this.BtnAddClickWithGo(32, new EventDelegate.CallbackWithGO(this.OnInfoBtnClick));
    }

    /// <summary>
    /// Passes the button's own GameObject as the callback argument, so shared handlers such as
    /// OnInfoBtnClick, OnFlagBtnClick and OnGuildBattleBaseBtnClick can tell which button fired.
    /// </summary>
    private void BtnAddClickWithGo(int btnIndex, EventDelegate.CallbackWithGO callBack)
    {
        this.mLstBtn[btnIndex].onClick.Add(new EventDelegate(callBack, this.mLstBtn[btnIndex].gameObject));
    }

    /// <summary>
    /// Each RegisterEvent here has a matching UnRegisterEvent in OnDisable with a new delegate to
    /// the same method, so adding a handler means adding it in both places.
    /// </summary>
    public override void OnEnable()
    {
        // Clears the quick-exit flag so a re-enabled HUD asks for confirmation until an Init* call
        // or event says otherwise.
        this.m_bImmediateExit = false;
        CEventManager.Instance.RegisterEvent(EEventType.Event_HideGuildGasRefiningCountDown, new Action(this.HideGuildGasRefiningCountDown));
        CEventManager.Instance.RegisterEvent(EEventType.Event_GuildGasRefiningCountDown, new Action(this.StartCountDown));
        CEventManager.Instance.RegisterEvent<List<SMDRankUnit>>(EEventType.Event_GetCSRank, new Action<List<SMDRankUnit>>(this.UpdateRank));
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateGuildDefence, new Action(this.ResetGuildDefencePanel));
        CEventManager.Instance.RegisterEvent(EEventType.Event_CopySceneFinish, new Action(this.CopySceneFinish));
        CEventManager.Instance.RegisterEvent(EEventType.Event_ResetExitState, new Action(this.ResetExitState));
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdataCopySceneScore, new Action(this.UpdateCopySceneScore));
        // Lets other code trigger the same exit flow as a tap on the exit button, including the
        // loading check and the analytics report.
        CEventManager.Instance.RegisterEvent(EEventType.Event_OnExitBtnClick, new Action(this.OnExitBtnClick));
        CEventManager.Instance.RegisterEvent<bool>(EEventType.Event_OpenExpCSOpUI, new Action<bool>(this.OpenExpUIBtn));
        CEventManager.Instance.RegisterEvent<bool>(EEventType.Event_OpenJuHunCSStartUI, new Action<bool>(this.UpdateJuHunUIBtn));
        CEventManager.Instance.RegisterEvent(EEventType.Event_OpenJuHunCSTowerUI, new Action(this.UpdateTowerNum));
        CEventManager.Instance.RegisterEvent(EEventType.Event_OpenJuHunCSDSUI, new Action(this.UpdateDingShenCost));
        CEventManager.Instance.RegisterEvent(EEventType.Event_CloseAllCSRankPanel, new Action(this.CloseAllPanel));
        CEventManager.Instance.RegisterEvent(EEventType.Event_GuildBattleUpdateInfo, new Action(this.UpdateBaseHp));
        CEventManager.Instance.RegisterEvent(EEventType.Event_GuildBattleFlagStateChange, new Action(this.UpdateBaseHp));
        CEventManager.Instance.RegisterEvent(EEventType.Event_GuildBattleTimeChange, new Action(this.UpdateBaseHp));
        CEventManager.Instance.RegisterEvent(EEventType.Event_ShowBestDamagePanel, new Action(this.ShowBestDamagePanel));
        CEventManager.Instance.RegisterEvent<bool>(EEventType.Event_ShowDamageRankPanel, new Action<bool>(this.ShowDamageRankPanel));
        CEventManager.Instance.RegisterEvent<bool>(EEventType.Event_QuickExitScene, new Action<bool>(this.SetQuickExitScene));
        CEventManager.Instance.RegisterEvent(EEventType.Event_DestinyCopySceneCollectCameraAnimOnEnd, new Action(this.OnExit));
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateExpPotion, new Action(this.UpdateExpPotion));
        // Event_UpdateCopySceneStage is registered twice with different handlers, so a stage
        // change refreshes both the potion labels and the encourage label.
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateCopySceneStage, new Action(this.UpdateExpPotion));
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateExpEncourage, new Action(this.UpdateExpEncourage));
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateShouHuInfo, new Action(this.UpdateExpShouhu));
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateCopySceneStage, new Action(this.UpdateExpEncourage));
        CEventManager.Instance.RegisterEvent<List<GuildTotalPointData>>(EEventType.Event_RequestGuildGasRefiningRank, new Action<List<GuildTotalPointData>>(this.GuildGasRefiningRankInit));
        CEventManager.Instance.RegisterEvent(EEventType.Event_HideGuildGasRefiningUI, new Action(this.HideGuildRefineForceUI));
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_SetJuHunTowerHint, new Action<int>(this.SetJuHunTowerHint));
        CEventManager.Instance.RegisterEvent<bool>(EEventType.Event_SetZhanJiaShopCSShop, new Action<bool>(this.SetZhanJiaBtn));
        CEventManager.Instance.RegisterEvent<GC_CopySceneEnd>(EEventType.Event_UpdateZhanJiaCSEndPanel, new Action<GC_CopySceneEnd>(this.SetZhanJiaCSNextBtn));
        CEventManager.Instance.RegisterEvent(EEventType.Event_CheckZhanJiaMainIconRedPoint, new Action(this.CheckZhanJiaRedPoint));
        CEventManager.Instance.RegisterEvent<bool>(EEventType.Event_ShowCSEvaluetion, new Action<bool>(this.ZhanJiaCSFinish));
        CEventManager.Instance.RegisterEvent<bool>(EEventType.Event_SetQXGoToBossBtnActive, new Action<bool>(this.SetQingXuanGotoBossBtnActive));
        CEventManager.Instance.RegisterEvent<bool>(EEventType.Event_SetQXZhenYingBtnActive, new Action<bool>(this.SetQingXuanZhenYingBtnActive));
    }

    /// <summary>
    /// After unregistering, this wipes the layout and the cached ranking, so a re-enabled component
    /// starts blank until an Init* call or a new rank event arrives.
    /// </summary>
    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_HideGuildGasRefiningCountDown, new Action(this.HideGuildGasRefiningCountDown));
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_GuildGasRefiningCountDown, new Action(this.StartCountDown));
        CEventManager.Instance.UnRegisterEvent<List<SMDRankUnit>>(EEventType.Event_GetCSRank, new Action<List<SMDRankUnit>>(this.UpdateRank));
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_OpenJuHunCSDSUI, new Action(this.UpdateDingShenCost));
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_OpenJuHunCSTowerUI, new Action(this.UpdateTowerNum));
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateGuildDefence, new Action(this.ResetGuildDefencePanel));
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_CopySceneFinish, new Action(this.CopySceneFinish));
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_ResetExitState, new Action(this.ResetExitState));
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdataCopySceneScore, new Action(this.UpdateCopySceneScore));
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_OnExitBtnClick, new Action(this.OnExitBtnClick));
        CEventManager.Instance.UnRegisterEvent<bool>(EEventType.Event_OpenExpCSOpUI, new Action<bool>(this.OpenExpUIBtn));
        CEventManager.Instance.UnRegisterEvent<bool>(EEventType.Event_OpenJuHunCSStartUI, new Action<bool>(this.UpdateJuHunUIBtn));
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_CloseAllCSRankPanel, new Action(this.CloseAllPanel));
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_GuildBattleUpdateInfo, new Action(this.UpdateBaseHp));
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_GuildBattleFlagStateChange, new Action(this.UpdateBaseHp));
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_GuildBattleTimeChange, new Action(this.UpdateBaseHp));
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_ShowBestDamagePanel, new Action(this.ShowBestDamagePanel));
        CEventManager.Instance.UnRegisterEvent<bool>(EEventType.Event_ShowDamageRankPanel, new Action<bool>(this.ShowDamageRankPanel));
        CEventManager.Instance.UnRegisterEvent<bool>(EEventType.Event_QuickExitScene, new Action<bool>(this.SetQuickExitScene));
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_DestinyCopySceneCollectCameraAnimOnEnd, new Action(this.OnExit));
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateExpPotion, new Action(this.UpdateExpPotion));
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateCopySceneStage, new Action(this.UpdateExpPotion));
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateExpEncourage, new Action(this.UpdateExpEncourage));
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateShouHuInfo, new Action(this.UpdateExpShouhu));
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateCopySceneStage, new Action(this.UpdateExpEncourage));
        CEventManager.Instance.UnRegisterEvent<List<GuildTotalPointData>>(EEventType.Event_RequestGuildGasRefiningRank, new Action<List<GuildTotalPointData>>(this.GuildGasRefiningRankInit));
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_HideGuildGasRefiningUI, new Action(this.HideGuildRefineForceUI));
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_SetJuHunTowerHint, new Action<int>(this.SetJuHunTowerHint));
        CEventManager.Instance.UnRegisterEvent<bool>(EEventType.Event_SetZhanJiaShopCSShop, new Action<bool>(this.SetZhanJiaBtn));
        CEventManager.Instance.UnRegisterEvent<GC_CopySceneEnd>(EEventType.Event_UpdateZhanJiaCSEndPanel, new Action<GC_CopySceneEnd>(this.SetZhanJiaCSNextBtn));
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_CheckZhanJiaMainIconRedPoint, new Action(this.CheckZhanJiaRedPoint));
        CEventManager.Instance.UnRegisterEvent<bool>(EEventType.Event_ShowCSEvaluetion, new Action<bool>(this.ZhanJiaCSFinish));
        CEventManager.Instance.UnRegisterEvent<bool>(EEventType.Event_SetQXGoToBossBtnActive, new Action<bool>(this.SetQingXuanGotoBossBtnActive));
        CEventManager.Instance.UnRegisterEvent<bool>(EEventType.Event_SetQXZhenYingBtnActive, new Action<bool>(this.SetQingXuanZhenYingBtnActive));
        this.CleanUp();
        this.CleanRankList();
    }

    /// <summary>
    /// Each show re-reads the exp encourage, potion and shouhu values from the data pool and clears
    /// the quick-exit flag.
    /// </summary>
    public override bool OnComponentShow()
    {
        this.m_bImmediateExit = false;
        this.UpdateExpEncourage();
        this.UpdateExpPotion();
        this.UpdateExpShouhu();
        return true;
    }

    /// <summary>
    /// Performs the same reset as OnDisable but keeps the event registrations, so events still
    /// update state while the HUD is hidden.
    /// </summary>
    public override bool OnComponentHide()
    {
        this.CleanUp();
        this.CleanRankList();
        return true;
    }

    /// <summary>
    /// Routes destruction through OnDisable so every event registration is removed and the cached
    /// ranks are dropped.
    /// </summary>
    public override void OnDestroy()
    {
        this.OnDisable();
    }

    /// <summary>
    /// Per-frame order: auto-exit deadlines, flag hit-effect expiry, the guild battle timer, then
    /// the JuHun countdown. Next come the dinner refresh and the button animation checks, which run
    /// only when their buttons are visible, followed by the gas refining countdown and finally the
    /// guild defence next-time label.
    /// </summary>
    public override void Update()
    {
        this.UpdateAutoExit();
        this.UpdateFlagEffect();
        this.UpdateGuildBattleTimeLabel();
        this.UpdateStartCombat();
        if (this.IsOpenGuildDinner)
        {
            this.RefreshGuildDinnerUI();
        }
        // Indices 3, 4 and 5 are the exp trio that InitExpCopyScene and OpenExpUIBtn show
        // together; the animation check runs only when all three are visible.
        if (this.ButtonList[3].activeSelf && this.ButtonList[4].activeSelf && this.ButtonList[5].activeSelf)
        {
            this.CheckExpButtonAnimation();
        }
        // In scenes 131 to 134, InitPeaceMiJingCopyScene shows only button 3, so this check uses
        // that button alone and looks only at the encourage animation.
        if (this.ButtonList[3].activeSelf)
        {
            if (GameManager.gameManager.RunningScene == 131 || GameManager.gameManager.RunningScene == 132 || GameManager.gameManager.RunningScene == 133 || GameManager.gameManager.RunningScene == 134)
            {
                this.CheckPeaceMiJingBtnAnimation();
            }
        }
        if (this.ButtonList[10].activeSelf && this.ButtonList[11].activeSelf && this.ButtonList[12].activeSelf)
        {
            this.CheckSealButtonAnimation();
        }
        // GasEndTime holds DateTime ticks set by HideGuildRefineForceUI, and -1 means no
        // countdown. Multiplying the server millisecond count by 10000 gives 100-nanosecond ticks,
        // so both values are comparable as DateTime.
        if (this.GasEndTime > 0L)
        {
            DateTime endTime = new DateTime(this.GasEndTime);
            DateTime now = new DateTime(ServerTimeHelper.CurServerTime * 10000L);
            if (now < endTime)
            {
                TimeSpan leftTime = endTime - now;
                // The label is rebuilt only when the seconds component changes, so the string is
                // formatted once a second rather than every frame. With 95 seconds left the label
                // reads "01:35". Once the end is reached the label keeps its last text and
                // GasEndTime stays set.
                if (this.m_lastSecond != leftTime.Seconds)
                {
                    StringBuilder stringBuilder = MyStrBuilder.Get();
                    if (leftTime.Minutes < 10)
                    {
                        stringBuilder.Append("0");
                    }
                    stringBuilder.Append(leftTime.Minutes);
                    stringBuilder.Append(":");
                    if (leftTime.Seconds < 10)
                    {
                        stringBuilder.Append("0");
                    }
                    stringBuilder.Append(leftTime.Seconds);
                    string value = stringBuilder.ToString();
                    MyStrBuilder.Recycle(stringBuilder);
                    this.m_CountDownLabel.text = value;
                    this.m_lastSecond = leftTime.Seconds;
                }
            }
        }
        // The defence countdown below refreshes only in modes that cleared IsOpenCopySceneRank
        // (guild defence, gas refining and guild dinner) and only while the defence NextTime is
        // non-negative.
        if (this.IsOpenCopySceneRank)
        {
            return;
        }
        if (this.GuildManager.GuildDefenceBattle.NextTime < 0L)
        {
            return;
        }
        UIManager.SetLabel(this.NextTime, UITool.GetLeftTime(this.GuildManager.GuildDefenceBattle.NextTime));
    }

    /// <summary>
    /// Toggles the dinner info panel. When the toggle turns it on, RefreshGuildDinnerUI may set
    /// IsOpenGuildDinner back to false straight away if the dinner conditions do not hold.
    /// </summary>
    public void OnGuildDinnerBtnClick()
    {
        this.IsOpenGuildDinner = !this.IsOpenGuildDinner;
        if (this.GuildDinnerInfoPanel.activeSelf != this.IsOpenGuildDinner)
        {
            this.GuildDinnerInfoPanel.SetActive(this.IsOpenGuildDinner);
        }
        if (this.IsOpenGuildDinner)
        {
            this.RefreshGuildDinnerUI();
        }
    }

    public void InitMarryInfo()
    {
        // Uses the same rule as SetAllBtnActiveFalse: every visible button is hidden except
        // indices 6, 7 and 9.
        for (int i = 0; i < this.ButtonList.Count; i++)
        {
            if (this.ButtonList[i].activeSelf && i != 7 && i != 9 && i != 6)
            {
                this.ButtonList[i].SetActive(false);
            }
        }
        // Each non-null marry row shows the rank strip and fires Event_CsCountDownControl, so
        // several rows fire the event several times.
        List<FB_MarrySceneInfo> listData = FB_MarrySceneInfoProvider.Instance.ListData;
        for (int j = 0; j < listData.Count; j++)
        {
            FB_MarrySceneInfo marryInfo = listData[j];
            if (marryInfo != null)
            {
                if (!this.CopySceneRank.activeSelf)
                {
                    this.CopySceneRank.SetActive(true);
                }
                DateTime dateTime = new DateTime(ServerTimeHelper.CurServerTime * 10000L);
                // Packs the server time of day into an HHMMSS integer so it compares directly with
                // the table's StartTime and EndTime. For example, 14:05:09 becomes 140509.
                int curTime = dateTime.Hour * 10000 + dateTime.Minute * 100 + dateTime.Second;
                if (curTime <= marryInfo.EndTime && curTime >= marryInfo.StartTime)
                {
                    // Unpacks EndTime back into hours, minutes and seconds for today. 203000 gives
                    // 20:30:00, stored as ticks for the shared instance countdown. Outside the
                    // window the previous end time is left unchanged.
                    GameManager.gameManager.PlayerDataPool.CurCopySceneEndTime = new DateTime(dateTime.Year, dateTime.Month, dateTime.Day, marryInfo.EndTime / 10000, marryInfo.EndTime / 100 % 100, marryInfo.EndTime % 100).Ticks;
                }
                CEventManager.Instance.FireEvent<bool>(EEventType.Event_CsCountDownControl, true, null);
            }
        }
    }

    /// <summary>
    /// Dispatches on the clicked GameObject's name, so renaming a button in the prefab silently
    /// stops its click. An unknown name only plays the click sound.
    /// </summary>
    public void OnInfoBtnClick(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(AudioId.Btn_Click, 1f);
        if (go.name.Equals("FightBtn"))
        {
            this.OnBtnClick(CopySceneRankUILogic.ClickType.Fight);
            return;
        }
        if (go.name.Equals("RecordBtn"))
        {
            this.OnBtnClick(CopySceneRankUILogic.ClickType.Record);
            return;
        }
        if (go.name.Equals("DamageBtn"))
        {
            this.OnBtnClick(CopySceneRankUILogic.ClickType.Damage);
            return;
        }
        if (go.name.Equals("ExpEncourageBtn"))
        {
            this.OnBtnClick(CopySceneRankUILogic.ClickType.ExpEncourage);
            return;
        }
        if (go.name.Equals("ExpPotionBtn"))
        {
            this.OnBtnClick(CopySceneRankUILogic.ClickType.ExpPotion);
            return;
        }
        if (go.name.Equals("ExpShouHuBtn"))
        {
            this.OnBtnClick(CopySceneRankUILogic.ClickType.ExpShouHu);
            return;
        }
        if (go.name.Equals("BtnJuHunBoss"))
        {
            this.OnBtnClick(CopySceneRankUILogic.ClickType.JuHunBoss);
            return;
        }
        if (go.name.Equals("JuHunDingShenBtn"))
        {
            this.OnBtnClick(CopySceneRankUILogic.ClickType.JuHunDingShen);
            return;
        }
        if (go.name.Equals("BtnJuHunStart"))
        {
            this.OnBtnClick(CopySceneRankUILogic.ClickType.JuHunStart);
            return;
        }
        if (go.name.Equals("BtnJuHunTower"))
        {
            this.OnBtnClick(CopySceneRankUILogic.ClickType.JuHunTower);
            return;
        }
        if (go.name.Equals("SealEncourageBtn"))
        {
            this.OnBtnClick(CopySceneRankUILogic.ClickType.SealEncourage);
            return;
        }
        if (go.name.Equals("SealPotionBtn"))
        {
            this.OnBtnClick(CopySceneRankUILogic.ClickType.SealPotion);
            return;
        }
        if (go.name.Equals("SealShouHuBtn"))
        {
            this.OnBtnClick(CopySceneRankUILogic.ClickType.SealShouHu);
            return;
        }
        if (go.name.Equals("DelScenePointBtn"))
        {
            this.OnBtnClick(CopySceneRankUILogic.ClickType.DelScenePoint);
            return;
        }
        if (go.name.Equals("ZhanJiaShopBtn"))
        {
            this.OnBtnClick(CopySceneRankUILogic.ClickType.ZhanJiaCSShopBtn);
            return;
        }
        if (go.name.Equals("ZhanJiaUIBtn"))
        {
            this.OnBtnClick(CopySceneRankUILogic.ClickType.ZhanJiaCSUIBtn);
            return;
        }
        if (go.name.Equals("ZhanJiaCSNextBtn"))
        {
            this.OnBtnClick(CopySceneRankUILogic.ClickType.ZhanJiaCSNextBtn);
            return;
        }
        if (go.name.Equals("ShenMoBuyCountBtn"))
        {
            this.OnBtnClick(CopySceneRankUILogic.ClickType.ShenMoBuyCountBtn);
            return;
        }
    }

    /// <summary>
    /// Mirrors the auto-exit panel's visibility into IsTopRightAutoExitOnShow. When showing it, the
    /// method also sets FreeAndPersonBossFlag, using the same scene rules as the manual exit path
    /// in OnExitBtnClick.
    /// </summary>
    private void SetAutoExitPanelActive(bool bActive)
    {
        GameManager.gameManager.PlayerDataPool.IsTopRightAutoExitOnShow = bActive;
        if (this.AutoExitPanel.activeSelf != bActive)
        {
            this.AutoExitPanel.SetActive(bActive);
        }
        if (bActive)
        {
            // Scene 97 sets the flag to 4 and scene 98 sets it to 3, each only when its red-point
            // check passes; if that check fails the flag keeps its old value. Any other scene
            // resets the flag to -1.
            if (GameManager.gameManager.RunningScene == 97)
            {
                if (GameManager.gameManager.PlayerDataPool.WorldBossData.CanShowRedPoint())
                {
                    GameManager.gameManager.PlayerDataPool.FreeAndPersonBossFlag = 4;
                    return;
                }
            }
            else if (GameManager.gameManager.RunningScene == 98)
            {
                if (GameManager.gameManager.PlayerDataPool.WorldBossData.CanShowFreePersonBossRedPoint())
                {
                    GameManager.gameManager.PlayerDataPool.FreeAndPersonBossFlag = 3;
                }
            }
            else
            {
                GameManager.gameManager.PlayerDataPool.FreeAndPersonBossFlag = -1;
            }
        }
    }

    /// <summary>
    /// Sends the ranking request with no parameters. Event_RequestGuildGasRefiningRank, which
    /// carries a GuildTotalPointData list, is handled by GuildGasRefiningRankInit.
    /// </summary>
    public void GuildGasRefiningRankBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(AudioId.UI_Click_3, 1f);
        CG_GuideCollectionRanking msg = new CG_GuideCollectionRanking();
        NetworkSystem.Instance.SendMessage(msg);
    }

    /// <summary>
    /// Initialises the rank panel with the received list before activating it, so the panel is
    /// filled when it first becomes visible.
    /// </summary>
    private void GuildGasRefiningRankInit(List<GuildTotalPointData> vList)
    {
        this.CheckAndAddComp<GuildGasRefiningRankPanel>(this.GuildGasRefiningRank, true, null).Init(vList);
        this.GuildGasRefiningRank.SetActive(true);
    }

    public void GuildGasRefiningTipBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(AudioId.UI_Click_3, 1f);
        this.GuildGasRefiningTip.SetActive(true);
    }

    public void GuildGasRefiningTipMaskOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(AudioId.Btn_Default, 1f);
        this.GuildGasRefiningTip.SetActive(false);
    }

    /// <summary>
    /// Both the close button and CountRankDownEnd end here, so the five-second rank timer is
    /// stopped whichever way the panel closes. The id is -1 if StartRankCountDown never ran.
    /// </summary>
    public void GuildGasRefiningRankCloseOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(AudioId.Btn_Default, 1f);
        base.RemoveTimer(this.nRankTimeId);
        this.GuildGasRefiningRank.SetActive(false);
    }

    /// <summary>
    /// Sends at most one stage-end analytics event. World boss rows are checked first, then copy
    /// scene limit rows, and the method returns at the first row whose scene id equals the running
    /// scene. StageStatus is "1" when m_Finish is set and "2" otherwise; if no row matches, nothing
    /// is sent.
    /// </summary>
    private void DaDianWhenExit()
    {
        LogModule.DebugLog("DaDianWhenExit()", new object[0]);
        Dictionary<int, FB_WorldBoss> worldBossDict = FB_WorldBossProvider.Instance.GetData();
        foreach (int key in worldBossDict.Keys)
        {
            if (worldBossDict[key].SceneID == GameManager.gameManager.RunningScene)
            {
                JsonData jsonData = ChanConnector.GetJsonData();
                jsonData["event_type"] = "EventStageEnd";
                jsonData["StageID"] = GameManager.gameManager.RunningScene.ToString();
                jsonData["StageStatus"] = (this.m_Finish ? 1 : 2).ToString();
                SdkEvent.Dot(jsonData);
                return;
            }
        }
        Dictionary<int, FB_CopySceneLimit> copySceneDict = FB_CopySceneLimitProvider.Instance.GetData();
        foreach (int key in copySceneDict.Keys)
        {
            if (copySceneDict[key].SceneId == GameManager.gameManager.RunningScene)
            {
                JsonData jsonData = ChanConnector.GetJsonData();
                jsonData["event_type"] = "EventStageEnd";
                jsonData["StageID"] = GameManager.gameManager.RunningScene.ToString();
                jsonData["StageStatus"] = (this.m_Finish ? 1 : 2).ToString();
                SdkEvent.Dot(jsonData);
                return;
            }
        }
    }

    /// <summary>
    /// Central exit flow. Taps during loading are ignored, and the auto-exit panel is hidden first.
    /// Without quick exit, a confirm box opens whose OK leads to OnExitOKBtnClick. With quick exit,
    /// destiny scenes break their camera animation, ZhanJia scenes may confirm, and everything else
    /// leaves at once. The analytics report follows while the instance is unfinished.
    /// </summary>
    public void OnExitBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(AudioId.Btn_Default, 1f);
        if (LoadingWindow.IsLoading)
        {
            return;
        }
        this.SetAutoExitPanelActive(false);
        if (!this.m_bImmediateExit)
        {
            // A scene with no SceneClass row makes the button do nothing at all; neither the
            // confirm box nor the analytics report below is reached.
            FB_SceneClass sceneClass = FB_SceneClassProvider.Instance.GetDataById(GameManager.gameManager.RunningScene);
            if (sceneClass == null)
            {
                return;
            }
            // -1 marks a SceneClass row with no exit text. An error naming the row's SceneID is
            // logged and no box is shown.
            if (sceneClass.ExitTextID == -1)
            {
                LogModule.ErrorLog("當看見這條報錯信息說明阿明配錯表了，錯誤位置表 SceneClass ID為 " + sceneClass.SceneID + " 的數據 ExitTextID 字段配錯了!", new object[0]);
                return;
            }
            // The OK callback is OnExitOKBtnClick; cancelling the box only closes it, leaving the
            // flags set below in place.
            MessageBoxLogic.OpenOKCancelCountDownBox(StrDictionary.GetClientDictionaryString(sceneClass.ExitTextID, new object[0]), StrDictionary.GetClientDictionaryString(1672044, new object[0]), new MessageBoxLogic.OnOKClick(this.OnExitOKBtnClick), null, NGUIText.Alignment.Left, 6, (MessageBoxPriority)(-1));
            // Sets the boss flag with the same per-scene rules as SetAutoExitPanelActive, here at
            // the moment the confirm box opens.
            if (GameManager.gameManager.RunningScene == 97)
            {
                if (GameManager.gameManager.PlayerDataPool.WorldBossData.CanShowRedPoint())
                {
                    GameManager.gameManager.PlayerDataPool.FreeAndPersonBossFlag = 4;
                }
            }
            else if (GameManager.gameManager.RunningScene == 98)
            {
                if (GameManager.gameManager.PlayerDataPool.WorldBossData.CanShowFreePersonBossRedPoint())
                {
                    GameManager.gameManager.PlayerDataPool.FreeAndPersonBossFlag = 3;
                }
            }
            else
            {
                GameManager.gameManager.PlayerDataPool.FreeAndPersonBossFlag = -1;
                // Both bounds are exclusive, so scenes 1901 to 1949 mark IsQuitFromXingYuCopyScene
                // before the player confirms.
                if (GameManager.gameManager.RunningScene > 1900 && GameManager.gameManager.RunningScene < 1950)
                {
                    GameManager.gameManager.PlayerDataPool.IsQuitFromXingYuCopyScene = true;
                }
            }
        }
        else if (GameManager.gameManager.TheDestinyManager.IsDestinyCopyScene(GameManager.gameManager.RunningScene))
        {
            // Destiny instances do not exit here. Breaking the camera animation leads to
            // Event_DestinyCopySceneCollectCameraAnimOnEnd, which this class maps to OnExit.
            CEventManager.Instance.FireEvent(EEventType.Event_BreakDestinyCopySceneCollectCameraAnim, null);
        }
        else if (Utils.IsInZhanJiaCS(GameManager.gameManager.RunningScene))
        {
            // Button 16 is the ZhanJia next button that SetZhanJiaCSNextBtn shows after a first
            // victory. While it is visible, leaving needs confirmation; otherwise the exit is
            // immediate.
            if (this.ButtonList[16].activeSelf)
            {
                MessageBoxLogic.OpenOKCancelCountDownBox(StrDictionary.GetClientDictionaryString(1160080, new object[0]), StrDictionary.GetClientDictionaryString(1160078, new object[0]), new MessageBoxLogic.OnOKClick(this.OnImmediateExit), null, NGUIText.Alignment.Left, -1, (MessageBoxPriority)(-1));
            }
            else
            {
                this.OnImmediateExit();
            }
        }
        else
        {
            this.OnImmediateExit();
        }
        // Runs whether or not a confirm box was opened. After CopySceneFinish has already reported
        // with status 1, no further report is sent from here.
        if (!this.m_Finish)
        {
            this.DaDianWhenExit();
        }
    }

    /// <summary>
    /// Handler for the end of the destiny camera animation. It finishes the exit through whichever
    /// path the quick-exit flag selects.
    /// </summary>
    private void OnExit()
    {
        if (this.m_bImmediateExit)
        {
            this.OnImmediateExit();
            return;
        }
        this.OnOkBtnExit();
    }

    /// <summary>
    /// Sends OptRequest 3 when the main player leads a team and 0 otherwise. It then clears the
    /// MoXiangYa end time, stops all movement and drops the quick-exit flag so a later exit asks
    /// again.
    /// </summary>
    private void OnImmediateExit()
    {
        CG_OptOnCSEnd optMsg = new CG_OptOnCSEnd();
        if (Singleton<ObjManager>.Instance.MainPlayer.IsTeamLeader())
        {
            optMsg.OptRequest = 3;
            NetworkSystem.Instance.SendMessage(optMsg);
        }
        else
        {
            optMsg.OptRequest = 0;
            NetworkSystem.Instance.SendMessage(optMsg);
        }
        MoXiangYaStageUILogic.MXYEndTime = -1L;
        Singleton<ObjManager>.Instance.MainPlayer.CancelAllMoveOpt(false, false);
        this.m_bImmediateExit = false;
    }

    /// <summary>
    /// Maps the clicked sprite to its slot by searching FlagList, since the click carries only the
    /// GameObject. Objects not in the list, or slots beyond FlagPosList, are ignored.
    /// </summary>
    public void OnFlagBtnClick(GameObject go)
    {
        int flagIndex = -1;
        for (int i = 0; i < this.FlagList.Count; i++)
        {
            if (this.FlagList[i].gameObject == go)
            {
                flagIndex = i;
                break;
            }
        }
        if (flagIndex < 0 || flagIndex >= this.FlagPosList.Length)
        {
            return;
        }
        // Uses the x and z stored by InitGuildDefenceUI. After CleanUp these are zero, so a click
        // then paths to the scene origin.
        AutoSearchPoint searchPoint = new AutoSearchPoint(GameManager.gameManager.RunningScene, this.FlagPosList[flagIndex].x, this.FlagPosList[flagIndex].z, -1);
        GameManager.gameManager.AutoSearch.BuildPath(searchPoint, true, true, 2f, new AutoSearch.PathSearchDelegate(this.AutoPathCallBack), new object[0]);
    }

    /// <summary>
    /// On arrival the main player enters auto combat; both the flag paths and the QingXuan boss
    /// path use this callback.
    /// </summary>
    private void AutoPathCallBack(params object[] param)
    {
        Singleton<ObjManager>.Instance.MainPlayer.EnterAutoCombat();
    }

    private void ResetExitState()
    {
        this.m_bImmediateExit = false;
    }

    /// <summary>
    /// Shared by the confirm box's OK and by the auto-exit deadline in UpdateAutoExit. Destiny
    /// instances only break their camera animation here, and the actual exit follows from the
    /// animation-end event.
    /// </summary>
    public void OnExitOKBtnClick()
    {
        if (GameManager.gameManager.TheDestinyManager.IsDestinyCopyScene(GameManager.gameManager.RunningScene))
        {
            CEventManager.Instance.FireEvent(EEventType.Event_BreakDestinyCopySceneCollectCameraAnim, null);
            return;
        }
        this.OnOkBtnExit();
    }

    /// <summary>
    /// Always sends OptRequest 0, unlike OnImmediateExit, which sends 3 for team leaders. It also
    /// hides the auto-exit panel, clears the MoXiangYa end time and stops movement.
    /// </summary>
    private void OnOkBtnExit()
    {
        this.SetAutoExitPanelActive(false);
        CG_OptOnCSEnd msg = new CG_OptOnCSEnd();
        msg.OptRequest = 0;
        NetworkSystem.Instance.SendMessage(msg);
        MoXiangYaStageUILogic.MXYEndTime = -1L;
        Singleton<ObjManager>.Instance.MainPlayer.CancelAllMoveOpt(false, false);
    }

    /// <summary>
    /// Drops the cached rank rows; rows already built in the grids stay as they are until the next
    /// InitRecordPanel or InitDamagePanel call.
    /// </summary>
    private void CleanRankList()
    {
        this.m_RankList.Clear();
    }

    /// <summary>
    /// Returns every per-mode piece of state to idle: finish and quick-exit flags, the selected
    /// panel, button visibility, flag slots, exit button children, open info panels, all three
    /// deadlines, the auto-exit panel and the exp labels.
    /// </summary>
    private void CleanUp()
    {
        this.m_Finish = false;
        this.m_bImmediateExit = false;
        this.CurClickType = CopySceneRankUILogic.ClickType.Invalid;
        this.SetAllBtnActiveFalse();
        // Zeroing HP means the next InitFlagHp treats any positive value as a rise, so no hit
        // effect plays on the first update after a reset.
        for (int i = 0; i < this.FlagPosList.Length; i++)
        {
            this.FlagHp[i] = 0;
            this.FlagPosList[i] = Vector3.zero;
            if (this.FlagEffect[i] != null && this.FlagEffect[i].activeSelf)
            {
                this.FlagEffect[i].SetActive(false);
            }
            this.FlagEndTime[i] = -1f;
        }
        // Only the exit button's children are hidden; the ExitBtn object itself keeps its
        // visibility, and the Init* methods decide it.
        Transform exitTransform = this.ExitBtn.transform;
        for (int j = 0; j < exitTransform.childCount; j++)
        {
            exitTransform.GetChild(j).gameObject.SetActive(false);
        }
        for (int k = 0; k < this.InfoPanelList.Count; k++)
        {
            if (this.InfoPanelList[k].activeSelf)
            {
                this.InfoPanelList[k].SetActive(false);
            }
        }
        this.AutoExitTime = -1f;
        this.AutoExitShowTime = -1f;
        this.CountDownTime = -1f;
        this.SetAutoExitPanelActive(false);
        if (this.m_LabEncourage.gameObject.activeSelf)
        {
            this.m_LabEncourage.gameObject.SetActive(false);
        }
        if (this.m_LabPotion.gameObject.activeSelf)
        {
            this.m_LabPotion.gameObject.SetActive(false);
        }
        if (this.m_LabShouhu.gameObject.activeSelf)
        {
            this.m_LabShouhu.gameObject.SetActive(false);
        }
        // -1 forces UpdateExpShouhu to rewrite the shouhu label the next time a positive rate
        // appears, even if it equals the last shown rate.
        this.nRate = -1;
        if (this.m_LabPotion1.gameObject.activeSelf)
        {
            this.m_LabPotion1.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Chooses the layout for an instance by id. A missing limit row leaves the HUD untouched. The
    /// branches are tried in order, so an exp instance never reaches the DamageRankID check, and
    /// the money and normal branches call empty methods.
    /// </summary>
    public void InitCSRankUI(int nCopySceneId)
    {
        FB_CopySceneLimit copySceneLimit = FB_CopySceneLimitProvider.Instance.GetDataById(nCopySceneId);
        if (copySceneLimit == null)
        {
            return;
        }
        this.SetAllBtnActiveFalse();
        // Id 702 or limit type 9 counts as an exp instance; IsExpCopyScene applies the same rule
        // to the data pool's copy scene id.
        if (nCopySceneId == 702 || copySceneLimit.CopySceneType == 9)
        {
            this.InitExpCopyScene();
        }
        else if (nCopySceneId == 958)
        {
            // JuHun runs after SetAllBtnActiveFalse has hidden its start button, so
            // InitJuHunCopyScene always starts a new battle countdown when reached from here.
            this.InitJuHunCopyScene();
        }
        else if (GameManager.gameManager.PlayerDataPool.IsInMoneyCopyScene)
        {
            this.InitMoneyCopyScene();
        }
        else if (copySceneLimit.DamageRankID > 0)
        {
            // Instances with a damage ranking get only the damage button; the other extras stay
            // hidden.
            this.ButtonList[2].SetActive(true);
        }
        else
        {
            this.InitNormalCopyScene();
        }
        if (!this.CopySceneRank.activeSelf)
        {
            this.CopySceneRank.SetActive(true);
        }
        // IsShowMov hides the exit button and its absence shows it. CopySceneFinish can still show
        // the button later for auto-exit instances.
        if (!copySceneLimit.IsShowMov)
        {
            if (!this.ExitBtn.activeSelf)
            {
                this.ExitBtn.SetActive(true);
            }
        }
        else if (this.ExitBtn.activeSelf)
        {
            this.ExitBtn.SetActive(false);
        }
        if (this.GuildDefenceCoolDown.activeSelf)
        {
            this.GuildDefenceCoolDown.SetActive(false);
        }
        // CopySceneFinish and ShowBestDamagePanel look up their limit row through this id, so it
        // must be set before those events arrive.
        this.CopySceneId = nCopySceneId;
        this.IsOpenCopySceneRank = true;
        // Asks the grid to re-lay the button row on its next update, since many buttons just
        // changed visibility.
        this.BtnList.RepositionNow = true;
        for (int i = 0; i < this.FlagList.Count; i++)
        {
            if (this.FlagList[i].gameObject.activeSelf)
            {
                this.FlagList[i].gameObject.SetActive(false);
            }
        }
    }

    private void InitMoneyCopyScene()
    {
    }

    /// <summary>
    /// Shows the damage button, the seal trio (10 to 12) and the shared exp hint objects. The
    /// encourage hint uses the same -310 offset as the exp layout.
    /// </summary>
    private void InitSealCopyScene()
    {
        if (!this.ExpHint.activeSelf)
        {
            this.ExpHint.SetActive(true);
        }
        if (!this.ButtonList[10].activeSelf)
        {
            this.ButtonList[10].SetActive(true);
        }
        if (!this.ButtonList[11].activeSelf)
        {
            this.ButtonList[11].SetActive(true);
        }
        if (!this.ButtonList[12].activeSelf)
        {
            this.ButtonList[12].SetActive(true);
        }
        if (!this.ButtonList[2].activeSelf)
        {
            this.ButtonList[2].SetActive(true);
        }
        // The encourage hint is placed to the left of the three-button row; the PeaceMiJing layout
        // uses -120 because only one button is shown there.
        this.ExpEncourageHint.transform.localPosition = new Vector3(-310f, -100f, 0f);
        this.ExpEncourageHint.SetActive(true);
        if (GameManager.gameManager.PlayerDataPool.ExpCSData.ExpPotion > 0)
        {
            if (this.ExpPotionHint.activeSelf)
            {
                this.ExpPotionHint.SetActive(false);
            }
        }
        else if (!this.ExpPotionHint.activeSelf)
        {
            this.ExpPotionHint.SetActive(true);
        }
        this.ExpShouHuHint.SetActive(ExpCopySceneStageUILogic.GetEquipedShouHuExpRate() == 0);
    }

    private void InitExpCopyScene()
    {
        if (!this.ExpHint.activeSelf)
        {
            this.ExpHint.SetActive(true);
        }
        if (!this.m_BtnPotion.activeSelf)
        {
            this.m_BtnPotion.SetActive(true);
        }
        if (!this.ButtonList[3].activeSelf)
        {
            this.ButtonList[3].SetActive(true);
        }
        if (!this.ButtonList[4].activeSelf)
        {
            this.ButtonList[4].SetActive(true);
        }
        if (!this.ButtonList[5].activeSelf)
        {
            this.ButtonList[5].SetActive(true);
        }
        if (!this.ButtonList[2].activeSelf)
        {
            this.ButtonList[2].SetActive(true);
        }
        // The QingXuan boss button shares the button area and is hidden explicitly in this layout.
        this.m_QingXuanGoToBossBtn.SetActive(false);
        this.ExpEncourageHint.transform.localPosition = new Vector3(-310f, -100f, 0f);
        if (!this.ExpEncourageHint.activeSelf)
        {
            this.ExpEncourageHint.SetActive(true);
        }
        // Mission data 985 and 986 together are the encourage count. The hint stays only when
        // auto-encourage is off and the count is zero.
        int encourageCount1 = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMissionDataId_985);
        int encourageCount2 = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMissionDataId_986);
        if (PlayerPreferenceData.AutoEncourage || encourageCount1 + encourageCount2 > 0)
        {
            this.ExpEncourageHint.SetActive(false);
        }
        // The potion hint is shown only while no exp potion is active, that is while ExpPotion is
        // zero or negative.
        if (GameManager.gameManager.PlayerDataPool.ExpCSData.ExpPotion > 0)
        {
            if (this.ExpPotionHint.activeSelf)
            {
                this.ExpPotionHint.SetActive(false);
            }
        }
        else if (!this.ExpPotionHint.activeSelf)
        {
            this.ExpPotionHint.SetActive(true);
        }
        // The shouhu hint appears only when no equipped shouhu adds exp rate.
        this.ExpShouHuHint.SetActive(ExpCopySceneStageUILogic.GetEquipedShouHuExpRate() == 0);
    }

    private void InitPeaceMiJingCopyScene()
    {
        if (!this.ExpHint.activeSelf)
        {
            this.ExpHint.SetActive(true);
        }
        if (!this.ButtonList[3].activeSelf)
        {
            this.ButtonList[3].SetActive(true);
        }
        // With only button 3 shown, the hint sits at -120 instead of the -310 used for the
        // three-button layouts.
        this.ExpEncourageHint.transform.localPosition = new Vector3(-120f, -100f, 0f);
        if (!this.ExpEncourageHint.activeSelf)
        {
            this.ExpEncourageHint.SetActive(true);
        }
        int encourageCount1 = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMissionDataId_985);
        int encourageCount2 = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMissionDataId_986);
        if (PlayerPreferenceData.AutoEncouragePeaceMiJing || encourageCount1 + encourageCount2 > 0)
        {
            this.ExpEncourageHint.SetActive(false);
        }
        // Refreshes the encourage label, which may flip the hint again depending on the current
        // encourage count.
        this.UpdateExpEncourage();
    }

    private void InitJuHunCopyScene()
    {
        // Re-arms the boss effect, so UpdateCopySceneScore may start it again once the currency
        // check passes.
        this.IsClickBossEffent = false;
        if (!this.m_JuHunTowerBtn.activeSelf)
        {
            this.m_JuHunTowerBtn.SetActive(true);
        }
        if (!this.m_JuHunTowerHint.activeSelf)
        {
            this.m_JuHunTowerHint.SetActive(true);
        }
        // Must follow showing the tower button and hint. UpdateTowerNum hides the hint and, when
        // ten towers are built, the tower button too, and the check below then re-syncs the hint
        // with the button.
        this.UpdateTowerNum();
        this.UpdateCopySceneScore();
        this.UpdateDingShenCost();
        this.SetAnimState(this.m_TowerEff, true);
        // The hint ends up visible exactly when the tower button is visible, so a player who has
        // already built all ten towers sees no hint.
        if (this.m_JuHunTowerHint.activeSelf != this.m_JuHunTowerBtn.activeSelf)
        {
            this.m_JuHunTowerHint.SetActive(this.m_JuHunTowerBtn.activeSelf);
        }
        if (this.m_JuHunStartHint.activeSelf)
        {
            this.m_JuHunStartHint.SetActive(false);
        }
        // This check is read before the start button is activated below. A hidden button means a
        // fresh entry, so the countdown runs from 121 seconds.
        if (!this.m_JuHunStartBtn.activeSelf)
        {
            // With 121 seconds the first frame shows "02:01" and then "02:00", because
            // UpdateStartCombat truncates the remaining seconds.
            this.CountDownTime = Time.time + 121f;
        }
        if (!this.ButtonList[8].activeSelf)
        {
            this.ButtonList[8].SetActive(true);
        }
        if (!this.m_JuHunBossBtn.activeSelf)
        {
            this.m_JuHunBossBtn.SetActive(true);
        }
        if (!this.m_JuHunStartBtn.activeSelf)
        {
            this.m_JuHunStartBtn.SetActive(true);
        }
        // The boss and start effects begin off; UpdateCopySceneScore and UpdateTowerNum turn them
        // on when their conditions are met.
        this.SetAnimState(this.m_BossEff, false);
        this.SetAnimState(this.m_StartEff, false);
    }

    private void InitNormalCopyScene()
    {
    }

    /// <summary>
    /// Event-driven show or hide of the exp trio (indices 3 to 5); each SetActive runs only when
    /// the state actually changes.
    /// </summary>
    private void OpenExpUIBtn(bool bActive)
    {
        if (this.ButtonList[3].activeSelf != bActive)
        {
            this.ButtonList[3].SetActive(bActive);
        }
        if (this.ButtonList[4].activeSelf != bActive)
        {
            this.ButtonList[4].SetActive(bActive);
        }
        if (this.ButtonList[5].activeSelf != bActive)
        {
            this.ButtonList[5].SetActive(bActive);
        }
    }

    /// <summary>
    /// Mission data 444 is the number of towers built. The label shows how many remain as "x" plus
    /// (10 - built), so 3 built reads "x7". Calling this also stops the tower effect and hides the
    /// tower hint.
    /// </summary>
    public void UpdateTowerNum()
    {
        this.SetAnimState(this.m_TowerEff, false);
        if (this.m_JuHunTowerHint.activeSelf)
        {
            this.m_JuHunTowerHint.SetActive(false);
        }
        int towerCount = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMissionDataId_444);
        StringBuilder stringBuilder = MyStrBuilder.Get();
        stringBuilder.Append("x");
        stringBuilder.Append(10 - towerCount);
        string value = stringBuilder.ToString();
        MyStrBuilder.Recycle(stringBuilder);
        this.m_TowerNum.text = value;
        // At ten or more, the build button goes away and the start effect and start hint take
        // over.
        if (towerCount >= 10)
        {
            if (this.m_JuHunTowerBtn.activeSelf)
            {
                this.m_JuHunTowerBtn.SetActive(false);
            }
            this.SetAnimState(this.m_StartEff, true);
            if (!this.m_JuHunStartHint.activeSelf)
            {
                this.m_JuHunStartHint.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Cost is (DingShen uses + 1) * 50, so 2 uses gives 150. JuHunDingShenBtnOnClick computes the
    /// same value for its confirm box, so the two must stay in step.
    /// </summary>
    public void UpdateDingShenCost()
    {
        this.m_DingShenCost.text = ((GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMissionDataId_445) + 1) * 50).ToString();
    }

    /// <summary>
    /// Mission data 448 is shown as the score. The boss effect starts when 400 of the CSJIFENG
    /// currency can be spent and the player has not clicked the boss button since entry; this
    /// method never stops the effect.
    /// </summary>
    public void UpdateCopySceneScore()
    {
        int score = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMissionDataId_448);
        this.m_CopySceneScore.text = score.ToString();
        bool canCallBoss = GameManager.gameManager.PlayerDataPool.Money.CanDelMoney(MONEYTYPE.MONEYTYPE_CSJIFENG, 400L);
        if (!this.IsClickBossEffent && canCallBoss)
        {
            this.SetAnimState(this.m_BossEff, true);
        }
    }

    /// <summary>
    /// Once the battle starts the start button is hidden, which is the state OnBtnClick requires
    /// before it opens the boss rank UI or DingShen.
    /// </summary>
    private void UpdateJuHunUIBtn(bool IsBattle)
    {
        if (IsBattle && this.m_JuHunStartBtn.activeSelf && this.m_JuHunStartBtn.activeSelf)
        {
            this.m_JuHunStartBtn.SetActive(false);
        }
        this.UpdateCopySceneScore();
    }

    /// <summary>
    /// An encourage total below 10 enables the animation, and exactly 10 stops it, resets the child
    /// "kongzhi" rotation and hides the hint. Any other total leaves the animator as it is.
    /// </summary>
    private void CheckPeaceMiJingBtnAnimation()
    {
        int encourageCount1 = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMissionDataId_985);
        int encourageCount2 = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMissionDataId_986);
        if (encourageCount1 + encourageCount2 < 10 && !this.ExpEncourage.GetComponent<Animator>().isActiveAndEnabled)
        {
            this.ExpEncourage.GetComponent<Animator>().enabled = true;
        }
        if (encourageCount1 + encourageCount2 == 10 && this.ExpEncourage.GetComponent<Animator>().isActiveAndEnabled)
        {
            this.ExpEncourage.GetComponent<Animator>().enabled = false;
            this.ExpEncourage.transform.Find("kongzhi").transform.rotation = new Quaternion(0f, 0f, 0f, 0f);
            if (this.ExpEncourageHint.activeSelf)
            {
                this.ExpEncourageHint.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Applies the same start and stop pattern to each exp button: the potion animates while
    /// ExpPotion is 0, the encourage button while the total is below 10, and the shouhu button
    /// while the equipped rate is 0. Each call runs several GetComponent lookups per frame while
    /// the trio is visible.
    /// </summary>
    private void CheckExpButtonAnimation()
    {
        ExpCSData expCSData = GameManager.gameManager.PlayerDataPool.ExpCSData;
        if (expCSData.ExpPotion == 0 && !this.ExpPotion.GetComponent<Animator>().isActiveAndEnabled)
        {
            this.ExpPotion.GetComponent<Animator>().enabled = true;
        }
        if (expCSData.ExpPotion > 0 && this.ExpPotion.GetComponent<Animator>().isActiveAndEnabled)
        {
            this.ExpPotion.GetComponent<Animator>().enabled = false;
            this.ExpPotion.transform.Find("kongzhi").transform.rotation = new Quaternion(0f, 0f, 0f, 0f);
            if (this.ExpPotionHint.activeSelf)
            {
                this.ExpPotionHint.SetActive(false);
            }
        }
        int encourageCount1 = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMissionDataId_985);
        int encourageCount2 = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMissionDataId_986);
        if (encourageCount1 + encourageCount2 < 10 && !this.ExpEncourage.GetComponent<Animator>().isActiveAndEnabled)
        {
            this.ExpEncourage.GetComponent<Animator>().enabled = true;
        }
        if (encourageCount1 + encourageCount2 == 10 && this.ExpEncourage.GetComponent<Animator>().isActiveAndEnabled)
        {
            this.ExpEncourage.GetComponent<Animator>().enabled = false;
            this.ExpEncourage.transform.Find("kongzhi").transform.rotation = new Quaternion(0f, 0f, 0f, 0f);
            if (this.ExpEncourageHint.activeSelf)
            {
                this.ExpEncourageHint.SetActive(false);
            }
        }
        int equipedShouHuExpRate = ExpCopySceneStageUILogic.GetEquipedShouHuExpRate();
        if (equipedShouHuExpRate == 0 && !this.ExpShouHu.GetComponent<Animator>().isActiveAndEnabled)
        {
            this.ExpShouHu.GetComponent<Animator>().enabled = true;
        }
        if (equipedShouHuExpRate > 0 && this.ExpShouHu.GetComponent<Animator>().isActiveAndEnabled)
        {
            this.ExpShouHu.GetComponent<Animator>().enabled = false;
            this.ExpShouHu.transform.Find("kongzhi").transform.rotation = new Quaternion(0f, 0f, 0f, 0f);
            if (this.ExpShouHuHint.activeSelf)
            {
                this.ExpShouHuHint.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Mirrors CheckExpButtonAnimation with SealCSData values, with Buff playing the role of the
    /// encourage count. It toggles the shared ExpPotionHint and ExpEncourageHint objects, the same
    /// ones InitSealCopyScene shows, and reuses the ExpShouHu button.
    /// </summary>
    private void CheckSealButtonAnimation()
    {
        SealCSData sealCSData = GameManager.gameManager.PlayerDataPool.SealCSData;
        if (sealCSData.ExpPotion == 0 && !this.SealPotion.GetComponent<Animator>().isActiveAndEnabled)
        {
            this.SealPotion.GetComponent<Animator>().enabled = true;
        }
        if (sealCSData.ExpPotion > 0 && this.SealPotion.GetComponent<Animator>().isActiveAndEnabled)
        {
            this.SealPotion.GetComponent<Animator>().enabled = false;
            this.SealPotion.transform.Find("kongzhi").transform.rotation = new Quaternion(0f, 0f, 0f, 0f);
            if (this.ExpPotionHint.activeSelf)
            {
                this.ExpPotionHint.SetActive(false);
            }
        }
        if (sealCSData.Buff < 10 && !this.SealEncourage.GetComponent<Animator>().isActiveAndEnabled)
        {
            this.SealEncourage.GetComponent<Animator>().enabled = true;
        }
        if (sealCSData.Buff == 10 && this.SealEncourage.GetComponent<Animator>().isActiveAndEnabled)
        {
            this.SealEncourage.GetComponent<Animator>().enabled = false;
            this.SealEncourage.transform.Find("kongzhi").transform.rotation = new Quaternion(0f, 0f, 0f, 0f);
            if (this.ExpEncourageHint.activeSelf)
            {
                this.ExpEncourageHint.SetActive(false);
            }
        }
        int equipedShouHuExpRate = ExpCopySceneStageUILogic.GetEquipedShouHuExpRate();
        if (equipedShouHuExpRate == 0 && !this.ExpShouHu.GetComponent<Animator>().isActiveAndEnabled)
        {
            this.ExpShouHu.GetComponent<Animator>().enabled = true;
        }
        if (equipedShouHuExpRate > 0 && this.ExpShouHu.GetComponent<Animator>().isActiveAndEnabled)
        {
            this.ExpShouHu.GetComponent<Animator>().enabled = false;
            this.ExpShouHu.transform.Find("kongzhi").transform.rotation = new Quaternion(0f, 0f, 0f, 0f);
            if (this.ExpShouHuHint.activeSelf)
            {
                this.ExpShouHuHint.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Guild battle layout. CopySceneId 500 is what activates UpdateGuildBattleTimeLabel each
    /// frame, and both base widgets, the map entry button and the time block are shown.
    /// </summary>
    public void InitGBRankUI()
    {
        this.SetAllBtnActiveFalse();
        if (!this.CopySceneRank.activeSelf)
        {
            this.CopySceneRank.SetActive(true);
        }
        if (!this.ExitBtn.activeSelf)
        {
            this.ExitBtn.SetActive(true);
        }
        this.CopySceneId = 500;
        if (!this.BaseRed.gameObject.activeSelf)
        {
            this.BaseRed.gameObject.SetActive(true);
        }
        if (!this.BaseBlue.gameObject.activeSelf)
        {
            this.BaseBlue.gameObject.SetActive(true);
        }
        if (!this.m_shilizhanMapEnterBtn.activeSelf)
        {
            this.m_shilizhanMapEnterBtn.SetActive(true);
        }
        if (!this.GuildBattleTime.activeSelf)
        {
            this.GuildBattleTime.SetActive(true);
        }
        this.IsOpenCopySceneRank = true;
        this.BtnList.RepositionNow = true;
        // Picks string 1672045 when the player's guild is the red guild and 1672046 otherwise. It
        // then wraps that string in format 14032 and shows it both as a tip and as a local
        // team-chat line.
        string tips = (GameManager.gameManager.PlayerDataPool.GuildId != this.GuildManager.GuildBattle.RedGuildGuid) ? StrDictionary.GetClientDictionaryString(1672046, new object[0]) : StrDictionary.GetClientDictionaryString(1672045, new object[0]);
        tips = StrDictionary.GetClientDictionaryString(14032, new object[]
        {
            tips
        });
        MessageTipManager.ShowTips(tips);
        GameManager.gameManager.ChatManager.AddLocalChat(EChannalType.CHANNAL_TEAM, tips, null, null);
        // Fills the base bars and the timer at once instead of waiting for the first guild battle
        // event or frame.
        this.UpdateBaseHp();
        this.UpdateGuildBattleTimeLabel();
    }

    /// <summary>
    /// Boss-scene layout built up from an empty state. After CleanUp, visibility of each extra
    /// button depends on the current scene or scene class. The quick-exit flag is decided last,
    /// through CanQuickLeaveScene.
    /// </summary>
    public void InitBossScenePanel()
    {
        this.CleanUp();
        // CleanUp already calls SetAllBtnActiveFalse, so this second call finds nothing left to
        // hide.
        this.SetAllBtnActiveFalse();
        if (!this.CopySceneRank.activeSelf)
        {
            this.CopySceneRank.SetActive(true);
        }
        if (!this.ExitBtn.activeSelf)
        {
            this.ExitBtn.SetActive(true);
        }
        if (this.m_BtnPotion.activeSelf)
        {
            this.m_BtnPotion.SetActive(false);
        }
        // Scenes 131 to 134 get the single encourage button layout.
        if (GameManager.gameManager.RunningScene == 131 || GameManager.gameManager.RunningScene == 132 || GameManager.gameManager.RunningScene == 133 || GameManager.gameManager.RunningScene == 134)
        {
            this.InitPeaceMiJingCopyScene();
        }
        // Both YiLuoZhanJing and TaiChuGuKuang scene classes show button 13 (DelScenePoint).
        if (Utils.IsInYiLuoZhanJing(GameManager.gameManager.PlayerDataPool.CurSceneClassId) && !this.ButtonList[13].activeSelf)
        {
            this.ButtonList[13].SetActive(true);
        }
        if (Utils.IsInTaiChuGuKuang(GameManager.gameManager.PlayerDataPool.CurSceneClassId) && !this.ButtonList[13].activeSelf)
        {
            this.ButtonList[13].SetActive(true);
        }
        if (Utils.IsShenMoPanel(GameManager.gameManager.PlayerDataPool.CurSceneClassId) && !this.ButtonList[17].activeSelf)
        {
            this.ButtonList[17].SetActive(true);
        }
        // In ZhanJia scenes, button 15 (ZhanJiaUI) is considered only while hidden. It is shown
        // when the inherit section id has reached the number of FB_TheInherit rows and the player
        // level is at least 500; otherwise it is hidden.
        if (Utils.IsInZhanJiaCS(GameManager.gameManager.PlayerDataPool.CurSceneClassId))
        {
            if (!this.ButtonList[15].activeSelf)
            {
                List<FB_TheInherit> inheritList = FB_TheInheritProvider.Instance.ListData;
                if (GameManager.gameManager.PlayerDataPool.InheritData.SectionId >= inheritList.Count)
                {
                    if (GameManager.Instance.PlayerDataPool.AttrData.Level >= 500)
                    {
                        this.ButtonList[15].SetActive(true);
                        this.CheckZhanJiaRedPoint();
                    }
                    else
                    {
                        this.ButtonList[15].SetActive(false);
                    }
                }
                else
                {
                    this.ButtonList[15].SetActive(false);
                }
            }
            // Restores the next button if ShowNextBtn was set by an earlier first victory.
            this.InitZhanJiaCSNextBtn();
        }
        // Scene class 601 gets the damage button; clicking it in running scene 601 opens the
        // WangHuo result UI instead of the damage panel.
        if (GameManager.gameManager.PlayerDataPool.CurSceneClassId == 601 && !this.ButtonList[2].activeSelf)
        {
            this.ButtonList[2].SetActive(true);
        }
        // Re-lays the grid at once rather than on the next update, so DelayRestPos can move the
        // QingXuan button after this layout.
        this.BtnList.Reposition();
        if (GameManager.Instance.RunningScene == 1650)
        {
            if (GameManager.gameManager.PlayerDataPool.CSQingXuanData.Bossing)
            {
                this.m_QingXuanGoToBossBtn.SetActive(true);
                // The position is applied after the end of the frame by DelayRestPos.
                base.AddAndProcessCoroutine(this.DelayRestPos());
            }
        }
        else
        {
            this.m_QingXuanGoToBossBtn.SetActive(false);
        }
        // Scenes that allow a quick exit make the exit button leave without a confirm box.
        this.m_bImmediateExit = this.CanQuickLeaveScene();
    }

    private void OnDelScenePointBtnClick()
    {
        this.BossData.RequestDelScenePoint();
    }

    /// <summary>
    /// Decides quick exit from the current scene class. Class 100 returns true, while MoXiangYa,
    /// ZhanJia and classes 120 to 123 return false. Any other class returns true unless a world
    /// boss row uses it as its SceneID.
    /// </summary>
    private bool CanQuickLeaveScene()
    {
        int curSceneClassId = GameManager.gameManager.PlayerDataPool.CurSceneClassId;
        int vipLvl = GameManager.gameManager.PlayerDataPool.VipLvl;
        if (curSceneClassId == 100)
        {
            return true;
        }
        if (Utils.IsInMoXiangYa(curSceneClassId))
        {
            return false;
        }
        if (Utils.IsInZhanJiaCS(curSceneClassId))
        {
            return false;
        }
        if (curSceneClassId == 120 || curSceneClassId == 121 || curSceneClassId == 122 || curSceneClassId == 123)
        {
            return false;
        }
        FB_WorldBoss worldBoss = null;
        List<FB_WorldBoss> listData = FB_WorldBossProvider.Instance.ListData;
        for (int i = 0; i < listData.Count; i++)
        {
            if (listData[i].SceneID == curSceneClassId)
            {
                worldBoss = listData[i];
                break;
            }
        }
        // For example, a class listed in FB_WorldBoss yields false, so leaving asks for
        // confirmation; an unlisted class yields true.
        return worldBoss == null;
    }

    private void SetQuickExitScene(bool bActive)
    {
        this.m_bImmediateExit = bActive;
    }

    /// <summary>
    /// Shows the damage button and places it at x -300 during activity 31, otherwise at x -80. With
    /// cached ranks present, the panel is opened through OnBtnClick and then forced to the opposite
    /// of IsActive. A false argument also starts a ten-second coroutine that hides the panel and
    /// the button and drops the ranks.
    /// </summary>
    public void ShowDamageRankPanel(bool IsActive)
    {
        if (!this.ButtonList[2].activeSelf)
        {
            this.ButtonList[2].SetActive(true);
        }
        // Activity 31 shifts the button to -300, the same offset InitGuildRefineForceUI uses.
        if (ActivityUtils.IsActivityTime(31))
        {
            this.ButtonList[2].transform.localPosition = new Vector3(-300f, 0f, 0f);
        }
        else
        {
            this.ButtonList[2].transform.localPosition = new Vector3(-80f, 0f, 0f);
        }
        if (this.m_RankList.Count > 0)
        {
            this.OnBtnClick(CopySceneRankUILogic.ClickType.Damage);
            if (this.InfoPanelList[2].activeSelf == IsActive)
            {
                this.InfoPanelList[2].SetActive(!IsActive);
            }
        }
        if (!IsActive)
        {
            base.AddAndProcessCoroutine(this.CloseDamageRankPanel());
        }
    }

    /// <summary>
    /// WaitForSeconds uses scaled time, so a changed time scale stretches or shortens the
    /// ten-second delay.
    /// </summary>
    private IEnumerator CloseDamageRankPanel()
    {
        yield return new WaitForSeconds(10f);
        if (this.ButtonList[2].activeSelf)
        {
            this.ButtonList[2].SetActive(false);
        }
        if (this.InfoPanelList[2].activeSelf)
        {
            this.InfoPanelList[2].SetActive(false);
        }
        this.m_RankList.Clear();
        yield break;
    }

    /// <summary>
    /// HP values are treated as percentages: 45 becomes a 0.45 bar, and anything above 100 is
    /// clamped to full. Each base's "WuDi" marker shows while the other side's points are below
    /// MaxPoint.
    /// </summary>
    public void UpdateBaseHp()
    {
        bool isRedGuild = GameManager.gameManager.PlayerDataPool.GuildId == this.GuildManager.GuildBattle.RedGuildGuid;
        int redHp = this.GuildManager.GuildBattle.RedHp;
        Transform redTransform = this.BaseRed.transform;
        Transform child = redTransform.Find("Hp");
        if (child != null)
        {
            UIProgressBar redProgressBar = child.GetComponent<UIProgressBar>();
            if (redProgressBar != null)
            {
                redProgressBar.Set(Mathf.Clamp01((float)redHp / 100f), true);
            }
        }
        child = redTransform.Find("WuDi");
        if (child != null)
        {
            child.gameObject.SetActive(this.GuildManager.GuildBattle.BluePoint < this.GuildManager.GuildBattle.MaxPoint);
        }
        child = redTransform.Find("Name");
        if (child != null)
        {
            // The red base's name is 1672047 when the player is on the red guild and 1672048
            // otherwise. The blue base gets the opposite, so the player's own side always shows
            // 1672047.
            UIManager.SetLabel(child.GetComponent<UILabel>(), (!isRedGuild) ? StrDictionary.GetClientDictionaryString(1672048, new object[0]) : StrDictionary.GetClientDictionaryString(1672047, new object[0]));
        }
        int blueHp = this.GuildManager.GuildBattle.BlueHp;
        Transform blueTransform = this.BaseBlue.transform;
        child = blueTransform.Find("Hp");
        if (child != null)
        {
            UIProgressBar blueProgressBar = child.GetComponent<UIProgressBar>();
            if (blueProgressBar != null)
            {
                blueProgressBar.Set(Mathf.Clamp01((float)blueHp / 100f), true);
            }
        }
        child = blueTransform.Find("WuDi");
        if (child != null)
        {
            child.gameObject.SetActive(this.GuildManager.GuildBattle.RedPoint < this.GuildManager.GuildBattle.MaxPoint);
        }
        child = blueTransform.Find("Name");
        if (child != null)
        {
            UIManager.SetLabel(child.GetComponent<UILabel>(), (!isRedGuild) ? StrDictionary.GetClientDictionaryString(1672047, new object[0]) : StrDictionary.GetClientDictionaryString(1672048, new object[0]));
        }
    }

    private void UpdateGuildBattleTimeLabel()
    {
        // Only the guild battle layout, which sets CopySceneId to 500, uses this timer.
        if (this.CopySceneId != 500)
        {
            return;
        }
        string leftTime = UITool.GetLeftTime(this.GuildManager.GuildBattle.EndTime);
        // The server clock is in milliseconds here. With 9500 ms left, seconds is 9, and a past
        // end time gives 0.
        int leftSeconds = Mathf.Max(0, (int)((this.GuildManager.GuildBattle.EndTime - ServerTimeHelper.CurServerTime) / 1000L));
        // Fires the enter countdown once, inside the last ten seconds, and only while the battle
        // has not begun.
        if (leftSeconds <= 10 && !this.GuildManager.GuildBattle.IsGuildBattleBegin && !this.countDownFlag)
        {
            CopySceneRankUILogic.OnShowTowerCountDownEnterPanel(leftSeconds);
            this.countDownFlag = true;
        }
        UIManager.SetLabel(this.GuildBattleTimeLabel, leftTime);
        if (this.GuildManager.GuildBattle.IsGuildBattleBegin)
        {
            // String 14210 labels the timer after the battle begins and 14209 before it.
            this.GuildBattleLeftTime.text = StrDictionary.GetClientDictionaryString(14210, new object[0]);
        }
        else
        {
            this.GuildBattleLeftTime.text = StrDictionary.GetClientDictionaryString(14209, new object[0]);
        }
    }

    /// <summary>
    /// Takes the display name from copy scene row 500, using an empty string when that row is
    /// missing, and sends it with the seconds left.
    /// </summary>
    private static void OnShowTowerCountDownEnterPanel(int param)
    {
        FB_CopySceneLimit copySceneLimit = FB_CopySceneLimitProvider.Instance.GetDataById(500);
        string name = (copySceneLimit == null) ? "" : copySceneLimit.Name;
        CEventManager.Instance.FireEvent<int, string>(EEventType.Event_UpdateTowerCountDownEnterPanel, param, name, null);
    }

    /// <summary>
    /// Compares the clicked object with the two base sprites; any other object does nothing. Target
    /// coordinates come from client config rows 2019 and 2020 for red and 2021 and 2022 for blue.
    /// </summary>
    public void OnGuildBattleBaseBtnClick(GameObject go)
    {
        if (go == this.BaseRed.gameObject)
        {
            float posX = FB_ClientConfigProvider.Instance.GetDataById(2019).Param;
            float posZ = FB_ClientConfigProvider.Instance.GetDataById(2020).Param;
            GameManager.gameManager.PlayerDataPool.MiniMapData.StartShiLiMoveTo(posX, posZ);
        }
        else if (go == this.BaseBlue.gameObject)
        {
            float posX = FB_ClientConfigProvider.Instance.GetDataById(2021).Param;
            float posZ = FB_ClientConfigProvider.Instance.GetDataById(2022).Param;
            GameManager.gameManager.PlayerDataPool.MiniMapData.StartShiLiMoveTo(posX, posZ);
        }
    }

    /// <summary>
    /// Starts a ten-step countdown driven by a repeating timer calling UpdateTime. The first value
    /// is written at once, so the label reads 10, then 9 down to 0, and then the rank countdown
    /// takes over.
    /// </summary>
    public void StartCountDown()
    {
        this.nTimeId = base.CreateAndAddTimer(0f, 1f, -1, false, new Timer.ProcessOnceCallBack(this.UpdateTime), null, null, null);
        this.m_counter = 10;
        this.UpdateCountDownTxt(this.m_counter);
        this.m_AutoExitLabel.gameObject.SetActive(true);
    }

    private void UpdateTime(object obj)
    {
        this.m_counter--;
        this.UpdateCountDownTxt(this.m_counter);
        // Stops at zero exactly once: the counter becomes -1 before CountDownEnd removes the
        // timer, so a late tick cannot end it twice.
        if (this.m_counter <= 0 && this.m_counter != -1)
        {
            this.m_counter = -1;
            this.CountDownEnd();
        }
    }

    /// <summary>
    /// Formats string 10319 with the remaining seconds into the auto-exit label.
    /// </summary>
    public void UpdateCountDownTxt(int counter)
    {
        StringBuilder stringBuilder = new StringBuilder();
        stringBuilder.Append(StrDictionary.GetClientDictionaryString(10319, new object[]
        {
            counter
        }));
        this.m_AutoExitLabel.text = stringBuilder.ToString();
        stringBuilder = null;
    }

    public void CountDownEnd()
    {
        this.m_AutoExitLabel.gameObject.SetActive(false);
        // Removes the ten-step timer before starting the five-step rank timer, so the two
        // countdowns never run at the same time.
        base.RemoveTimer(this.nTimeId);
        this.StartRankCountDown();
    }

    /// <summary>
    /// Five-step countdown shown while the gas refining rank panel is open. It requests the ranking
    /// immediately, and at zero CountRankDownEnd closes the panel and removes this timer.
    /// </summary>
    public void StartRankCountDown()
    {
        this.nRankTimeId = base.CreateAndAddTimer(0f, 1f, -1, false, new Timer.ProcessOnceCallBack(this.UpdateRankTime), null, null, null);
        this.m_RankCounter = 5;
        this.UpdateRankCountDownTxt(this.m_RankCounter);
        // The panel itself appears only when the ranking list arrives through
        // GuildGasRefiningRankInit.
        this.GuildGasRefiningRankBtnOnClick();
        this.m_RankExitLabel.gameObject.SetActive(true);
    }

    private void UpdateRankTime(object obj)
    {
        this.m_RankCounter--;
        this.UpdateRankCountDownTxt(this.m_RankCounter);
        if (this.m_RankCounter <= 0 && this.m_RankCounter != -1)
        {
            this.m_RankCounter = -1;
            this.CountRankDownEnd();
        }
    }

    public void UpdateRankCountDownTxt(int counter)
    {
        StringBuilder stringBuilder = new StringBuilder();
        stringBuilder.Append(StrDictionary.GetClientDictionaryString(2011200, new object[]
        {
            counter
        }));
        this.m_RankExitLabel.text = stringBuilder.ToString();
        stringBuilder = null;
    }

    public void CountRankDownEnd()
    {
        this.m_RankExitLabel.gameObject.SetActive(false);
        this.GuildGasRefiningRankCloseOnClick();
    }

    /// <summary>
    /// Gas refining layout. The exit button leaves without a confirm box, the refining buttons
    /// show, and the refining countdown starts hidden until HideGuildRefineForceUI runs.
    /// </summary>
    public void InitGuildRefineForceUI()
    {
        this.SetAllBtnActiveFalse();
        this.m_bImmediateExit = true;
        if (!this.CopySceneRank.activeSelf)
        {
            this.CopySceneRank.SetActive(true);
        }
        if (!this.ExitBtn.activeSelf)
        {
            this.ExitBtn.SetActive(true);
        }
        if (!this.GuildGasRefiningBtns.activeSelf)
        {
            this.GuildGasRefiningBtns.SetActive(true);
        }
        if (this.GuildGasRefiningCountDown.activeSelf)
        {
            this.GuildGasRefiningCountDown.SetActive(false);
        }
        // SetAllBtnActiveFalse has just run, so the damage button moves only if something outside
        // this method kept it visible.
        if (this.ButtonList[2].gameObject.activeSelf)
        {
            this.ButtonList[2].transform.localPosition = new Vector3(-300f, 0f, 0f);
        }
        // Clearing IsOpenCopySceneRank turns on the guild defence label refresh and the flag
        // effect expiry in Update.
        this.IsOpenCopySceneRank = false;
        this.IsOpenGuildDinner = false;
        this.ResetGuildRefineForcePanel();
        this.BtnList.RepositionNow = true;
    }

    /// <summary>
    /// Starts the two-minute refining countdown shown by Update and hides the exit button until
    /// HideGuildGasRefiningCountDown shows it again.
    /// </summary>
    public void HideGuildRefineForceUI()
    {
        if (!this.GuildGasRefiningCountDown.activeSelf)
        {
            this.GuildGasRefiningCountDown.SetActive(true);
        }
        // Stores server time plus 120 seconds as DateTime ticks, the form Update compares against.
        this.GasEndTime = new DateTime(ServerTimeHelper.CurServerTime * 10000L).AddSeconds(120.0).Ticks;
        if (this.m_exitBtn.activeSelf)
        {
            this.m_exitBtn.SetActive(false);
        }
    }

    private void HideGuildGasRefiningCountDown()
    {
        if (this.GuildGasRefiningCountDown.activeSelf)
        {
            this.GuildGasRefiningCountDown.SetActive(false);
        }
        if (!this.m_exitBtn.activeSelf)
        {
            this.m_exitBtn.SetActive(true);
        }
    }

    /// <summary>
    /// Guild defence layout. It shows the damage button and all three flags, copies positions and
    /// HP from GuildDefenceBattle, then fills the labels and bars.
    /// </summary>
    public void InitGuildDefenceUI()
    {
        this.SetAllBtnActiveFalse();
        this.m_bImmediateExit = false;
        if (!this.CopySceneRank.activeSelf)
        {
            this.CopySceneRank.SetActive(true);
        }
        if (!this.ExitBtn.activeSelf)
        {
            this.ExitBtn.SetActive(true);
        }
        if (!this.ButtonList[2].activeSelf)
        {
            this.ButtonList[2].SetActive(true);
        }
        for (int i = 0; i < this.FlagList.Count; i++)
        {
            if (!this.FlagList[i].gameObject.activeSelf)
            {
                this.FlagList[i].gameObject.SetActive(true);
            }
        }
        // With IsOpenCopySceneRank false, Update keeps the defence next-time label ticking and
        // UpdateFlagEffect expires hit effects.
        this.IsOpenCopySceneRank = false;
        this.IsOpenGuildDinner = false;
        // FlagPosX, FlagPosZ and FlagHp on the defence battle must each hold at least three
        // entries, since every slot of the three-element arrays is read.
        for (int j = 0; j < this.FlagHp.Length; j++)
        {
            this.FlagPosList[j] = new Vector3((float)this.GuildManager.GuildDefenceBattle.FlagPosX[j], 0f, (float)this.GuildManager.GuildDefenceBattle.FlagPosZ[j]);
            this.FlagHp[j] = this.GuildManager.GuildDefenceBattle.FlagHp[j];
        }
        // HP was just copied, so InitFlagHp sees no drop and plays no hit effect on entry.
        this.ResetGuildDefencePanel();
        this.BtnList.RepositionNow = true;
    }

    /// <summary>
    /// Handler for Event_UpdateGuildDefence. It refreshes the timer text, compares new HP against
    /// the stored values to trigger hit effects, and redraws the flags.
    /// </summary>
    private void ResetGuildDefencePanel()
    {
        this.SetGuildDefenceNextTime();
        this.InitFlagHp(this.GuildManager.GuildDefenceBattle.FlagHp);
        this.InitFlagHpPanel();
    }

    private void ResetGuildRefineForcePanel()
    {
    }

    /// <summary>
    /// Compares new HP with the stored value per slot, for up to three slots or fewer if the list
    /// is shorter. Negative values count as 0.
    /// </summary>
    private void InitFlagHp(List<int> flagHpList)
    {
        for (int i = 0; i < 3; i++)
        {
            if (i >= flagHpList.Count)
            {
                break;
            }
            int hp = Mathf.Max(0, flagHpList[i]);
            // Only a drop that leaves the flag alive plays the effect for 1.5 seconds. 80 to 60
            // plays it, while 60 to 0 and any rise do not.
            if (hp < this.FlagHp[i] && hp > 0)
            {
                this.FlagEndTime[i] = Time.time + 1.5f;
                if (!this.FlagEffect[i].activeSelf)
                {
                    this.FlagEffect[i].SetActive(true);
                }
            }
            this.FlagHp[i] = hp;
        }
        this.InitFlagHpPanel();
    }

    /// <summary>
    /// Runs only in non-rank modes such as guild defence. Effects whose deadline has passed are
    /// hidden and their slot is set back to -1.
    /// </summary>
    private void UpdateFlagEffect()
    {
        if (this.IsOpenCopySceneRank || this.IsOpenCopySceneRank)
        {
            return;
        }
        for (int i = 0; i < this.FlagEndTime.Length; i++)
        {
            if (this.FlagEndTime[i] >= 0f && this.FlagEndTime[i] < Time.time)
            {
                if (this.FlagEffect[i].activeSelf)
                {
                    this.FlagEffect[i].SetActive(false);
                }
                this.FlagEndTime[i] = -1f;
            }
        }
    }

    /// <summary>
    /// Swaps the rank strip for the dinner block and marks dinner open, so Update keeps calling
    /// RefreshGuildDinnerUI.
    /// </summary>
    public void InitGuildDinnerUI()
    {
        if (this.CopySceneRank.activeSelf)
        {
            this.CopySceneRank.SetActive(false);
        }
        if (!this.GuildDinner.activeSelf)
        {
            this.GuildDinner.SetActive(true);
        }
        this.IsOpenCopySceneRank = false;
        this.IsOpenGuildDinner = true;
    }

    /// <summary>
    /// Shows the dinner block only when all conditions hold: the player is in a guild with member
    /// data loaded, the guild's dinner food reaches the required amount, mission data 663 equals
    /// today, and the current time is inside activity 28's first window. In any other case the
    /// block is hidden and IsOpenGuildDinner goes false, which stops the per-frame refresh.
    /// </summary>
    private void RefreshGuildDinnerUI()
    {
        if (GameManager.gameManager.PlayerDataPool.GuildId > 0L && GameManager.gameManager.GuildManager.m_GuildContainerForMem != null)
        {
            DateTime dateTime = new DateTime(ServerTimeHelper.CurServerTime * 10000L);
            // Today is packed as a YYMMDD integer (two-digit year, month, day) so it compares
            // directly with mission data 663.
            int today = dateTime.Year % 100 * 10000 + dateTime.Month * 100 + dateTime.Day;
            // 100 is the fallback requirement when food box row 1 is missing.
            int needFoods = 100;
            FB_GuildFoodBox foodBox = FB_GuildFoodBoxProvider.Instance.GetDataById(1);
            if (foodBox != null)
            {
                needFoods = foodBox.Foods;
            }
            if (GameManager.gameManager.GuildManager.CurGuild.Dinner >= needFoods && today == GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMissionDataId_663))
            {
                FB_ActivityBase activityBase = FB_ActivityBaseProvider.Instance.GetDataById(28);
                if (activityBase != null)
                {
                    // Open and end times are HHMM integers. 1930 splits into hour 19 and minute
                    // 30.
                    int openHour = activityBase.GetOpenTimeList(0) / 100;
                    int openMinute = activityBase.GetOpenTimeList(0) - openHour * 100;
                    int endHour = activityBase.GetEndTimeList(0) / 100;
                    int endMinute = activityBase.GetEndTimeList(0) - endHour * 100;
                    DateTime openTime = new DateTime(dateTime.Year, dateTime.Month, dateTime.Day, openHour, openMinute, 0);
                    DateTime endTime = new DateTime(dateTime.Year, dateTime.Month, dateTime.Day, endHour, endMinute, 0);
                    // Only a window of exactly 20 minutes is accepted; any other length hides the
                    // block as if it were outside the window.
                    if ((endTime - openTime).TotalMinutes == 20.0 && dateTime >= openTime && dateTime <= endTime)
                    {
                        if (!this.GuildDinner.activeSelf)
                        {
                            this.GuildDinner.SetActive(true);
                        }
                        this.IsOpenGuildDinner = true;
                        // The 20 minutes are split into 5-minute stages. For example, 11 minutes
                        // after opening gives stage 11 / 5 + 1 = 3.
                        int stage = (dateTime - openTime).Minutes / 5 + 1;
                        int leftSecond = 60 - dateTime.Second;
                        // Minutes left in the current stage, not counting the running minute. In
                        // stage 3 at 11 minutes 15 seconds it gives 15 - 11 - 1 = 3, and
                        // leftSecond is 45.
                        int leftMinute = 5 * stage - (dateTime - openTime).Minutes - 1;
                        if (leftSecond == 0)
                        {
                            leftMinute++;
                        }
                        StringBuilder stringBuilder = MyStrBuilder.Get();
                        // The stage text uses string id 10222 + stage, so stages 1 to 4 use 10223
                        // to 10226. It is followed by ":" and the seconds, padded to two digits
                        // below 10.
                        stringBuilder.Append(StrDictionary.GetClientDictionaryString(stage + 10222, new object[]
                        {
                            leftMinute.ToString()
                        }));
                        stringBuilder.Append((leftSecond >= 10) ? ":" : ":0");
                        stringBuilder.Append(leftSecond);
                        string value = stringBuilder.ToString();
                        MyStrBuilder.Recycle(stringBuilder);
                        this.GuildDinnerLabel.text = value;
                    }
                    else
                    {
                        if (this.GuildDinner.activeSelf)
                        {
                            this.GuildDinner.SetActive(false);
                        }
                        this.IsOpenGuildDinner = false;
                    }
                }
            }
            else
            {
                if (this.GuildDinner.activeSelf)
                {
                    this.GuildDinner.SetActive(false);
                }
                this.IsOpenGuildDinner = false;
            }
        }
        else
        {
            if (this.GuildDinner.activeSelf)
            {
                this.GuildDinner.SetActive(false);
            }
            this.IsOpenGuildDinner = false;
        }
    }

    /// <summary>
    /// All info panels are closed first, and the previous type is kept so a second Damage click
    /// acts as a toggle. Fight and Record have no case, so clicking them only records the type;
    /// UpdateRank later uses it to refresh the record panel.
    /// </summary>
    private void OnBtnClick(CopySceneRankUILogic.ClickType type)
    {
        this.ClearAllPanel();
        CopySceneRankUILogic.ClickType lastClickType = this.CurClickType;
        this.CurClickType = type;
        // ClickType values 0 to 2 equal InfoPanelList indices; only the Damage case uses this
        // index.
        int panelIndex = (int)type;
        switch (this.CurClickType)
        {
            case CopySceneRankUILogic.ClickType.Damage:
                // A repeated Damage click leaves the panel closed, because ClearAllPanel already
                // ran, and resets the type to Invalid so the next click opens it again.
                if (lastClickType != this.CurClickType)
                {
                    // In running scene 601 the damage button opens the WangHuo result UI instead
                    // of the panel.
                    if (GameManager.gameManager.RunningScene == 601)
                    {
                        UIManager.ShowUI(UIInfo.WangHuoBattleURResultUI, null, Array.Empty<object>());
                        return;
                    }
                    if (panelIndex >= 0 && panelIndex < this.InfoPanelList.Count)
                    {
                        UIAnimationUtil.AddPopUIAnimation(PopUIDir.RIGHT_IN_AND_RIGHT_OUT, this.InfoPanelList[panelIndex], false, null, null);
                    }
                    this.InitDamagePanel();
                    return;
                }
                this.CurClickType = CopySceneRankUILogic.ClickType.Invalid;
                return;
            case CopySceneRankUILogic.ClickType.ExpEncourage:
                if (this.ExpEncourageHint.activeSelf)
                {
                    this.ExpEncourageHint.SetActive(false);
                }
                // The value 3, 4 or 5 is sent with Event_OpenExpCSUI only from the ShowUI
                // callback, after the ExpCSOpUI window is available.
                UIManager.ShowUI(UIInfo.ExpCSOpUI, delegate (bool bSync, object[] vParams)
                {
                    CEventManager.Instance.FireEvent<int>(EEventType.Event_OpenExpCSUI, 3, null);
                }, Array.Empty<object>());
                return;
            case CopySceneRankUILogic.ClickType.ExpPotion:
                if (this.ExpEncourageHint.activeSelf)
                {
                    this.ExpPotionHint.SetActive(false);
                }
                UIManager.ShowUI(UIInfo.ExpCSOpUI, delegate (bool bSync, object[] vParams)
                {
                    CEventManager.Instance.FireEvent<int>(EEventType.Event_OpenExpCSUI, 4, null);
                }, Array.Empty<object>());
                return;
            case CopySceneRankUILogic.ClickType.ExpShouHu:
                if (this.ExpEncourageHint.activeSelf)
                {
                    this.ExpShouHuHint.SetActive(false);
                }
                if (ExpCopySceneStageUILogic.GetEquipedShouHuExpRate() > 0)
                {
                    MessageTipManager.ShowTips(StrDictionary.GetClientDictionaryString(60000020, new object[0]));
                    return;
                }
                UIManager.ShowUI(UIInfo.ExpCSOpUI, delegate (bool bSync, object[] vParams)
                {
                    CEventManager.Instance.FireEvent<int>(EEventType.Event_OpenExpCSUI, 5, null);
                }, Array.Empty<object>());
                return;
            // Clicking stops the boss effect for good via IsClickBossEffent. The boss rank UI
            // opens only after the start button has gone, otherwise tip 86013 is shown.
            case CopySceneRankUILogic.ClickType.JuHunBoss:
                if (this.m_BossEff.isActiveAndEnabled)
                {
                    this.SetAnimState(this.m_BossEff, false);
                    this.IsClickBossEffent = true;
                }
                if (!this.m_JuHunStartBtn.activeSelf)
                {
                    UIManager.ShowUI(UIInfo.BossRankUI, null, Array.Empty<object>());
                }
                else
                {
                    MessageTipManager.ShowTips(86013, Array.Empty<object>());
                }
                return;
            // DingShen follows the same rule: the confirm opens only after the battle start button
            // is hidden, otherwise tip 86015 is shown.
            case CopySceneRankUILogic.ClickType.JuHunDingShen:
                if (!this.m_JuHunStartBtn.activeSelf)
                {
                    this.JuHunDingShenBtnOnClick();
                    return;
                }
                MessageTipManager.ShowTips(86015, Array.Empty<object>());
                return;
            case CopySceneRankUILogic.ClickType.JuHunStart:
                this.JuHunStartBattleBtnOnClick();
                return;
            // BuildTower walks the player to the nearest free tower point.
            case CopySceneRankUILogic.ClickType.JuHunTower:
                this.BuildTower();
                return;
            // The seal cases open SealCSOpUI and send Event_OpenSealCSUI with the same 3, 4 and 5
            // values the exp cases use.
            case CopySceneRankUILogic.ClickType.SealEncourage:
                if (this.ExpEncourageHint.activeSelf)
                {
                    this.ExpEncourageHint.SetActive(false);
                }
                UIManager.ShowUI(UIInfo.SealCSOpUI, delegate (bool bSync, object[] vParams)
                {
                    CEventManager.Instance.FireEvent<int>(EEventType.Event_OpenSealCSUI, 3, null);
                }, Array.Empty<object>());
                return;
            case CopySceneRankUILogic.ClickType.SealPotion:
                if (this.ExpEncourageHint.activeSelf)
                {
                    this.ExpPotionHint.SetActive(false);
                }
                UIManager.ShowUI(UIInfo.SealCSOpUI, delegate (bool bSync, object[] vParams)
                {
                    CEventManager.Instance.FireEvent<int>(EEventType.Event_OpenSealCSUI, 4, null);
                }, Array.Empty<object>());
                return;
            case CopySceneRankUILogic.ClickType.SealShouHu:
                if (this.ExpEncourageHint.activeSelf)
                {
                    this.ExpShouHuHint.SetActive(false);
                }
                if (ExpCopySceneStageUILogic.GetEquipedShouHuExpRate() > 0)
                {
                    MessageTipManager.ShowTips(StrDictionary.GetClientDictionaryString(60000020, new object[0]));
                    return;
                }
                UIManager.ShowUI(UIInfo.SealCSOpUI, delegate (bool bSync, object[] vParams)
                {
                    CEventManager.Instance.FireEvent<int>(EEventType.Event_OpenSealCSUI, 5, null);
                }, Array.Empty<object>());
                return;
            case CopySceneRankUILogic.ClickType.DelScenePoint:
                this.OnDelScenePointBtnClick();
                return;
            case CopySceneRankUILogic.ClickType.ZhanJiaCSShopBtn:
                this.ZhanJiaBtnOnClick();
                return;
            case CopySceneRankUILogic.ClickType.ZhanJiaCSUIBtn:
                this.ZhanJiaUIBtnOnClick();
                return;
            case CopySceneRankUILogic.ClickType.ZhanJiaCSNextBtn:
                this.ZhanJiaCSNextBtnOnClick();
                return;
            // The ShenMo button runs the same handler as DelScenePoint.
            case CopySceneRankUILogic.ClickType.ShenMoBuyCountBtn:
                this.OnDelScenePointBtnClick();
                return;
            default:
                return;
        }
    }

    /// <summary>
    /// Scans group point rows 900 to 926 and keeps the nearest one whose slot bit is still free. It
    /// then paths there with ChangeSenceType 2 and no arrival callback; if no slot is free, the
    /// player does not move.
    /// </summary>
    public void BuildTower()
    {
        this.SetAnimState(this.m_TowerEff, false);
        if (this.m_JuHunTowerHint.activeSelf)
        {
            this.m_JuHunTowerHint.SetActive(false);
        }
        // 1E+08 acts as "no candidate yet"; any real distance in the scene replaces it.
        float minDistance = 1E+08f;
        int nearestId = -1;
        for (int i = 900; i < 927; i++)
        {
            FB_SceneGroupPoint point = FB_SceneGroupPointProvider.Instance.GetDataById(i);
            // Row i maps to slot bit i - 899, so rows 900 to 926 test bits 1 to 27 of mission data
            // 451.
            if (point != null && this.GetTowerType(i - 899))
            {
                // Distance is measured from the player's full position to the point at height 0.
                float distance = Vector3.Distance(Singleton<ObjManager>.GetInstance().MainPlayer.Position, new Vector3(point.PosX, 0f, point.PosZ));
                if (minDistance > distance)
                {
                    nearestId = i;
                    minDistance = distance;
                }
            }
        }
        if (nearestId != -1)
        {
            FB_SceneGroupPoint target = FB_SceneGroupPointProvider.Instance.GetDataById(nearestId);
            if (target != null)
            {
                AutoSearchPoint searchPoint = new AutoSearchPoint(target.SceneID, target.PosX, target.PosZ, -1);
                searchPoint.ChangeSenceType = 2;
                GameManager.gameManager.AutoSearch.BuildPath(searchPoint, false, false, 2f, null, new object[0]);
            }
        }
    }

    /// <summary>
    /// Returns true while bit Index of mission data 451 is clear, meaning the slot is free. With
    /// data 6 (binary 110), Index 1 gives 6 &amp; 2 = 2, so false, and Index 3 gives 6 &amp; 8 = 0,
    /// so true.
    /// </summary>
    public bool GetTowerType(int Index)
    {
        return (GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMissionDataId_451) & 1 << Index) == 0;
    }

    /// <summary>
    /// Shows the current DingShen cost in a confirm box; OK sends the request through
    /// StartDingShen.
    /// </summary>
    public void JuHunDingShenBtnOnClick()
    {
        int cost = (GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMissionDataId_445) + 1) * 50;
        MessageBoxLogic.OpenOKCancelBox(StrDictionary.GetClientDictionaryString_WithNameSex(86012, new object[]
        {
            cost
        }), null, new MessageBoxLogic.OnOKClick(this.StartDingShen), null, NGUIText.Alignment.Left, -1, (MessageBoxPriority)(-1), null, null, null);
    }

    /// <summary>
    /// AskType 1 is the request this class sends for DingShen.
    /// </summary>
    public void StartDingShen()
    {
        CG_JuHunCopyScene_Ask askMsg = new CG_JuHunCopyScene_Ask();
        askMsg.AskType = 1;
        NetworkSystem.Instance.SendMessage(askMsg);
    }

    /// <summary>
    /// Enters auto combat before any prompt, so cancelling the box below leaves the player in auto
    /// combat without a start request. With towers remaining, a confirm box shows the count; with
    /// none, the start request is sent at once.
    /// </summary>
    public void JuHunStartBattleBtnOnClick()
    {
        Singleton<ObjManager>.Instance.MainPlayer.EnterAutoCombat();
        // Example: 7 towers built leaves 3, and the box says so; 10 built goes straight to
        // StartAdd.
        int leftTower = 10 - GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMissionDataId_444);
        if (leftTower > 0)
        {
            MessageBoxLogic.OpenOKCancelBox(StrDictionary.GetClientDictionaryString_WithNameSex(86003, new object[]
            {
                leftTower
            }), null, new MessageBoxLogic.OnOKClick(this.StartAdd2), null, NGUIText.Alignment.Left, -1, (MessageBoxPriority)(-1), null, null, null);
        }
        else
        {
            this.StartAdd();
        }
    }

    /// <summary>
    /// AskType 4 starts the battle; StartAdd2 sends the same request after showing tip 86004.
    /// </summary>
    public void StartAdd()
    {
        CG_JuHunCopyScene_Ask askMsg = new CG_JuHunCopyScene_Ask();
        askMsg.AskType = 4;
        NetworkSystem.Instance.SendMessage(askMsg);
    }

    public void StartAdd2()
    {
        MessageTipManager.ShowTips(86004, Array.Empty<object>());
        CG_JuHunCopyScene_Ask askMsg = new CG_JuHunCopyScene_Ask();
        askMsg.AskType = 4;
        NetworkSystem.Instance.SendMessage(askMsg);
    }

    /// <summary>
    /// Hides every info panel but leaves CurClickType untouched; CloseAllPanel also resets it.
    /// </summary>
    private void ClearAllPanel()
    {
        for (int i = 0; i < this.InfoPanelList.Count; i++)
        {
            if (this.InfoPanelList[i].activeSelf)
            {
                this.InfoPanelList[i].gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Handler for Event_CloseAllCSRankPanel. Resetting the type means the next Damage click opens
    /// the panel instead of toggling it shut.
    /// </summary>
    private void CloseAllPanel()
    {
        this.ClearAllPanel();
        this.CurClickType = CopySceneRankUILogic.ClickType.Invalid;
    }

    /// <summary>
    /// Hides the mode-specific widgets shared by the layouts: buttons, flags, guild battle pieces,
    /// hints, JuHun and ZhanJia extras, and the QingXuan buttons. ExitBtn, ExpHint, the potion
    /// button, the dinner block and the refining countdown are left to the callers.
    /// </summary>
    private void SetAllBtnActiveFalse()
    {
        for (int i = 0; i < this.ButtonList.Count; i++)
        {
            // Indices 6, 7 and 9 keep whatever visibility they had; InitMarryInfo uses the same
            // exceptions.
            if (this.ButtonList[i].activeSelf && i != 7 && i != 9 && i != 6)
            {
                this.ButtonList[i].SetActive(false);
            }
        }
        for (int j = 0; j < this.FlagList.Count; j++)
        {
            if (this.FlagList[j].gameObject.activeSelf)
            {
                this.FlagList[j].gameObject.SetActive(false);
            }
        }
        if (this.m_shilizhanMapEnterBtn.activeSelf)
        {
            this.m_shilizhanMapEnterBtn.SetActive(false);
        }
        if (this.BaseRed.gameObject.activeSelf)
        {
            this.BaseRed.gameObject.SetActive(false);
        }
        if (this.BaseBlue.gameObject.activeSelf)
        {
            this.BaseBlue.gameObject.SetActive(false);
        }
        if (this.ExpPotionHint.gameObject.activeSelf)
        {
            this.ExpPotionHint.gameObject.SetActive(false);
        }
        if (this.ExpEncourageHint.gameObject.activeSelf)
        {
            this.ExpEncourageHint.gameObject.SetActive(false);
        }
        if (this.ExpShouHuHint.gameObject.activeSelf)
        {
            this.ExpShouHuHint.gameObject.SetActive(false);
        }
        if (this.GuildDefenceCoolDown.activeSelf)
        {
            this.GuildDefenceCoolDown.SetActive(false);
        }
        if (this.GuildBattleTime.activeSelf)
        {
            this.GuildBattleTime.SetActive(false);
        }
        if (this.GuildGasRefiningBtns.activeSelf)
        {
            this.GuildGasRefiningBtns.SetActive(false);
        }
        if (this.m_JuHunBossBtn.activeSelf)
        {
            this.m_JuHunBossBtn.SetActive(false);
        }
        if (this.m_JuHunTowerBtn.activeSelf)
        {
            this.m_JuHunTowerBtn.SetActive(false);
        }
        if (this.m_JuHunTowerHint.activeSelf)
        {
            this.m_JuHunTowerHint.SetActive(false);
        }
        if (this.m_JuHunStartBtn.activeSelf)
        {
            this.m_JuHunStartBtn.SetActive(false);
        }
        if (this.m_ZhanJiaCSExitHint.activeSelf)
        {
            this.m_ZhanJiaCSExitHint.SetActive(false);
        }
        if (this.m_QingXuanGoToBossBtn.activeSelf)
        {
            this.m_QingXuanGoToBossBtn.SetActive(false);
        }
        if (this.m_QingXuanZhenYingBtn.activeSelf)
        {
            this.m_QingXuanZhenYingBtn.SetActive(false);
        }
    }

    /// <summary>
    /// Fills the record grid from m_RankList by reusing existing children by position and cloning
    /// the template when more rows are needed. Leftover rows are hidden, and the grid re-lays on
    /// its next update.
    /// </summary>
    private void InitRecordPanel()
    {
        Transform child = null;
        Transform itemTransform = null;
        UISprite sprite = null;
        UILabel label = null;
        int count = 0;
        for (int i = 0; i < this.m_RankList.Count; i++)
        {
            GameObject recordObj = null;
            // Existing children are reused by index, so their order follows the rank order.
            if (i < this.RecordListTr.childCount)
            {
                recordObj = this.RecordListTr.GetChild(i).gameObject;
                if (!recordObj.activeSelf)
                {
                    recordObj.SetActive(true);
                }
                itemTransform = recordObj.transform;
            }
            // New rows are parented under the grid with a reset transform so the grid can lay them
            // out.
            if (recordObj == null)
            {
                recordObj = global::UnityEngine.Object.Instantiate<GameObject>(this.RecordItem);
                itemTransform = recordObj.transform;
                itemTransform.parent = this.RecordList.transform;
                itemTransform.localPosition = Vector3.zero;
                itemTransform.localRotation = Quaternion.identity;
                itemTransform.localScale = Vector3.one;
            }
            child = itemTransform.Find("Name");
            if (child != null)
            {
                label = child.GetComponent<UILabel>();
                // Each field is written only when its Specified flag is set; otherwise a reused
                // row keeps the text from its previous use.
                if (this.m_RankList[i].StrParam1Specified)
                {
                    long guildGuid = -1L;
                    if (this.m_RankList[i].StrParam3Specified)
                    {
                        long.TryParse(this.m_RankList[i].StrParam3, out guildGuid);
                    }
                    // Names use camp colour 0 unless StrParam3 parses to the blue guild's guid,
                    // which selects colour 1. A failed parse leaves -1 and colour 0.
                    string name = ColorManager.GuildBattleCampColor[0];
                    if (guildGuid > 0L && guildGuid == this.GuildManager.GuildBattle.BlueGuildGuid)
                    {
                        name = ColorManager.GuildBattleCampColor[1];
                    }
                    name = ChatTool.SetTextColor(name, this.m_RankList[i].StrParam1);
                    UIManager.SetLabel(label, name);
                }
            }
            child = itemTransform.Find("Contribution");
            if (child != null)
            {
                label = child.GetComponent<UILabel>();
                if (this.m_RankList[i].IntParam1Specified)
                {
                    UIManager.SetLabel(label, this.m_RankList[i].IntParam1.ToString());
                }
            }
            child = itemTransform.Find("KillUser");
            if (child != null)
            {
                label = child.GetComponent<UILabel>();
                if (this.m_RankList[i].IntParam3Specified)
                {
                    UIManager.SetLabel(label, this.m_RankList[i].IntParam3.ToString());
                }
            }
            child = itemTransform.Find("KillMonster");
            if (child != null)
            {
                label = child.GetComponent<UILabel>();
                if (this.m_RankList[i].IntParam4Specified)
                {
                    UIManager.SetLabel(label, this.m_RankList[i].IntParam4.ToString());
                }
            }
            child = itemTransform.Find("Flag");
            if (child != null)
            {
                label = child.GetComponent<UILabel>();
                if (this.m_RankList[i].StrParam2Specified)
                {
                    UIManager.SetLabel(label, this.m_RankList[i].StrParam2);
                }
            }
            child = itemTransform.Find("MenPai");
            if (child != null)
            {
                sprite = child.GetComponent<UISprite>();
                if (this.m_RankList[i].IntParam2Specified)
                {
                    UIManager.SetSprite(sprite, this.GetMenPaiSpriteName(this.m_RankList[i].IntParam2), null);
                }
            }
            // Counts filled rows so the loop below hides only the children beyond them.
            count++;
        }
        for (int j = count; j < this.RecordListTr.childCount; j++)
        {
            this.RecordListTr.GetChild(j).gameObject.SetActive(false);
        }
        this.RecordList.RepositionNow = true;
    }

    /// <summary>
    /// Fills the damage grid like InitRecordPanel, adding an empty-list tip and a highlight for the
    /// player's own row. The panel is first moved to counter the top-right root's offset.
    /// </summary>
    private void InitDamagePanel()
    {
        Transform damagePanel = this.InfoPanelList[2].transform;
        Vector3 rootPos = NewMianUIControlLogic.Instance.GetTopRightRoot().transform.localPosition;
        // Runs whenever the panel's local position differs from the root's local position.
        if (rootPos != damagePanel.transform.localPosition)
        {
            // With the root at (400, 300), the panel sits at (-400, -300) and tweens from (-400,
            // -249) to there, so it slides 51 units.
            damagePanel.localPosition = -rootPos;
            damagePanel.GetComponent<TweenPosition>().to = -rootPos;
            rootPos.y -= 51f;
            damagePanel.GetComponent<TweenPosition>().from = -rootPos;
        }
        // An empty list shows tip 1672049 in place of rows; any rows left from earlier are hidden
        // by the loop at the end.
        if (this.m_RankList.Count <= 0)
        {
            if (!this.m_DamagePanelTipsLabel.gameObject.activeSelf)
            {
                this.m_DamagePanelTipsLabel.gameObject.SetActive(true);
            }
            this.m_DamagePanelTipsLabel.text = StrDictionary.GetClientDictionaryString(1672049, new object[0]);
        }
        else if (this.m_DamagePanelTipsLabel.gameObject.activeSelf)
        {
            this.m_DamagePanelTipsLabel.gameObject.SetActive(false);
        }
        Transform child = null;
        UISprite sprite = null;
        UILabel label = null;
        int count = 0;
        for (int i = 0; i < this.m_RankList.Count; i++)
        {
            GameObject damageObj = null;
            if (i < this.DamageListTr.childCount)
            {
                damageObj = this.DamageListTr.GetChild(i).gameObject;
                if (!damageObj.activeSelf)
                {
                    damageObj.SetActive(true);
                }
            }
            if (damageObj == null)
            {
                damageObj = global::UnityEngine.Object.Instantiate<GameObject>(this.RankUser);
                damageObj.transform.parent = this.DamageListTr;
                damageObj.transform.localPosition = Vector3.zero;
                damageObj.transform.localRotation = Quaternion.identity;
                damageObj.transform.localScale = Vector3.one;
            }
            Transform itemTransform = damageObj.transform;
            child = itemTransform.Find("Name");
            if (child != null)
            {
                label = child.GetComponent<UILabel>();
                if (this.m_RankList[i].StrParam1Specified)
                {
                    UIManager.SetLabel(label, this.m_RankList[i].StrParam1);
                }
            }
            child = itemTransform.Find("Damage");
            if (child != null)
            {
                label = child.GetComponent<UILabel>();
                // The text comes from LongParam1 through Utils.GetHpString, but the write is gated
                // on IntParam1Specified.
                if (this.m_RankList[i].IntParam1Specified)
                {
                    UIManager.SetLabel(label, Utils.GetHpString(this.m_RankList[i].LongParam1, true));
                }
            }
            child = itemTransform.Find("MenPai");
            if (child != null)
            {
                sprite = child.GetComponent<UISprite>();
                if (this.m_RankList[i].IntParam2Specified)
                {
                    UIManager.SetSprite(sprite, this.GetMenPaiSpriteName(this.m_RankList[i].IntParam2), null);
                }
            }
            child = itemTransform.Find("Bg");
            Transform selfTransform = itemTransform.Find("Self");
            // The player's own row swaps the normal "Bg" for the "Self" background; both children
            // must exist for either to change.
            if (child != null && selfTransform != null)
            {
                if (this.m_RankList[i].Guid == this.vMainPlayer.GUID)
                {
                    if (child.gameObject.activeSelf)
                    {
                        child.gameObject.SetActive(false);
                    }
                    if (!selfTransform.gameObject.activeSelf)
                    {
                        selfTransform.gameObject.SetActive(true);
                    }
                }
                else
                {
                    if (!child.gameObject.activeSelf)
                    {
                        child.gameObject.SetActive(true);
                    }
                    if (selfTransform.gameObject.activeSelf)
                    {
                        selfTransform.gameObject.SetActive(false);
                    }
                }
            }
            count++;
        }
        for (int j = count; j < this.DamageListTr.childCount; j++)
        {
            GameObject item = this.DamageListTr.GetChild(j).gameObject;
            if (item.activeSelf)
            {
                item.SetActive(false);
            }
        }
        this.DamageList.RepositionNow = true;
    }

    /// <summary>
    /// Builds "Roleicon_0" + (nMenPai / 10) + "_2". 35 gives "Roleicon_03_2" and 120 gives
    /// "Roleicon_012_2".
    /// </summary>
    private string GetMenPaiSpriteName(int nMenPai)
    {
        StringBuilder stringBuilder = MyStrBuilder.Get();
        stringBuilder.Append("Roleicon_0");
        stringBuilder.Append(nMenPai / 10);
        stringBuilder.Append("_2");
        string result = stringBuilder.ToString();
        MyStrBuilder.Recycle(stringBuilder);
        return result;
    }

    /// <summary>
    /// Replaces the cached list and redraws only the panel that is currently selected; otherwise
    /// the data waits until the panel is opened.
    /// </summary>
    private void UpdateRank(List<SMDRankUnit> rankList)
    {
        this.m_RankList.Clear();
        this.m_RankList.AddRange(rankList);
        if (this.CurClickType == CopySceneRankUILogic.ClickType.Record)
        {
            this.InitRecordPanel();
        }
        else if (this.CurClickType == CopySceneRankUILogic.ClickType.Damage)
        {
            this.InitDamagePanel();
        }
    }

    /// <summary>
    /// Handles instance completion once. Quick exit is set so the exit button leaves without a
    /// confirm box, and auto-exit instances get a centred exit button and scheduled auto-exit.
    /// Instances 900 to 905 pop the damage panel, and the finished status is reported.
    /// </summary>
    private void CopySceneFinish()
    {
        // Scenes where InitBossScenePanel already set quick exit through CanQuickLeaveScene skip
        // this whole block, including the finished report.
        if (this.m_bImmediateExit)
        {
            return;
        }
        this.m_bImmediateExit = true;
        FB_CopySceneLimit copySceneLimit = FB_CopySceneLimitProvider.Instance.GetDataById(this.CopySceneId);
        if (copySceneLimit != null && copySceneLimit.IsShowAutoExit)
        {
            // The exit button is moved to its parent's origin and shown, even in instances whose
            // IsShowMov hid it.
            this.ExitBtn.transform.localPosition = Vector3.zero;
            if (!this.ExitBtn.activeSelf)
            {
                this.ExitBtn.SetActive(true);
            }
            // The panel appears two seconds after the finish. With WaitEndTime 10000, the exit
            // fires ten seconds after the finish, eight after the panel shows.
            this.AutoExitShowTime = Time.time + 2f;
            this.AutoExitTime = Time.time + (float)copySceneLimit.WaitEndTime / 1000f;
        }
        // Ids 900 to 905 open the damage panel through OnBtnClick, which acts as a toggle: if
        // Damage was already selected it closes the panel instead.
        if (this.CopySceneId >= 900 && this.CopySceneId <= 905 && this.m_RankList.Count > 0)
        {
            this.OnBtnClick(CopySceneRankUILogic.ClickType.Damage);
        }
        // Set before the report so StageStatus is "1"; OnExitBtnClick will then skip its own
        // report.
        this.m_Finish = true;
        this.DaDianWhenExit();
    }

    /// <summary>
    /// Forwards the cached ranks to the best-damage panel. Activity 1014 is excluded. Instances
    /// without a limit row or with DamageRankID -1 are also excluded unless the scene class is 100.
    /// An empty list sends nothing.
    /// </summary>
    private void ShowBestDamagePanel()
    {
        FB_CopySceneLimit copySceneLimit = FB_CopySceneLimitProvider.Instance.GetDataById(this.CopySceneId);
        if (copySceneLimit != null && copySceneLimit.ActivityID == 1014)
        {
            return;
        }
        if ((copySceneLimit == null || copySceneLimit.DamageRankID == -1) && GameManager.gameManager.PlayerDataPool.CurSceneClassId != 100)
        {
            return;
        }
        if (this.m_RankList.Count > 0)
        {
            CEventManager.Instance.FireEvent<List<SMDRankUnit>>(EEventType.Event_UpdateBestDamagePanel, this.m_RankList, null);
        }
    }

    /// <summary>
    /// Formats the JuHun start countdown as MM:SS each frame and sets it back to -1 once Time.time
    /// passes it, leaving the label's last text. With 95.7 seconds left the label reads "01:35".
    /// </summary>
    private void UpdateStartCombat()
    {
        if (this.CountDownTime >= 0f)
        {
            if (this.CountDownTime >= Time.time)
            {
                int minute = (int)(this.CountDownTime - Time.time) / 60;
                int second = (int)(this.CountDownTime - Time.time) % 60;
                StringBuilder stringBuilder = MyStrBuilder.Get();
                if (minute < 10)
                {
                    stringBuilder.Append("0");
                }
                stringBuilder.Append(minute);
                stringBuilder.Append(":");
                if (second < 10)
                {
                    stringBuilder.Append("0");
                }
                stringBuilder.Append(second);
                string value = stringBuilder.ToString();
                MyStrBuilder.Recycle(stringBuilder);
                this.m_CoundDown.text = value;
            }
            else
            {
                this.CountDownTime = -1f;
            }
        }
    }

    /// <summary>
    /// Two phases. The first, once the show time passes, opens the auto-exit panel and fires
    /// Event_OnAutoExitShow. The second runs only after that (show time back at -1): it updates the
    /// text each frame and, at the exit time, leaves through OnExitOKBtnClick.
    /// </summary>
    private void UpdateAutoExit()
    {
        if (this.AutoExitShowTime >= 0f && this.AutoExitShowTime <= Time.time)
        {
            this.AutoExitShowTime = -1f;
            this.SetAutoExitPanelActive(true);
            CEventManager.Instance.FireEvent(EEventType.Event_OnAutoExitShow, null);
        }
        if (this.AutoExitTime >= 0f && this.AutoExitShowTime < 0f)
        {
            this.UpdateAutoExitDesc();
            if (this.AutoExitTime <= Time.time)
            {
                this.AutoExitTime = -1f;
                // Goes through OnExitOKBtnClick rather than OnImmediateExit, so the request is
                // OptRequest 0 even for team leaders.
                this.OnExitOKBtnClick();
                this.SetAutoExitPanelActive(false);
            }
        }
    }

    /// <summary>
    /// Adding 1 before truncating rounds the remaining time up: 3.4 seconds shows 4, and the text
    /// never shows 0 before the exit fires.
    /// </summary>
    private void UpdateAutoExitDesc()
    {
        UIManager.SetLabel(this.AutoExitDesc, StrDictionary.GetClientDictionaryString(8555, new object[]
        {
            (int)(this.AutoExitTime - Time.time + 1f)
        }));
    }

    private void InitFlagHpPanel()
    {
        for (int i = 0; i < this.FlagList.Count; i++)
        {
            // Flags beyond the FlagHp array default to a full bar.
            int hp = 100;
            if (i < this.FlagHp.Length)
            {
                hp = this.FlagHp[i];
            }
            // A dead flag is greyed, shows its "Die" marker and hides "Exp"; a living one shows
            // the reverse. The bar is HP / 100 clamped to 0 to 1.
            if (hp <= 0)
            {
                this.FlagList[i].SetGray();
            }
            else
            {
                this.FlagList[i].ClearGray();
            }
            Transform flagTransform = this.FlagList[i].transform;
            Transform child = flagTransform.Find("Hp");
            if (child != null)
            {
                UIProgressBar progressBar = child.GetComponent<UIProgressBar>();
                if (progressBar != null)
                {
                    progressBar.Set(Mathf.Clamp01((float)hp / 100f), true);
                }
            }
            child = flagTransform.Find("Die");
            if (child != null)
            {
                child.gameObject.SetActive(hp <= 0);
            }
            child = flagTransform.Find("Exp");
            if (child != null)
            {
                child.gameObject.SetActive(hp > 0);
            }
        }
    }

    /// <summary>
    /// Opens the guild battle entry UI.
    /// </summary>
    public void ShiLiZhanMapEnterBtnOnClick()
    {
        UIManager.ShowUI(UIInfo.GuildBattleEnterUI, null, Array.Empty<object>());
    }

    /// <summary>
    /// Checks run in order. An ended battle leaves everything as it is, and the check phase hides
    /// the block. A state above 7 shows text 10406, and a negative NextTime shows text 10435.
    /// Otherwise the countdown is shown, with description 10438 in state 0 and 10439 in any other
    /// state.
    /// </summary>
    private void SetGuildDefenceNextTime()
    {
        if (this.GuildManager.GuildDefenceBattle.IsEnd)
        {
            return;
        }
        if (!this.GuildDefenceCoolDown.activeSelf)
        {
            this.GuildDefenceCoolDown.SetActive(true);
        }
        if (this.GuildManager.GuildDefenceBattle.IsCheckBegin)
        {
            this.GuildDefenceCoolDown.SetActive(false);
            return;
        }
        if (this.GuildManager.GuildDefenceBattle.State > 7)
        {
            if (!this.TimeLabel.gameObject.activeSelf)
            {
                this.TimeLabel.gameObject.SetActive(true);
            }
            if (this.NextTime.gameObject.activeSelf)
            {
                this.NextTime.gameObject.SetActive(false);
            }
            UIManager.SetLabel(this.TimeLabel, StrDictionary.GetClientDictionaryString(10406, new object[0]));
            return;
        }
        if (this.GuildManager.GuildDefenceBattle.NextTime < 0L)
        {
            if (!this.TimeLabel.gameObject.activeSelf)
            {
                this.TimeLabel.gameObject.SetActive(true);
            }
            if (this.NextTime.gameObject.activeSelf)
            {
                this.NextTime.gameObject.SetActive(false);
            }
            UIManager.SetLabel(this.TimeLabel, StrDictionary.GetClientDictionaryString(10435, new object[0]));
            return;
        }
        if (this.TimeLabel.gameObject.activeSelf)
        {
            this.TimeLabel.gameObject.SetActive(false);
        }
        if (!this.NextTime.gameObject.activeSelf)
        {
            this.NextTime.gameObject.SetActive(true);
        }
        UIManager.SetLabel(this.NextTime, UITool.GetLeftTime(this.GuildManager.GuildDefenceBattle.NextTime));
        if (this.GuildManager.GuildDefenceBattle.State == 0)
        {
            UIManager.SetLabel(this.NextTimeDesc, StrDictionary.GetClientDictionaryString(10438, new object[0]));
            return;
        }
        UIManager.SetLabel(this.NextTimeDesc, StrDictionary.GetClientDictionaryString(10439, new object[0]));
    }

    /// <summary>
    /// Both damage panel close buttons (16 and 17) end here. Resetting the type lets the next
    /// Damage click open the panel again.
    /// </summary>
    public void CloseDamagePanel()
    {
        if (this.InfoPanelList[2].activeSelf)
        {
            this.InfoPanelList[2].SetActive(false);
        }
        this.CurClickType = CopySceneRankUILogic.ClickType.Invalid;
    }

    /// <summary>
    /// Runs only inside an exp instance. The potion count uses string 50049 and HuaShenExpPotion
    /// uses 50054; each label shows only while its value is positive.
    /// </summary>
    private void UpdateExpPotion()
    {
        if (!this.IsExpCopyScene())
        {
            return;
        }
        if (this.m_LabPotion == null || this.m_LabPotion.gameObject == null || this.m_LabPotion1 == null || this.m_LabPotion1.gameObject == null)
        {
            return;
        }
        ExpCSData expCSData = GameManager.gameManager.PlayerDataPool.ExpCSData;
        if (expCSData != null && expCSData.ExpPotion > 0)
        {
            this.m_LabPotion.text = StrDictionary.GetClientDictionaryString(50049, new object[]
            {
                expCSData.ExpPotion
            });
            if (!this.m_LabPotion.gameObject.activeSelf)
            {
                this.m_LabPotion.gameObject.SetActive(true);
            }
        }
        else if (this.m_LabPotion.gameObject.activeSelf)
        {
            this.m_LabPotion.gameObject.SetActive(false);
        }
        if (expCSData != null && expCSData.HuaShenExpPotion > 0L)
        {
            this.m_LabPotion1.text = StrDictionary.GetClientDictionaryString(50054, new object[]
            {
                expCSData.HuaShenExpPotion
            });
            if (!this.m_LabPotion1.gameObject.activeSelf)
            {
                this.m_LabPotion1.gameObject.SetActive(true);
                return;
            }
        }
        else if (this.m_LabPotion1.gameObject.activeSelf)
        {
            this.m_LabPotion1.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Applies in exp instances and in scenes 131 to 134. A positive encourage total shows (total ×
    /// 10) via string 50048, so 3 gives 30, and hides the hint; a zero total hides the label and
    /// shows the hint.
    /// </summary>
    private void UpdateExpEncourage()
    {
        if (this.m_LabEncourage == null || this.m_LabEncourage.gameObject == null)
        {
            return;
        }
        int encourageCount1 = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMissionDataId_985);
        int encourageCount2 = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMissionDataId_986);
        if (this.IsExpCopyScene() || GameManager.gameManager.RunningScene == 131 || GameManager.gameManager.RunningScene == 132 || GameManager.gameManager.RunningScene == 133 || GameManager.gameManager.RunningScene == 134)
        {
            if (encourageCount1 + encourageCount2 > 0)
            {
                this.m_LabEncourage.text = StrDictionary.GetClientDictionaryString(50048, new object[]
                {
                    (encourageCount1 + encourageCount2) * 10
                });
                if (!this.m_LabEncourage.gameObject.activeSelf)
                {
                    this.m_LabEncourage.gameObject.SetActive(true);
                }
                if (this.ExpEncourageHint.activeSelf)
                {
                    this.ExpEncourageHint.SetActive(false);
                    return;
                }
            }
            else
            {
                if (this.m_LabEncourage.gameObject.activeSelf)
                {
                    this.m_LabEncourage.gameObject.SetActive(false);
                }
                if (!this.ExpEncourageHint.activeSelf)
                {
                    this.ExpEncourageHint.SetActive(true);
                    return;
                }
            }
        }
        else if (this.m_LabEncourage.gameObject.activeSelf)
        {
            this.m_LabEncourage.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// nRate caches the last rate written, so the label text changes only when the equipped rate
    /// changes. Hiding the label sets nRate back to -1.
    /// </summary>
    private void UpdateExpShouhu()
    {
        if (this.m_LabShouhu == null || this.m_LabShouhu.gameObject == null)
        {
            return;
        }
        int equipedShouHuExpRate = ExpCopySceneStageUILogic.GetEquipedShouHuExpRate();
        if (equipedShouHuExpRate > 0 && this.IsExpCopyScene())
        {
            if (this.nRate != equipedShouHuExpRate)
            {
                this.nRate = equipedShouHuExpRate;
                this.m_LabShouhu.text = StrDictionary.GetClientDictionaryString(50049, new object[]
                {
                    equipedShouHuExpRate
                });
                if (!this.m_LabShouhu.gameObject.activeSelf)
                {
                    this.m_LabShouhu.gameObject.SetActive(true);
                    return;
                }
            }
        }
        else if (this.m_LabShouhu.gameObject.activeSelf)
        {
            this.m_LabShouhu.gameObject.SetActive(false);
            this.nRate = -1;
        }
    }

    private bool IsExpCopyScene()
    {
        int curCopySceneId = GameManager.gameManager.PlayerDataPool.CopySceneId;
        FB_CopySceneLimit copySceneLimit = FB_CopySceneLimitProvider.Instance.GetDataById(curCopySceneId);
        // Reads the data pool's copy scene id rather than this class's CopySceneId field; the rule
        // is the same one InitCSRankUI uses for the exp branch.
        return (copySceneLimit != null && copySceneLimit.CopySceneType == 9) || curCopySceneId == 702;
    }

    /// <summary>
    /// Ignores a null animator and only writes enabled when the state differs. Turning an animation
    /// off also resets the rotation of its child named "kongzhi", as the Check*ButtonAnimation
    /// methods do.
    /// </summary>
    private void SetAnimState(Animator mAnim, bool mState)
    {
        if (mAnim == null)
        {
            return;
        }
        if (mAnim.isActiveAndEnabled != mState)
        {
            mAnim.enabled = mState;
        }
        if (!mState)
        {
            Transform kongzhiTr = mAnim.transform.Find("kongzhi");
            if (kongzhiTr != null)
            {
                kongzhiTr.rotation = new Quaternion(0f, 0f, 0f, 0f);
            }
        }
    }

    /// <summary>
    /// Hides the tower hint when the event's stage differs from the stored JuHun stage. It does
    /// nothing when data is missing or the stored stage is negative.
    /// </summary>
    private void SetJuHunTowerHint(int curStage)
    {
        PlayerData playerDataPool = GameManager.gameManager.PlayerDataPool;
        if (playerDataPool == null || playerDataPool.JuHunCSData == null || playerDataPool.JuHunCSData.Stage < 0)
        {
            return;
        }
        if (playerDataPool.JuHunCSData.Stage != curStage && this.m_JuHunTowerHint != null && this.m_JuHunTowerHint.activeSelf)
        {
            this.m_JuHunTowerHint.SetActive(false);
        }
    }

    /// <summary>
    /// In ZhanJia scenes with bShow set, the first call shows button 14, closes tips and opens
    /// ChooseYiBaoUI. If that UI is already open, nothing changes. Outside ZhanJia or with bShow
    /// false, the button is hidden.
    /// </summary>
    private void SetZhanJiaBtn(bool bShow)
    {
        if (Utils.IsInZhanJiaCS(GameManager.gameManager.PlayerDataPool.CurSceneClassId) && bShow)
        {
            if (UIManager.GetUIByUIInfo(UIInfo.ChooseYiBaoUI) == null)
            {
                this.ButtonList[14].SetActive(true);
                UIManager.CloseAllTipUI();
                UIManager.ShowUI(UIInfo.ChooseYiBaoUI, null, Array.Empty<object>());
                this.BtnList.Reposition();
                return;
            }
        }
        else
        {
            this.ButtonList[14].SetActive(false);
        }
    }

    /// <summary>
    /// Reopens ChooseYiBaoUI from the shop button, closing tip windows first.
    /// </summary>
    private void ZhanJiaBtnOnClick()
    {
        UIManager.CloseAllTipUI();
        UIManager.ShowUI(UIInfo.ChooseYiBaoUI, null, Array.Empty<object>());
    }

    /// <summary>
    /// Opens the ZhanBu UI.
    /// </summary>
    private void ZhanJiaUIBtnOnClick()
    {
        UIManager.ShowUI(UIInfo.ZhanBuUI, null, Array.Empty<object>());
    }

    /// <summary>
    /// While the shop button is shown, the next chapter waits until the player has chosen as many
    /// shop items as the chapter row lists. If fewer are chosen and next-select has not been shown,
    /// the replacement UI opens first; otherwise the player moves on.
    /// </summary>
    private void ZhanJiaCSNextBtnOnClick()
    {
        if (this.ButtonList[14].activeSelf)
        {
            int maxChapterId = GameManager.gameManager.PlayerDataPool.ZhanJiaData.GetMaxChapterId();
            if (maxChapterId < 0)
            {
                return;
            }
            FB_ShenWangZhanJiaCsShop shopData = FB_ShenWangZhanJiaCsShopProvider.Instance.GetDataById(maxChapterId);
            if (shopData == null)
            {
                return;
            }
            int itemCount = 0;
            // Counts only positive item ids in the shop row, so zero entries do not raise the
            // required number.
            for (int i = 0; i < shopData.ItemListLength; i++)
            {
                if (shopData.GetItemList(i) > 0)
                {
                    itemCount++;
                }
            }
            // A null m_CSShopItems skips this gate and goes straight to the next chapter.
            if (GameManager.gameManager.PlayerDataPool.ZhanJiaData.m_CSShopItems != null && GameManager.gameManager.PlayerDataPool.ZhanJiaData.m_CSShopItems.Count < itemCount && !GameManager.gameManager.PlayerDataPool.ZhanJiaData.m_ShowNextSelect)
            {
                UIManager.ShowUI(UIInfo.TaozhuangReplacingUI, null, Array.Empty<object>());
                return;
            }
            this.ZhanJiaCSNextBtnOnClickFunc();
            return;
        }
        this.ZhanJiaCSNextBtnOnClickFunc();
    }

    /// <summary>
    /// Requests a free challenge for the highest chapter, then asks to enter its copy scene, in
    /// that order. It also records the chapter, clears ShowNextBtn and fires Event_ResetExitState
    /// so quick exit is off again.
    /// </summary>
    private void ZhanJiaCSNextBtnOnClickFunc()
    {
        int maxChapterId = GameManager.gameManager.PlayerDataPool.ZhanJiaData.GetMaxChapterId();
        if (maxChapterId < 0)
        {
            return;
        }
        FB_ShenWangZhanJiaCsBase chapterData = FB_ShenWangZhanJiaCsBaseProvider.Instance.GetDataById(maxChapterId);
        FB_CopySceneLimit copySceneLimit = FB_CopySceneLimitProvider.Instance.GetDataById(chapterData.CopySceneId);
        if (copySceneLimit == null)
        {
            return;
        }
        CG_RequestZhanJiaChallenge challengeMsg = new CG_RequestZhanJiaChallenge();
        challengeMsg.ChallengeId = maxChapterId;
        challengeMsg.IsFreeChallenge = true;
        NetworkSystem.Instance.SendMessage(challengeMsg);
        CG_RequestGoToCopyScene goToMsg = new CG_RequestGoToCopyScene();
        goToMsg.CopySceneId = copySceneLimit.Id;
        NetworkSystem.Instance.SendMessage(goToMsg);
        GameManager.gameManager.PlayerDataPool.ZhanJiaData.CurCSChapterId = maxChapterId;
        GameManager.gameManager.PlayerDataPool.ZhanJiaData.ShowNextBtn = false;
        // This class handles the event itself through ResetExitState, dropping quick exit before
        // the next scene loads.
        CEventManager.Instance.FireEvent(EEventType.Event_ResetExitState, null);
    }

    /// <summary>
    /// Shows the next button on a first successful victory when mission data 2140 is not 109360 and
    /// m_CanNext is set; otherwise it shows the exit hint. Firing Event_ShowCSEvaluetion with false
    /// then reaches ZhanJiaCSFinish here, which turns on quick exit in ZhanJia scenes.
    /// </summary>
    private void SetZhanJiaCSNextBtn(GC_CopySceneEnd vMsg)
    {
        int missionData = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMissionDataId_2140);
        if (vMsg.IsSuccess && vMsg.IsFirstVictory && missionData != 109360 && GameManager.gameManager.PlayerDataPool.ZhanJiaData.m_CanNext)
        {
            this.ButtonList[16].SetActive(true);
            GameManager.gameManager.PlayerDataPool.ZhanJiaData.ShowNextBtn = true;
            this.BtnList.Reposition();
        }
        else
        {
            this.ButtonList[16].SetActive(false);
            this.m_ZhanJiaCSExitHint.SetActive(true);
        }
        CEventManager.Instance.FireEvent<bool>(EEventType.Event_ShowCSEvaluetion, false, null);
    }

    /// <summary>
    /// Only shows the button; it is hidden by SetAllBtnActiveFalse or SetZhanJiaCSNextBtn, never
    /// here.
    /// </summary>
    private void InitZhanJiaCSNextBtn()
    {
        if (GameManager.gameManager.PlayerDataPool.ZhanJiaData.ShowNextBtn)
        {
            this.ButtonList[16].SetActive(true);
        }
    }

    /// <summary>
    /// Function bit 552 must be open. The red point then shows when any of the decompose, bag,
    /// train or history checks is true, and hides otherwise.
    /// </summary>
    private void CheckZhanJiaRedPoint()
    {
        ZhanJiaData zhanJiaData = GameManager.gameManager.PlayerDataPool.ZhanJiaData;
        if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.m_FunctionOpen, 552))
        {
            return;
        }
        bool showDecompose = zhanJiaData.IsShowDecomposeRedPoint();
        bool showBag = zhanJiaData.IsShowBagRedPoint();
        bool showTrain = zhanJiaData.IsShowTrainRedPoint();
        bool showHistory = zhanJiaData.IsShowAllHistoryTabRedPoint();
        if (showDecompose || (showBag || (showTrain || showHistory)))
        {
            this.m_ZhanJiaUIRedPoint.SetActive(true);
            return;
        }
        this.m_ZhanJiaUIRedPoint.SetActive(false);
    }

    /// <summary>
    /// A false value means the evaluation is being dismissed; in ZhanJia scenes the exit button
    /// then leaves at once or through the next-button confirm in OnExitBtnClick.
    /// </summary>
    private void ZhanJiaCSFinish(bool bShow)
    {
        if (!bShow && Utils.IsInZhanJiaCS(GameManager.gameManager.PlayerDataPool.CurSceneClassId))
        {
            this.m_bImmediateExit = true;
        }
    }

    /// <summary>
    /// Only scene 1650 honours the value, and its position is then set after the frame by
    /// DelayRestPos; any other scene hides the button.
    /// </summary>
    private void SetQingXuanGotoBossBtnActive(bool b)
    {
        if (GameManager.Instance.RunningScene == 1650)
        {
            this.m_QingXuanGoToBossBtn.SetActive(b);
            base.AddAndProcessCoroutine(this.DelayRestPos());
            return;
        }
        this.m_QingXuanGoToBossBtn.SetActive(false);
    }

    /// <summary>
    /// Waits for the end of the frame, then places the QingXuan boss button at x -200.
    /// </summary>
    private IEnumerator DelayRestPos()
    {
        yield return new WaitForEndOfFrame();
        this.m_QingXuanGoToBossBtn.transform.localPosition = new Vector3(-200f, 0f, 0f);
        yield break;
    }

    /// <summary>
    /// Cancels any running auto search first so the new path replaces it. It then paths to NPC row
    /// 526000 in scene 1650 and enters auto combat on arrival.
    /// </summary>
    public void QXGotoBossBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(AudioId.UI_Click_3, 1f);
        if (GameManager.gameManager.AutoSearch.IsAutoSearching)
        {
            GameManager.gameManager.AutoSearch.ClearData();
        }
        FB_CSQXuanSNpc npcData = FB_CSQXuanSNpcProvider.Instance.GetDataById(526000);
        AutoSearchPoint searchPoint = new AutoSearchPoint(1650, npcData.PosX, npcData.PosZ, -1);
        GameManager.gameManager.AutoSearch.BuildPath(searchPoint, true, true, 1.5f, new AutoSearch.PathSearchDelegate(this.AutoPathCallBack), new object[0]);
    }

    private void SetQingXuanZhenYingBtnActive(bool b)
    {
        this.m_QingXuanZhenYingBtn.SetActive(b);
    }

    /// <summary>
    /// Marks DoGoCamp on the QingXuan data before requesting battlefield camp data.
    /// </summary>
    public void QXZhenYingBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(AudioId.UI_Click_3, 1f);
        GameManager.gameManager.PlayerDataPool.CSQingXuanData.DoGoCamp = true;
        CG_BattlefieldCampData msg = new CG_BattlefieldCampData();
        NetworkSystem.Instance.SendMessage(msg);
    }

    /// <summary>
    /// Index contract set up in InitAttr; see the order noted there before inserting or moving
    /// entries.
    /// </summary>
    private List<GameObject> ButtonList = new List<GameObject>();

    private List<GameObject> InfoPanelList = new List<GameObject>();

    private List<GrayUISprite> FlagList = new List<GrayUISprite>();

    private List<Transform> FlagEffectParent = new List<Transform>();

    /// <summary>
    /// Tracks which info panel was last selected, so a repeated Damage click closes and UpdateRank
    /// knows which grid to redraw.
    /// </summary>
    private CopySceneRankUILogic.ClickType CurClickType = CopySceneRankUILogic.ClickType.Invalid;

    /// <summary>
    /// Latest ranks from Event_GetCSRank, shared by the record and damage grids and by
    /// ShowBestDamagePanel.
    /// </summary>
    private List<SMDRankUnit> m_RankList = new List<SMDRankUnit>();

    /// <summary>
    /// -1 until an Init* call. 500 is the guild battle value that UpdateGuildBattleTimeLabel
    /// checks.
    /// </summary>
    private int CopySceneId = -1;

    /// <summary>
    /// True for rank-strip modes. Update's guild defence label and UpdateFlagEffect run only while
    /// it is false.
    /// </summary>
    private bool IsOpenCopySceneRank = true;

    private bool IsOpenGuildDinner = true;

    /// <summary>
    /// Time.time deadlines for the exit and for showing the auto-exit panel; -1 means not
    /// scheduled.
    /// </summary>
    private float AutoExitTime = -1f;

    private float AutoExitShowTime = -1f;

    private float CountDownTime = -1f;

    /// <summary>
    /// The three flag arrays share slot indices with FlagList and FlagEffectParent.
    /// </summary>
    private int[] FlagHp = new int[3];

    private Vector3[] FlagPosList = new Vector3[3];

    private GameObject[] FlagEffect = new GameObject[3];

    private float[] FlagEndTime = new float[3];

    private GameObject[] BaseEffect = new GameObject[3];

    private float[] BaseEndTime = new float[3];

    /// <summary>
    /// Last seconds value written to the gas countdown label, so Update rebuilds the text once a
    /// second.
    /// </summary>
    private int m_lastSecond = -1;

    private long GasEndTime = -1L;

    private List<UIButton> mLstBtn = new List<UIButton>();

    private const int StartBatteTime = 120;

    private int m_counter = -1;

    private int nTimeId = -1;

    private int m_RankCounter = -1;

    private int nRankTimeId = -1;

    /// <summary>
    /// Last shouhu rate written to its label, or -1 when none is shown.
    /// </summary>
    private int nRate = -1;

    /// <summary>
    /// Fight, Record and Damage must stay 0, 1 and 2 because OnBtnClick uses the value as an
    /// InfoPanelList index.
    /// </summary>
    private enum ClickType
    {
        Invalid = -1,
        Fight,
        Record,
        Damage,
        ExpEncourage,
        ExpPotion,
        ExpShouHu,
        JuHunStart,
        JuHunBoss,
        JuHunDingShen,
        JuHunTower,
        SealEncourage,
        SealPotion,
        SealShouHu,
        DelScenePoint,
        ZhanJiaCSShopBtn,
        ZhanJiaCSUIBtn,
        ZhanJiaCSNextBtn,
        ShenMoBuyCountBtn
    }
}
