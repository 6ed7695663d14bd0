/*
 * Runs a tabbed job-change screen for levels 1 to 8. Awake finds every widget, reads the
 * processing change-job level and stage from the player data pool to decide which levels count as
 * finished, and reads level thresholds from client config. It then builds the diamond tabs and
 * opens the tab for the current level. OnLevelTabClick loads the previous and selected
 * FB_ChangeJobBase rows, and InitLevel either fills the shared main panel (levels 1 to 3) or the
 * dedicated panel for levels 4 to 8, each of which reads bit flags or player data to mark slots
 * and toggle an action button against the shop, auction and AFK jump buttons. Buttons send request
 * messages; OnEnable registers, and OnDisable removes, the event handlers that redraw panels and
 * red points when the data changes, and preview models are FakeObjects drawn through the
 * fake-object camera's render texture.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Games.Animation_Modle;
using Games.Core;
using Games.FakeObject;
using Games.GlobeDefine;
using static Games.GlobeDefine.GameDefine_Globe;
using Games.LogicObj;
using Shark;
using UnityEngine;

/// <summary>
/// State lives in fields. The dedicated panels for levels 4 to 8 sit beside the main panel under
/// AllPanel, and each panel's init method turns its own panel on and the other five off.
/// </summary>
public class ChangeJobLogic : ComponentBase
{
    // ref
    private GameObject m_Main;
    private UICommonTitle m_title;
    /// <summary>
    /// Right-side diamond tab strip. Its m_diamonTabs list is indexed by level minus one, so tab 0
    /// is level 1 and tab 4 is level 5.
    /// </summary>
    private UICommonRightDiamondTabs m_Levels;
    private UILabel m_OldTitleLabel;
    private UILabel m_NewTitleLabel;
    private GameObject m_Rewards;
    /// <summary>
    /// Grid that holds the main panel's action buttons. InitBtns calls Reposition on it after
    /// toggling the buttons, so the visible ones are laid out again.
    /// </summary>
    private UIGrid m_BtnsGrid;
    private GameObject m_BtnCostMoney;
    private GameObject m_BtnNext;
    private GameObject m_BtnJumpToShop;
    private GameObject m_BtnJumpToAuctionHouse;
    private GameObject m_BtnJumpToAFK;

    private GameObject m_BtnFinish;
    private GameObject m_BtnTarget;
    /// <summary>
    /// Effect object taken from the attribute list. Awake clones it under the next-stage and finish
    /// buttons with NGUITools.AddChild.
    /// </summary>
    private GameObject m_BtnEffect;
    private GameObject m_StageProcessingObj;
    private GameObject m_StageFinishObj;
    private UILabel m_StageTitleProcessing;
    private UILabel m_StateTitleFinish;
    private GameObject m_RedPoint;
    private UILabel m_MissionDesc;
    private UITexture m_TexFakeObj;
    /// <summary>
    /// Stage dialog root. AddScript attaches a ChangeJobStageDialog to it, Awake initializes it
    /// with SelectId, and OnStageClick opens it with a pop animation.
    /// </summary>
    private GameObject m_StageDialog;

    // 4转
    private GameObject m_MainPanel;
    /// <summary>
    /// Parent of every panel. ShowEffect hides it before the closing story plays.
    /// </summary>
    private GameObject m_AllPanel;
    private GameObject m_ChangeJob4Panel;
    /// <summary>
    /// Container of the twelve HunGe slots. Child i is tied to bit i of MData_Index9 in
    /// InitHunGeList, and CloseSelect addresses it by the 1-based slot id.
    /// </summary>
    private GameObject m_HunGeList;
    private Transform m_HunGeListTr;
    private GameObject m_ChangeJob4Btn;
    private GameObject m_ChangeJob4LabelList;
    private UILabel m_OldJob;
    private UILabel m_NowJob;
    private UILabel m_GoldNum1;
    private UILabel m_GoldNum2;
    private UILabel m_GoldLabel1;
    private UILabel m_GoldLabel2;
    private UILabel m_Label1;
    private GameObject m_BtnJumpToShop4;
    private GameObject m_BtnJumpToAuctionHouse4;
    private GameObject m_BtnJumpToAFK4;

    //预览模型
    private GameObject m_ShowFake;
    /// <summary>
    /// Preview model for level 4 while it is in progress. InitFakeObj creates it on first use;
    /// OnDisable hides it and OnDestroy shows it again.
    /// </summary>
    public FakeObject m_BigIcon;
    /// <summary>
    /// Finish-state model for level 4, built by InitChangeJob4Finish with the finish model id.
    /// </summary>
    public FakeObject m_BigIcon_4_2;
    private UITexture m_TexFakeObj4;

    // 5转
    private GameObject m_MingGeList;
    /// <summary>
    /// Replaced in Awake by the child of the MingGe texture panel that is named after MenPai
    /// divided by 10. Its child i is lit when MingGe slot i is active.
    /// </summary>
    private GameObject m_MingGeSprList;
    private GameObject m_ChangeJob5Btn;
    private GameObject m_ChangeJob5LabelList;
    private UILabel m_OldJob_5;
    private UILabel m_NowJob_5;
    private GameObject m_ChangeJob5Panel;
    /// <summary>
    /// Panel with the MingGe texture and a TweenAlpha. The show and close preview handlers hide it
    /// or fade it back in.
    /// </summary>
    private GameObject m_ChangeJob5TexPanel;
    private GameObject m_ChangeJob5NormalPanel;
    private GameObject m_ChangeJob4NormalPanel;

    private UITexture m_TexFakeObj5;
    public FakeObject m_BigIcon_5_2;
    private UITexture m_TexFakeObj5_2;
    public FakeObject m_BigIcon_5;
    private GameObject m_ShowFake_5;
    private GameObject m_ChangeJob5FinishPanel;
    private UITexture m_TexFakeObj5_Finish;

    private GameObject m_ChangeJob4FinishPanel;
    private UITexture m_TexFakeObj4_Finish;

    /// <summary>
    /// Set to true when all nine MingGe slots are active. OnClick5CloseFakeObj then keeps the
    /// MingGe texture panel hidden instead of re-enabling its fade.
    /// </summary>
    private bool m_ChangeJobBtnState = false;

    private UILabel m_Down5Label;

    /// <summary>
    /// Holds the twelve HunGe active flags in slot order. InitHunGeList fills it and InitLine reads
    /// it to decide which connecting lines are lit.
    /// </summary>
    private List<bool> m_MingGeStateLst = new List<bool>();

    private UILabel m_GoldNum3;
    private UILabel m_GoldLabel3;
    private UILabel m_GoldNum4;
    private UILabel m_GoldLabel4;

    private UILabel m_ChangeJob4FinishLbl_1;
    private UILabel m_ChangeJob4FinishLbl_2;
    private UILabel m_ChangeJob4FinishLbl_3;
    private UILabel m_ChangeJob4FinishLbl_4;


    private UILabel m_ChangeJob5FinishLbl_1;
    private UILabel m_ChangeJob5FinishLbl_2;
    private UILabel m_ChangeJob5FinishLbl_3;
    private UILabel m_ChangeJob5FinishLbl_4;

    /// <summary>
    /// Set to true when at least one MingGe slot is active. MingGeSprOnClick ignores taps on the
    /// sprite group until then.
    /// </summary>
    private bool m_bCanClick = false;
    /// <summary>
    /// Cleared while the ninth MingGe activation effect plays. UpdateChangeJob5Info returns early
    /// until the coroutine sets it again, so the full-set preview appears only after the effect
    /// ends.
    /// </summary>
    private bool m_ShowChangeJob5Fake2 = true;

    /// <summary>
    /// The finish flags for levels 4 to 8 are set once in Awake from the processing level and
    /// stage, and pick between each panel's normal and finish views.
    /// </summary>
    private bool m_bChangeJob5Finish = false;
    private bool m_bChangeJob4Finish = false;
    private GameObject m_BtnJumpToShop5;
    private GameObject m_BtnJumpToAuctionHouse5;
    private GameObject m_BtnJumpToAFK5;
    /// <summary>
    /// True until the first InitMingGeList pass. The slot and sprite idle effects are created only
    /// while it is true, so later refreshes do not stack more copies.
    /// </summary>
    private bool m_bInitMingeEffect = true;
    /// <summary>
    /// Player level needed for level 5. Awake replaces the default 480 with client config row 2900
    /// when that row exists.
    /// </summary>
    private int nChangeJob5Level = 480;



    #region 6转新增的UI
    /// <summary>
    /// Red point objects taken from diamond tabs 2 to 5 in InitLevelTabs. They stay null until
    /// then, and the red point updaters check for null.
    /// </summary>
    private GameObject m_3RedPoint;
    private GameObject m_4RedPoint;
    private GameObject m_5RedPoint;
    private GameObject m_6RedPoint;

    private GameObject m_ChangeJob6Panel;
    private GameObject m_ChangeJob6NormalPanel;

    private GameObject m_ChangeJob6Btn;
    private GameObject m_ChangeJob6LabelList;
    private GameObject m_ChangeJob6ItemList;
    private GameObject m_ShowChangeJob6FakeObj;
    private GameObject m_CloseChangeJob6FakeObj;

    private GameObject m_BtnJumpToShop6;
    private GameObject m_BtnJumpToAuctionHouse6;
    private GameObject m_BtnJumpToAFK6;

    private UILabel m_OldJob_6;
    private UILabel m_NowJob_6;

    private UILabel m_GoldNum5;
    private UILabel m_GoldLabel5;

    private UILabel m_GoldNum6;
    private UILabel m_GoldNeedNum6;
    private UILabel m_GoldLabel6;

    private GameObject m_ChangeJob6FinishPanel;
    private GameObject m_ChangeJob6FinishBg;
    private GameObject m_ChangeJob6FinishReward;

    private UILabel m_ChangeJob6FinishLbl_1;
    private UILabel m_ChangeJob6FinishLbl_2;
    private UILabel m_ChangeJob6FinishLbl_4;


    /// <summary>
    /// Level 6 preview textures and models. Every assignment to a preview texture here uses the
    /// fake-object camera's render target.
    /// </summary>
    private UITexture m_TexFakeObj6;
    private FakeObject m_BigIcon_6;
    private UITexture m_TexFakeObj6_2;
    private FakeObject m_BigIcon_6_2;
    private GameObject m_ShowFake_6;
    private UITexture m_TexFakeObj6_Finish;

    private bool m_bChangeJob6Finish = false;

    /// <summary>
    /// Player level needed for level 6. Awake replaces the default 500 with client config row 17001
    /// when that row exists.
    /// </summary>
    private int nChangeJob6Level = 500;
    /// <summary>
    /// Offset taken off levels in the level 6 requirement text. With 350 and a requirement of 500,
    /// a level-420 player reads 70/150.
    /// </summary>
    private int nChaofanLevel = 350;
    /// <summary>
    /// Number of unlocked level 6 items, out of ten, counted by InitChangeJob6ItemList.
    /// </summary>
    private int nChangeJob6ItemNum = 0;
    #endregion

    #region 7转
    private GameObject m_ChangeJob7Panel;

    private UILabel m_OldJob_7;
    private UILabel m_NewJob_7;
    private UILabel m_Attr1_7;
    private UILabel m_Attr2_7;
    private UILabel m_Attr3_7;
    private UILabel m_DescDown_7;
    private UILabel m_DescLeft1_7;
    private UILabel m_DescLeft2_7;
    private UILabel m_DescLeft3_7;
    private UILabel m_DescLeft4_7;
    private GameObject m_Value1_7;
    private GameObject m_Value2_7;
    private GameObject m_Value3_7;
    private GameObject m_ChangeBtn_7;
    private GameObject m_ShowChangeJobFakeObj_7;
    private UILabel m_AttrName1_7;
    private UILabel m_AttrName2_7;
    private UILabel m_AttrName3_7;
    private GameObject m_BtnJumpToShop7;
    private GameObject m_BtnJumpToAuctionHouse7;
    private GameObject m_BtnJumpToAFK7;
    private GameObject m_RedPoint_7;
    private GameObject m_ItemList_7;
    private Transform m_ItemList_7Tr;

    public FakeObject m_BigIcon_7;
    public FakeObject m_BigIcon_7_2;
    public GameObject m_ShowFake_7;
    public UITexture m_TexFakeObj7;
    public GameObject m_CloseShow7;
    public GameObject m_LeftInfo;
    public GameObject m_SmallPanel7;
    public GameObject m_BGEffect7;

    /// <summary>
    /// YuanShen level needed to finish level 7. Awake replaces the default 50 with client config
    /// row 2902 when that row exists.
    /// </summary>
    private int nChangeJob7Level = 50;
    /// <summary>
    /// Copy of the MData_Index13 bit mask taken when level 7 is shown and after InitYuanShenList.
    /// Bits 1 to 5 are the YuanShen slots.
    /// </summary>
    private int m_7ZhuanActiveID = 0;
    private bool m_bChangeJob7Finish = false;

    /// <summary>
    /// Number of YuanShen slots whose bit in MData_Index13 is set, from 0 to 5. UpdateYuanShen
    /// recounts it.
    /// </summary>
    private int nChangeJob7ItemNum = 0;
    /// <summary>
    /// Currency needed to buy the missing items of every YuanShen slot that is still inactive.
    /// InitChangeJobSmallPanel7 recomputes it, and OnClickChangeJob7Btn reads it.
    /// </summary>
    private int ncost = 0;
    #endregion
    #region 8转
    private GameObject m_ChangeJob8Panel;
    private GameObject m_NormalPanel_8;
    private GameObject m_FinishPanel_8;
    private GameObject m_ChangeJob8LabelList;
    private GameObject m_ChangeJob8RightAttrItem;
    private UIGrid m_ChangeJob8RightAttrGrid;

    private UILabel m_OldJob_8;
    private UILabel m_NewJob_8;

    private UILabel m_Process;
    private UIButton m_Enter8Btn;
    private UIButton m_Mission8Btn;
    private UIButton m_LookBtn;
    /// <summary>
    /// The four level 8 part items, which are the first four children of LeftInfo/ItemList. Their
    /// names are parsed as part indices.
    /// </summary>
    private List<GameObject> m_ChangeJob8LeftItem = new List<GameObject>(4);
    private GameObject m_RedPoint_8;

    private GameObject m_ChangeJob8MissionPanel;
    
    private GameObject m_ChangeJob8FinishObj_1;
    private GameObject m_ChangeJob8FinishObj_2;
    private GameObject m_ChangeJob8FinishObj_3;
    private GameObject m_ChangeJob8FinishObj_4;
    private GameObject m_ChangeJob8FinishObj_5;
    private GameObject m_ShowChangeJob8FakeObjPanel;

    private GameObject m_CloseChangeJob8FakeObj;
    private GameObject m_ChangeJob8NoAttrTips;
    private UITexture m_ShowChangeJob8FakeObjTexture;
    private GameObject m_BtnJumpToShop8;
    private GameObject m_BtnJumpToAuctionHouse8;
    private GameObject m_BtnJumpToAFK8;
    
    private FakeObject m_BigIcon_8;
    private UITexture m_TexFakeObj8;
    /// <summary>
    /// Empty node created on first use. It is passed to NGUITools.HideChildren and GetChild
    /// whenever the level 8 attribute rows are rebuilt.
    /// </summary>
    private GameObject itemRoot01;

    /// <summary>
    /// Part index of the level 8 item last clicked, or -1 when none is selected. With -1,
    /// GetIdByPartIndex returns -10000.
    /// </summary>
    private int m_CurSelectChangeJob8ItemIndex = -1;
    /// <summary>
    /// Number of comprehend entries at progress 5. The level 8 enter button is usable at 4.
    /// </summary>
    private int m_CompleteCount = 0;
    /// <summary>
    /// Number of level 8 parts that GetCostMoneyNum walks.
    /// </summary>
    public const int MaxFiveStarNum = 4;
    /// <summary>
    /// Current comprehend rows of the four parts, rebuilt by UpdateChangeJob8Info before it merges
    /// their attributes.
    /// </summary>
    private List<FB_ChangeJob8ComprehendUp> m_ChangeJob8TabList = new List<FB_ChangeJob8ComprehendUp>();
    private bool m_bChangeJob8Finish = false;
    #endregion

    
    private GameObject m_JumpBtnGroup;
    private GameObject m_JumpToShop;
    private GameObject m_zhuanzhiEffectPos;

    // Member
    private int m_nSelectLevel;
    /// <summary>
    /// Rows for SelectId and SelectId - 1. OnLevelTabClick reloads both, and InitLevel runs only
    /// when both were found.
    /// </summary>
    private FB_ChangeJobBase m_SelectChangeJobBase;
    private FB_ChangeJobBase m_PreviousChangeJobBase;
    /// <summary>
    /// Mission that the next, finish and path buttons act on. Those handlers do nothing while it is
    /// null.
    /// </summary>
    private MissionUnit m_CurrentMission;
    private FakeObject m_FakeObj;

    /// <summary>
    /// Base for the level 5 model node that Update looks up: MenPai / 10 + 31600 - 1. For MenPai 20
    /// this gives node "31601".
    /// </summary>
    private const int ChangeJob5FakeObjId = 31600;
    /// <summary>
    /// Base for the level 7 model id: MenPai / 10 + 14001 - 1 for male, plus 10 for female.
    /// </summary>
    private const int ChangeJob7FakeObjID = 14001;
    /// <summary>
    /// Table id of the selected level: the main player's MenPai plus m_nSelectLevel, so the
    /// previous level's row is SelectId - 1. For MenPai 20 at level 4 this is 24; with no main
    /// player it is -1.
    /// </summary>
    public int SelectId
    {
        get
        {
            Obj_MainPlayer mainPlayer = Singleton<ObjManager>.Instance.MainPlayer;
            if (mainPlayer != null)
            {
                return mainPlayer.MenPai + m_nSelectLevel;
            }
            return -1;
        }
    }
    public int Sex => GameManager.gameManager.PlayerDataPool.AttrData.Sex;
    /// <summary>
    /// Shortcut to the change-job data in the player data pool. The level 6 unlock and red point
    /// checks go through it.
    /// </summary>
    private ChangeJobData ChangeJobData => GameManager.gameManager.PlayerDataPool.ChangeJobData;

    /// <summary>
    /// First of a run of consecutive dictionary ids. The label fillers add 0 to 3 to it, so level 4
    /// reads 98106 to 98109.
    /// </summary>
    private const int ChangeJob4StrId = 98106;
    private const int ChangeJob5StrId = 98201;
    private const int ChangeJob6StrId = 98305;
    private const int ChangeJob7StrId = 98230;
    private const int ChangeJob8StrId = 98249;
    
    /// <summary>
    /// NGUI color prefixes for unmet (red) and met (green) requirement text.
    /// </summary>
    private const string Red   = "[ff5d6b]";
    private const string Green = "[5fffb9]";

    /// <summary>
    /// Active HunGe count from the latest InitHunGeList. It is 0 until that method first runs.
    /// </summary>
    private int nHunGeNum = 0;
    /// <summary>
    /// Active MingGe count from the latest InitMingGeList. Update also uses it for the gray shading
    /// of the level 5 model.
    /// </summary>
    private int nMingGeNum = 0;
    /// <summary>
    /// Plain and lit connecting lines, paired by child position. Child i of one list is the
    /// counterpart of child i of the other.
    /// </summary>
    private List<GameObject> m_LineLst = new List<GameObject>();
    private List<GameObject> m_LiangLineLst = new List<GameObject>();
    /// <summary>
    /// Effect name placed on each HunGe CanActive holder when InitHunGeList runs with effects on.
    /// </summary>
    private string m_CanActiveEffect = "WS_UI_4zhuan_01";

    /// <summary>
    /// Property block reused for every renderer in Update, so only the gray values set there change
    /// per frame.
    /// </summary>
    private MaterialPropertyBlock m_prop = new MaterialPropertyBlock();

    private float AnimaTime;
    private AnimationLogic AnimaLogic;
    private GameObject m_JobEffect4;

    /// <summary>
    /// Builds the screen once. It finds widgets, derives the finish flags, loads thresholds and
    /// opens the tab for the current level, then calls OnEnable and Start itself and registers a
    /// per-frame update timer.
    /// </summary>
    public override void Awake()
    {
        InitInspector();

        m_bInitMingeEffect = true;

        // 初始化所有阶段转职是否完成
        int processingLevel = GameManager.gameManager.PlayerDataPool.ProcessingChangeJobLevel;
        // 获得正在进行的转职任务id（stage）
        int processingStage = GameManager.gameManager.PlayerDataPool.ProcessingChangeJobStage;
        m_bChangeJob4Finish = false;
        // A level counts as finished when the processing level is already past it, or when the
        // stage is int.MaxValue, which marks the end of the whole chain. For example, with level 6
        // in progress, levels 4 and 5 are finished and 6 to 8 are not.
        if (processingLevel > 4 || (processingStage == int.MaxValue))
        {
            m_bChangeJob4Finish = true;
        }
        m_bChangeJob5Finish = false;
        if (processingLevel > 5 || (processingStage == int.MaxValue))
        {
            m_bChangeJob5Finish = true;
        }
        m_bChangeJob6Finish = false;
        if (processingLevel > 6 || (processingStage == int.MaxValue))
        {
            m_bChangeJob6Finish = true;
        }
        m_bChangeJob7Finish = false;
        if (processingLevel > 7 || (processingStage == int.MaxValue))
        {
            m_bChangeJob7Finish = true;
        }
        m_bChangeJob8Finish = false;
        if (processingLevel > 8 || (processingStage == int.MaxValue))
        {
            m_bChangeJob8Finish = true;
        }

        FB_ClientConfig clientConfig;
        // Each config row is optional; when a row is missing, the field keeps its default
        // threshold.
        clientConfig = FB_ClientConfigProvider.Instance.GetDataById(2900);
        if (clientConfig != null)
        {
            nChangeJob5Level = clientConfig.Param;
        }
        clientConfig = FB_ClientConfigProvider.Instance.GetDataById(2902);
        if (clientConfig != null)
        {
            nChangeJob7Level = clientConfig.Param;
        }

        clientConfig = FB_ClientConfigProvider.Instance.GetDataById(17001);
        if (clientConfig != null)
        {
            nChangeJob6Level = clientConfig.Param;
        }

        // Level 5 button caption from dictionary 98210, the same id used on the level 7 and level
        // 8 buttons when they are ready.
        m_ChangeJob5Btn.transform.Find("Label").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(98210, new object[0]);
        // Picks the sprite group named after MenPai divided by 10; MenPai 30 selects child "3".
        // That child must exist, because .gameObject is read from the result of Find.
        m_MingGeSprList = m_ChangeJob5TexPanel.transform.Find((GameManager.gameManager.PlayerDataPool.AttrData.MenPai / 10).ToString()).gameObject;
        m_MingGeSprList.SetActive(true);
        SetMingGeSprOnClick();


        // Narrows m_MingGeList from the ItemList container to its first child, which holds the
        // nine slots InitMingGeList walks and the ShowFakeObj button.
        m_MingGeList = m_MingGeList.transform.GetChild(0).gameObject;
        m_MingGeList.SetActive(true);
        m_ChangeJob5TexPanel.SetActive(true);

        // With no processing level, the screen shows a tip, refreshes red points and closes itself
        // shortly after, without building tabs.
        if (GameManager.gameManager.PlayerDataPool.ProcessingChangeJobLevel <= 0 )
       {
           MessageTipManager.ShowTips(98100);
            CEventManager.Instance.FireEvent(EEventType.Event_CheckAllRedPoint);
           StartCoroutineManager.inst.StartCoroutine(ExitAfterFrame());
           return;
        }
       this.m_Main.SetActive(true);
       // Binds the main panel's model texture to the fake-object camera's render target, the same
       // source the other preview textures use.
       this.m_TexFakeObj.mainTexture = GameManager.gameManager.ActiveScene.FakeObjRoot.GetComponent<UnityEngine.Camera>().targetTexture;

       InitLevelTabs();

       // Opens on the tab for the processing level: index = level - 1, clamped to 0, so level 5
       // opens tab 4.
       int index = GameManager.gameManager.PlayerDataPool.ProcessingChangeJobLevel - 1;
       if (index <= 0)
       {
           index = 0;
       }
       OnLevelTabClick(index);


       NGUITools.AddChild(this.m_BtnNext, this.m_BtnEffect, false);
       NGUITools.AddChild(this.m_BtnFinish, this.m_BtnEffect, false);

       // The dialog is initialized after OnLevelTabClick, so SelectId already reflects the level
       // just opened.
       ChangeJobStageDialog dialog = CheckAndAddComp<ChangeJobStageDialog>(m_StageDialog, false);
       dialog.Init(SelectId);
       dialog.ProcessInit(null);
       EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_zhuanzhi_01", m_zhuanzhiEffectPos.gameObject, 0, "BG_FirstEffect");
       EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_zhuanzhi_01", m_JobEffect4, 0, "WS_UI_zhuanzhi_01");
    
       // OnEnable and Start are called directly here. Every event OnEnable registers has a
       // matching removal in OnDisable.
       OnEnable();
       Start();
       CreateUpdateTimer(UpdateTimerType.FRAME);
    }

    /// <summary>
    /// Hides the object at once, then waits 0.1 s and for the end of a frame before closing UI 243,
    /// so the close happens after Awake has returned.
    /// </summary>
    private IEnumerator ExitAfterFrame()
    {
        gameObject.SetActive(false);
        yield return new WaitForSeconds(0.1f);
        yield return new WaitForEndOfFrame();
        UIManager.CloseUI(243);
    }

    /// <summary>
    /// Subscribes to the events that redraw each level's panel and red points. A new event must be
    /// added both here and in OnDisable. The button effects for levels 4 to 6 are created on every
    /// run.
    /// </summary>
    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateChangeJob, UpdateProcessingLevel);
        CEventManager.Instance.RegisterEvent<bool>(EEventType.Event_UndateHunGeInfo, m_ChangeJob4Init);

        EffectManager.Instance.CreateEffect("UIEffect/BG_UI_zhuanzhi_juexing_anniu_01", m_ChangeJob4Btn, 0, "BG_FirstEffect");
        EffectManager.Instance.CreateEffect("UIEffect/BG_UI_zhuanzhi_juexing_anniu_01", m_ChangeJob5Btn, 0, "BG_FirstEffect");

        EffectManager.Instance.CreateEffect("UIEffect/BG_UI_zhuanzhi_juexing_anniu_01", m_ChangeJob6Btn, 0, "BG_FirstEffect");

        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_CloseSelectHunGe, CloseSelect);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateChangeJob4RedPoint, UpdateChangeJob4RedPoint);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateChangeJob5RedPoint, UpdateChangeJob5RedPoint);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_CloseSelectMingGe, CloseMingGeSelect);
        CEventManager.Instance.RegisterEvent<bool>(EEventType.Event_UndateMingGeInfo, m_ChangeJob5Init);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_OnDiamondTabSelect, OnDiamondTabSelect);

        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateChangeJob6RedPoint, UpdateChangeJob6MapRedPoint);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_CloseSelectChangeJob6Tips, CloseChangeJob6Select);
        CEventManager.Instance.RegisterEvent<bool>(EEventType.Event_UpdateChangeJob6Info, m_ChangeJob6Init);
        //7转
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateYuanShenInfo, UpdateYuanShen);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_CloseSelectYuanShen, CloseYuanShenSelect);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateChangeJob7RedPoint, UpdateChangeJob7RedPoint);
        //8转
        CEventManager.Instance.RegisterEvent<bool>(EEventType.Event_UpdateChangeJob8Panel, m_ChangeJob8Init);
    }

    /// <summary>
    /// Tells the tab strip to select the same index Awake opened (processing level - 1), so the
    /// highlight matches the panel shown.
    /// </summary>
    private void Start()
    {
        CEventManager.Instance.FireEvent<int>(EEventType.Event_SelectDiamondTab, GameManager.gameManager.PlayerDataPool.ProcessingChangeJobLevel - 1);
    }

    /// <summary>
    /// Removes every handler OnEnable added, then hides each preview model that has been created.
    /// </summary>
    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateChangeJob, UpdateProcessingLevel);
        CEventManager.Instance.UnRegisterEvent<bool>(EEventType.Event_UndateHunGeInfo, m_ChangeJob4Init);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_CloseSelectHunGe, CloseSelect);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateChangeJob4RedPoint, UpdateChangeJob4RedPoint);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateChangeJob5RedPoint, UpdateChangeJob5RedPoint);

        CEventManager.Instance.UnRegisterEvent<bool>(EEventType.Event_UndateMingGeInfo, m_ChangeJob5Init);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_CloseSelectMingGe, CloseMingGeSelect);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_OnDiamondTabSelect, OnDiamondTabSelect);

        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateChangeJob6RedPoint, UpdateChangeJob6MapRedPoint);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_CloseSelectChangeJob6Tips, CloseChangeJob6Select);
        CEventManager.Instance.UnRegisterEvent<bool>(EEventType.Event_UpdateChangeJob6Info, m_ChangeJob6Init);

        // 8转
        CEventManager.Instance.UnRegisterEvent<bool>(EEventType.Event_UpdateChangeJob8Panel, m_ChangeJob8Init);
        //7转
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateYuanShenInfo, UpdateYuanShen);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_CloseSelectYuanShen, CloseYuanShenSelect);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateChangeJob7RedPoint, UpdateChangeJob7RedPoint);

        // 隐藏所有预览模型
        m_FakeObj?.HideFakeObj(true);
        m_BigIcon?.HideFakeObj(true);
        m_BigIcon_4_2?.HideFakeObj(true);
        m_BigIcon_5?.HideFakeObj(true);
        m_BigIcon_5_2?.HideFakeObj(true);
        m_BigIcon_6?.HideFakeObj(true);
        m_BigIcon_6_2?.HideFakeObj(true);
        m_BigIcon_8?.HideFakeObj(true);
    }
    /// <summary>
    /// Updates the mission shortcut on close and shows the main, level 4 and level 4 finish models
    /// again.
    /// </summary>
    public override void OnDestroy()
    {
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateMissionShortcut);
        // 进入游戏重新创建之前预览的模型
        m_FakeObj?.HideFakeObj(false);
        m_BigIcon?.HideFakeObj(false);
        m_BigIcon_4_2?.HideFakeObj(false);
    }
    /// <summary>
    /// Finds widgets by hierarchy path or by fixed index into the lists from GetAttrList; those
    /// indices must match the list order on the prefab. Also wires every click handler on the
    /// screen.
    /// </summary>
    private void InitInspector()
    {
        m_Main = transform.Find("AllPanel/Main").gameObject;
        m_Rewards = transform.Find("AllPanel/Main/Right/Reward").gameObject;
        m_BtnCostMoney = transform.Find("AllPanel/Main/Right/Btns/BtnSkip").gameObject;
        m_BtnNext = transform.Find("AllPanel/Main/Right/Btns/BtnNext").gameObject;
        m_BtnJumpToShop = transform.Find("AllPanel/Main/Right/Btns/BtnJumpToShop").gameObject;
        m_BtnJumpToAuctionHouse = transform.Find("AllPanel/Main/Right/Btns/BtnJumpToAuctionHouse").gameObject;
        m_BtnJumpToAFK = transform.Find("AllPanel/Main/Right/Btns/BtnJumpToAFK").gameObject;

        m_BtnFinish = transform.Find("AllPanel/Main/Right/Btns/BtnFinish").gameObject;
        m_BtnTarget = transform.Find("AllPanel/Main/Right/Stage/Processing/TargetBtn").gameObject;
        m_StageProcessingObj = transform.Find("AllPanel/Main/Right/Stage/Processing").gameObject;
        m_StageFinishObj = transform.Find("AllPanel/Main/Right/Stage/Finish").gameObject;
        m_RedPoint = transform.Find("AllPanel/Main/Right/Btns/BtnSkip/RedPoint (1)").gameObject;

        // 4转
        m_MainPanel = transform.Find("AllPanel/Main").gameObject;
        m_AllPanel = transform.Find("AllPanel").gameObject;
        m_ChangeJob4Panel = transform.Find("AllPanel/ChangeJob_4").gameObject;
        m_HunGeList = transform.Find("AllPanel/ChangeJob_4/Normal/ItemList").gameObject;
        m_HunGeListTr = m_HunGeList.transform;

        m_ChangeJob4Btn = transform.Find("AllPanel/ChangeJob_4/Normal/LeftInfo/ChangeJobInfo/Btn").gameObject;
        m_ChangeJob4LabelList = transform.Find("AllPanel/ChangeJob_4/Normal/LeftInfo/JobInfo").gameObject;
        m_ShowFake = transform.Find("AllPanel/ChangeJob_4/Normal/FakeObj").gameObject;

        m_BtnJumpToShop4 = transform.Find("AllPanel/ChangeJob_4/Normal/LeftInfo/ChangeJobInfo/BtnJumpToShop").gameObject;
        m_BtnJumpToAuctionHouse4 = transform.Find("AllPanel/ChangeJob_4/Normal/LeftInfo/ChangeJobInfo/BtnJumpToAuctionHouse").gameObject;
        m_BtnJumpToAFK4 = transform.Find("AllPanel/ChangeJob_4/Normal/LeftInfo/ChangeJobInfo/BtnJumpToAFK").gameObject;

        // 5转
        m_MingGeList = transform.Find("AllPanel/ChangeJob_5/Normal/ItemList").gameObject;
        m_ChangeJob5Btn = transform.Find("AllPanel/ChangeJob_5/Normal/LeftInfo/ChangeJobInfo/Btn").gameObject;
        m_ChangeJob5LabelList = transform.Find("AllPanel/ChangeJob_5/Normal/LeftInfo/JobInfo").gameObject;

        m_ChangeJob5Panel = transform.Find("AllPanel/ChangeJob_5").gameObject;
        m_ChangeJob5TexPanel = transform.Find("AllPanel/ChangeJob_5/Normal/Panel/New").gameObject;
        m_ChangeJob5NormalPanel = transform.Find("AllPanel/ChangeJob_5/Normal").gameObject;

        m_ShowFake_5 = transform.Find("AllPanel/ChangeJob_5/Normal/FakeObj").gameObject;
        // The level 5 preview's close sprite calls OnClick5CloseFakeObj.
        m_ShowFake_5.transform.Find("Sprite").GetComponent<UIButton>().onClick.Add(new EventDelegate(OnClick5CloseFakeObj));

        m_ChangeJob5FinishLbl_1 = transform.Find("AllPanel/ChangeJob_5/Finish/Title/OldName").GetComponent<UILabel>();
        m_ChangeJob5FinishLbl_2 = transform.Find("AllPanel/ChangeJob_5/Finish/Title/NewName").GetComponent<UILabel>();
        m_ChangeJob5FinishLbl_3 = transform.Find("AllPanel/ChangeJob_5/Finish/Reward/Reward2/Desc").GetComponent<UILabel>();
        m_ChangeJob5FinishLbl_4 = transform.Find("AllPanel/ChangeJob_5/Finish/Stage/Finish/Title/StageName").GetComponent<UILabel>();

        m_BtnJumpToShop5 = transform.Find("AllPanel/ChangeJob_5/Normal/LeftInfo/ChangeJobInfo/BtnJumpToShop").gameObject;
        m_BtnJumpToAuctionHouse5 = transform.Find("AllPanel/ChangeJob_5/Normal/LeftInfo/ChangeJobInfo/BtnJumpToAuctionHouse").gameObject;
        m_BtnJumpToAFK5 = transform.Find("AllPanel/ChangeJob_5/Normal/LeftInfo/ChangeJobInfo/BtnJumpToAFK").gameObject;
        m_ChangeJob4NormalPanel = transform.Find("AllPanel/ChangeJob_4/Normal").gameObject;


        m_ChangeJob4FinishPanel = transform.Find("AllPanel/ChangeJob_4/Finish").gameObject;
        m_ChangeJob4FinishLbl_1 = transform.Find("AllPanel/ChangeJob_4/Finish/Right/Title/OldName").GetComponent<UILabel>();
        m_ChangeJob4FinishLbl_2 = transform.Find("AllPanel/ChangeJob_4/Finish/Right/Title/NewName").GetComponent<UILabel>();
        m_ChangeJob4FinishLbl_3 = transform.Find("AllPanel/ChangeJob_4/Finish/Right/Reward/Reward2/Desc").GetComponent<UILabel>();
        m_ChangeJob4FinishLbl_4 = transform.Find("AllPanel/ChangeJob_4/Finish/Right/Stage/Finish/Title/StageName").GetComponent<UILabel>();


        // 转职6转
        m_ChangeJob6Panel = transform.Find("AllPanel/ChangeJob_6").gameObject;
        m_ChangeJob6NormalPanel = transform.Find("AllPanel/ChangeJob_6/Normal").gameObject;
        m_ChangeJob6ItemList = transform.Find("AllPanel/ChangeJob_6/Normal/ItemList").gameObject;
        m_ShowChangeJob6FakeObj = transform.Find("AllPanel/ChangeJob_6/Normal/ItemList/ShowFakeObj").gameObject;
        m_ShowFake_6 = transform.Find("AllPanel/ChangeJob_6/Normal/FakeObj").gameObject;
        m_CloseChangeJob6FakeObj = transform.Find("AllPanel/ChangeJob_6/Normal/FakeObj/Sprite").gameObject;
        m_ChangeJob6Btn = transform.Find("AllPanel/ChangeJob_6/Normal/LeftInfo/ChangeJobInfo/Btn").gameObject;
        m_ChangeJob6LabelList = transform.Find("AllPanel/ChangeJob_6/Normal/LeftInfo/JobInfo").gameObject;
        m_OldJob_6 = transform.Find("AllPanel/ChangeJob_6/Normal/LeftInfo/JobTip/OldJob").GetComponent<UILabel>();
        m_NowJob_6 = transform.Find("AllPanel/ChangeJob_6/Normal/LeftInfo/JobTip/NowJob").GetComponent<UILabel>();

        m_GoldNum5 = transform.Find("AllPanel/ChangeJob_6/Normal/LeftInfo/ChangeJobInfo/Info/1/Label2").GetComponent<UILabel>();
        m_GoldLabel5 = transform.Find("AllPanel/ChangeJob_6/Normal/LeftInfo/ChangeJobInfo/Info/1/Label1").GetComponent<UILabel>();

        m_GoldNum6 = transform.Find("AllPanel/ChangeJob_6/Normal/LeftInfo/ChangeJobInfo/Info/2/Label2").GetComponent<UILabel>();
        m_GoldLabel6 = transform.Find("AllPanel/ChangeJob_6/Normal/LeftInfo/ChangeJobInfo/Info/2/Label1").GetComponent<UILabel>();
        m_GoldNeedNum6 = transform.Find("AllPanel/ChangeJob_6/Normal/LeftInfo/ChangeJobInfo/Info/2/Label3").GetComponent<UILabel>();
        m_BtnJumpToShop6 = transform.Find("AllPanel/ChangeJob_6/Normal/LeftInfo/ChangeJobInfo/BtnJumpToShop").gameObject;
        m_BtnJumpToAuctionHouse6 = transform.Find("AllPanel/ChangeJob_6/Normal/LeftInfo/ChangeJobInfo/BtnJumpToAuctionHouse").gameObject;
        m_BtnJumpToAFK6 = transform.Find("AllPanel/ChangeJob_6/Normal/LeftInfo/ChangeJobInfo/BtnJumpToAFK").gameObject;


        // 7转
        m_BtnJumpToShop7 = transform.Find("AllPanel/ChangeJob_7/Normal/RightInfo/ChangeJobInfo/BtnJumpToShop").gameObject;
        m_BtnJumpToAuctionHouse7 = transform.Find("AllPanel/ChangeJob_7/Normal/RightInfo/ChangeJobInfo/BtnJumpToAuctionHouse").gameObject;
        m_BtnJumpToAFK7 = transform.Find("AllPanel/ChangeJob_7/Normal/RightInfo/ChangeJobInfo/BtnJumpToAFK").gameObject;

        m_ChangeJob6FinishBg = transform.Find("AllPanel/ChangeJob_6/FinishBg").gameObject;
        m_ChangeJob6FinishPanel = transform.Find("AllPanel/ChangeJob_6/Finish").gameObject;
        m_ChangeJob6FinishReward = transform.Find("AllPanel/ChangeJob_6/Finish/Reward/Reward2").gameObject;
        m_ChangeJob6FinishLbl_1 = transform.Find("AllPanel/ChangeJob_6/Finish/Title/OldName").GetComponent<UILabel>();
        m_ChangeJob6FinishLbl_2 = transform.Find("AllPanel/ChangeJob_6/Finish/Title/NewName").GetComponent<UILabel>();
        m_ChangeJob6FinishLbl_4 = transform.Find("AllPanel/ChangeJob_6/Finish/Stage/Finish/Title/StageName").GetComponent<UILabel>();


        // 转职8
        m_ChangeJob8Panel = transform.Find("AllPanel/ChangeJob_8").gameObject;
        m_NormalPanel_8 = transform.Find("AllPanel/ChangeJob_8/Normal").gameObject;
        m_FinishPanel_8 = transform.Find("AllPanel/ChangeJob_8/Finish").gameObject;
        // The level 8 lookups use ?. so a missing node yields null instead of failing at this
        // point.
        m_ChangeJob8LabelList = m_NormalPanel_8.transform.Find("RightInfo/JobTip")?.gameObject;
        m_ChangeJob8RightAttrGrid = m_NormalPanel_8.transform.Find("RightInfo/JobInfo/AttrList")?.GetComponent<UIGrid>();
        m_ChangeJob8RightAttrItem = m_NormalPanel_8.transform.Find("RightInfo/JobInfo/AttrList/1")?.gameObject; 
        m_ChangeJob8MissionPanel = m_ChangeJob8Panel.transform.Find("ChangeJob8Mission").gameObject;

        m_BtnJumpToShop8 = transform.Find("AllPanel/ChangeJob_8/Normal/RightInfo/BtnJumpToShop").gameObject;
        m_BtnJumpToAuctionHouse8 = transform.Find("AllPanel/ChangeJob_8/Normal/RightInfo/BtnJumpToAuctionHouse").gameObject;
        m_BtnJumpToAFK8 = transform.Find("AllPanel/ChangeJob_8/Normal/RightInfo/BtnJumpToAFK").gameObject;

        // Attaches the level 8 mission panel's component once, before the panel is first shown.
        CheckAndAddComp<ChangeJob8Mission>(m_ChangeJob8MissionPanel);
        // Takes children 0 to 3 of LeftInfo/ItemList in order. Their names are parsed later as
        // part indices 1 to 4.
        for (int i = 0; i < 4; i++)
        {
            m_ChangeJob8LeftItem.Add(m_NormalPanel_8.transform.Find("LeftInfo/ItemList")?.GetChild(i).gameObject);
        }
        
        m_ChangeJob8FinishObj_1 = m_FinishPanel_8.transform.Find("Right/Title/OldName").gameObject;
        m_ChangeJob8FinishObj_2 = m_FinishPanel_8.transform.Find("Right/Title/NewName").gameObject;
        m_ChangeJob8FinishObj_3 = m_FinishPanel_8.transform.Find("Right/Reward/Reward2/Sprite/ItemName").gameObject;
        m_ChangeJob8FinishObj_4 = m_FinishPanel_8.transform.Find("Right/Reward/Reward2/Desc").gameObject;
        m_ChangeJob8FinishObj_5 = m_FinishPanel_8.transform.Find("Right/Stage/Finish/Title/StageName").gameObject;
        m_ChangeJob8NoAttrTips = m_NormalPanel_8.transform.Find("RightInfo/JobInfo/Tips")?.gameObject;
        m_OldJob_8 = m_ChangeJob8LabelList.transform.Find("OldJob")?.GetComponent<UILabel>();
        m_NewJob_8 = m_ChangeJob8LabelList.transform.Find("NowJob")?.GetComponent<UILabel>();
        m_Process = m_NormalPanel_8.transform.Find("RightInfo/JobTarget/AttrList/Tips1/CurrentValue")?.GetComponent<UILabel>();
        
        m_Enter8Btn = m_NormalPanel_8.transform.Find("RightInfo/EnterBtn")?.GetComponent<UIButton>();
        m_Mission8Btn = m_NormalPanel_8.transform.Find("LeftInfo/LiLianBtn")?.GetComponent<UIButton>();
        m_LookBtn = m_NormalPanel_8.transform.Find("LeftInfo/ShowFakeObj")?.GetComponent<UIButton>();
        m_ShowChangeJob8FakeObjPanel = m_NormalPanel_8.transform.Find("LeftInfo/FakeObj").gameObject;
        m_ShowChangeJob8FakeObjTexture = m_NormalPanel_8.transform.Find("LeftInfo/FakeObj/PlayerTexture")?.GetComponent<UITexture>();
        m_CloseChangeJob8FakeObj = m_NormalPanel_8.transform.Find("LeftInfo/FakeObj/Sprite").gameObject;
        
        m_Mission8Btn.onClick.Add(new EventDelegate(ChangeJob8MissionBtnOnClick));
        m_LookBtn.onClick.Add(new EventDelegate(OnClick8ShowFakeObj));
        m_Enter8Btn.onClick.Add(new EventDelegate(Enter8Scene));
        m_CloseChangeJob8FakeObj.GetComponent<UIButton>().onClick.Add(new EventDelegate(OnClick8CloseFakeObj));
        
        var tDatas = GetAttrList();
        // Object list entry 6 is the common title bar, and entry 0 is the tab strip that InitTabs
        // binds to it.
        m_title = CheckAndAddComp<UICommonTitle>(tDatas.m_lstGameObj[6]);
        m_title.Init(243, true, true, MONEYTYPE.BINDYUANBAO, MONEYTYPE.GOLD, MONEYTYPE.SILVER, MONEYTYPE.INVALID);

        m_Levels = CheckAndAddComp<UICommonRightDiamondTabs>(tDatas.m_lstGameObj[0]);
        m_Levels.InitTabs(m_title, false);

        m_BtnsGrid = tDatas.m_lstGameObj[1].GetComponent<UIGrid>();
        m_BtnEffect = tDatas.m_lstGameObj[2];
        m_StageDialog = tDatas.m_lstGameObj[3];
        m_zhuanzhiEffectPos = tDatas.m_lstGameObj[5];
        m_ChangeJob5FinishPanel = tDatas.m_lstGameObj[13];
        
        m_ChangeJob7Panel = tDatas.m_lstGameObj[14];
        m_Value1_7 = tDatas.m_lstGameObj[15];
        m_Value2_7 = tDatas.m_lstGameObj[16];
        m_Value3_7 = tDatas.m_lstGameObj[17];
        m_ChangeBtn_7 = tDatas.m_lstGameObj[18];
        m_ShowChangeJobFakeObj_7 = tDatas.m_lstGameObj[19];
        m_ItemList_7 = tDatas.m_lstGameObj[20];
        m_ItemList_7Tr = m_ItemList_7.transform;
        m_ShowFake_7 = tDatas.m_lstGameObj[21];
        m_CloseShow7 = tDatas.m_lstGameObj[22];
        m_LeftInfo = tDatas.m_lstGameObj[23];
        m_SmallPanel7 = tDatas.m_lstGameObj[24];
        m_BGEffect7 = tDatas.m_lstGameObj[25];
        
        
        m_TexFakeObj = tDatas.m_lstTexture[0];
        m_TexFakeObj4 = tDatas.m_lstTexture[1];
        m_TexFakeObj5 = tDatas.m_lstTexture[2];
        m_TexFakeObj5_Finish = tDatas.m_lstTexture[3];
        m_TexFakeObj5_2 = tDatas.m_lstTexture[4];
        m_TexFakeObj4_Finish = tDatas.m_lstTexture[5];
        m_TexFakeObj6 = tDatas.m_lstTexture[6];
        m_TexFakeObj6_Finish = tDatas.m_lstTexture[7];
        m_TexFakeObj6_2 = tDatas.m_lstTexture[8];
        m_TexFakeObj7 = tDatas.m_lstTexture[9];
        m_TexFakeObj8 = tDatas.m_lstTexture[10];
        
        m_OldTitleLabel = tDatas.m_lstLabel[0];
        m_NewTitleLabel = tDatas.m_lstLabel[1];
        m_OldJob = tDatas.m_lstLabel[2];
        m_NowJob = tDatas.m_lstLabel[3];
        m_GoldNum1 = tDatas.m_lstLabel[4];
        m_GoldNum2 = tDatas.m_lstLabel[5];
        m_GoldLabel1 = tDatas.m_lstLabel[6];
        m_GoldLabel2 = tDatas.m_lstLabel[7];
        m_Label1 = tDatas.m_lstLabel[8];
        m_OldJob_5 = tDatas.m_lstLabel[9];
        m_NowJob_5 = tDatas.m_lstLabel[10];
        m_Down5Label = tDatas.m_lstLabel[11];
        m_GoldNum3 = tDatas.m_lstLabel[12];
        m_GoldLabel3 = tDatas.m_lstLabel[13];
        m_GoldNum4 = tDatas.m_lstLabel[14];
        m_GoldLabel4 = tDatas.m_lstLabel[15];
        m_StageTitleProcessing = tDatas.m_lstLabel[16];
        m_StateTitleFinish = tDatas.m_lstLabel[17];
        m_MissionDesc = tDatas.m_lstLabel[18];
        
        m_OldJob_7 = tDatas.m_lstLabel[19];
        m_NewJob_7 = tDatas.m_lstLabel[20];
        m_Attr1_7 = tDatas.m_lstLabel[21];
        m_Attr2_7 = tDatas.m_lstLabel[22];
        m_Attr3_7 = tDatas.m_lstLabel[23];
        m_DescDown_7 = tDatas.m_lstLabel[24];
        m_DescLeft1_7 = tDatas.m_lstLabel[25];
        m_DescLeft2_7 = tDatas.m_lstLabel[26];
        m_DescLeft3_7 = tDatas.m_lstLabel[27];
        m_DescLeft4_7 = tDatas.m_lstLabel[28];
        m_AttrName1_7 = tDatas.m_lstLabel[29];
        m_AttrName2_7 = tDatas.m_lstLabel[30];
        m_AttrName3_7 = tDatas.m_lstLabel[31];

        // Buttons 0 to 11 are the HunGe slots. All of them go to OnClickHunGe, which reads the
        // slot id from the clicked object's name.
        for (int i = 0; i < 12; i++)
        {
            tDatas.m_lstUIButton[i].onClick.Add(new EventDelegate(OnClickHunGe, tDatas.m_lstUIButton[i].gameObject));
        }

        // Buttons 12 to 21 each map to one fixed handler, so their order in the list must stay as
        // set up here.
        tDatas.m_lstUIButton[12].onClick.Add(new EventDelegate(OnClickChangeJob5Btn));
        tDatas.m_lstUIButton[13].onClick.Add(new EventDelegate(OnClickChangeJob4Btn));
        tDatas.m_lstUIButton[14].onClick.Add(new EventDelegate(OnSkipClick));
        tDatas.m_lstUIButton[15].onClick.Add(new EventDelegate(OnNextStageClick));
        tDatas.m_lstUIButton[16].onClick.Add(new EventDelegate(OnFinshiLevelClick));
        tDatas.m_lstUIButton[17].onClick.Add(new EventDelegate(OnPathClick));
        tDatas.m_lstUIButton[18].onClick.Add(new EventDelegate(OnStageClick));
        tDatas.m_lstUIButton[19].onClick.Add(new EventDelegate(OnStageClose));
        tDatas.m_lstUIButton[20].onClick.Add(new EventDelegate(OnClickShowFakeObj));
        tDatas.m_lstUIButton[21].onClick.Add(new EventDelegate(OnClickCloseFakeObj));

        //6转
        for (int i = 1; i <= 10; i++)
        {
            UIEventListener.Get(m_ChangeJob6ItemList.transform.Find((i).ToString()).gameObject).onClick = OnClickChangeJob6Item;
        }
        UIEventListener.Get(m_ChangeJob6Btn).onClick = OnClickChangeJob6Btn;
        UIEventListener.Get(m_ShowChangeJob6FakeObj).onClick = OnClick6ShowFakeObj;
        UIEventListener.Get(m_CloseChangeJob6FakeObj).onClick = OnClick6CloseFakeObj;
        //7转
        UIEventListener.Get(m_ShowChangeJobFakeObj_7).onClick = OnClick7ShowFakeObj;
        UIEventListener.Get(m_CloseShow7).onClick = OnClick7CloseFakeObj;
        UIEventListener.Get(m_ChangeBtn_7).onClick = OnClickChangeJob7Btn;

        AddScript();

        // Lines come from object list entries 7 and 8. The two lists are filled in child order so
        // InitLine can pair them by position.
        var hunge = tDatas.m_lstGameObj[7].transform;
        for (int i = 0; i < hunge.childCount; i++)
        {
            m_LineLst.Add((hunge.GetChild(i)).gameObject);
        }
        var liang = tDatas.m_lstGameObj[8].transform;
        for (int i = 0; i < liang.childCount; i++)
        {
            m_LiangLineLst.Add((liang.GetChild(i)).gameObject);
        }
        m_JobEffect4 = tDatas.m_lstGameObj[9];

        // Clones object list entry 11 under entries 10 and 12.
        NGUITools.AddChild(tDatas.m_lstGameObj[10], tDatas.m_lstGameObj[11], true);
        NGUITools.AddChild(tDatas.m_lstGameObj[12], tDatas.m_lstGameObj[11], true);

        // The YuanShen slots are children named "1" to "5", and OnClickYuanShen parses those
        // names.
        for (int i = 1; i <= 5; i++)
        {
            UIEventListener.Get(m_ItemList_7Tr.Find((i).ToString()).gameObject).onClick = OnClickYuanShen;
        }
        // The shop, auction and AFK buttons of every panel share the same three handlers, which
        // ignore the clicked object.
        UIEventListener.Get(m_BtnJumpToShop).onClick = OnClickJumpToShop;
        UIEventListener.Get(m_BtnJumpToAuctionHouse).onClick = OnClickJumpToAuctionHouse;
        UIEventListener.Get(m_BtnJumpToAFK).onClick = OnClickJumpToAFK;

        UIEventListener.Get(m_BtnJumpToShop4).onClick = OnClickJumpToShop;
        UIEventListener.Get(m_BtnJumpToAuctionHouse4).onClick = OnClickJumpToAuctionHouse;
        UIEventListener.Get(m_BtnJumpToAFK4).onClick = OnClickJumpToAFK;

        UIEventListener.Get(m_BtnJumpToShop5).onClick = OnClickJumpToShop;
        UIEventListener.Get(m_BtnJumpToAuctionHouse5).onClick = OnClickJumpToAuctionHouse;
        UIEventListener.Get(m_BtnJumpToAFK5).onClick = OnClickJumpToAFK;

        UIEventListener.Get(m_BtnJumpToShop6).onClick = OnClickJumpToShop;
        UIEventListener.Get(m_BtnJumpToAuctionHouse6).onClick = OnClickJumpToAuctionHouse;
        UIEventListener.Get(m_BtnJumpToAFK6).onClick = OnClickJumpToAFK;

        UIEventListener.Get(m_BtnJumpToShop7).onClick = OnClickJumpToShop;
        UIEventListener.Get(m_BtnJumpToAuctionHouse7).onClick = OnClickJumpToAuctionHouse;
        UIEventListener.Get(m_BtnJumpToAFK7).onClick = OnClickJumpToAFK;
        
        UIEventListener.Get(m_BtnJumpToShop8).onClick = OnClickJumpToShop;
        UIEventListener.Get(m_BtnJumpToAuctionHouse8).onClick = OnClickJumpToAuctionHouse;
        UIEventListener.Get(m_BtnJumpToAFK8).onClick = OnClickJumpToAFK;
    }
    

    /// <summary>
    /// Registers cache info -99 for UI 18 and then opens it. The clicked object is not used.
    /// </summary>
    private void OnClickJumpToShop(GameObject go)
    {
       UIManager.AddCacheUIInfoToUI(18, -99);
       UIManager.ShowUI(18);
    }

    /// <summary>
    /// Same pattern as the shop jump, for UI 107.
    /// </summary>
    private void OnClickJumpToAuctionHouse(GameObject go)
    {
        UIManager.AddCacheUIInfoToUI(107,-99);
        UIManager.ShowUI(107);
    }

    /// <summary>
    /// Sets the minimap scene from GetPerfectGuaJiSceneId, or to the running scene when that
    /// returns -1, then opens UI 41.
    /// </summary>
    private void OnClickJumpToAFK(GameObject go)
    {
        int sceneId = MiniMapData.GetPerfectGuaJiSceneId();
        if (sceneId == -1)
        {
            GameManager.gameManager.PlayerDataPool.MiniMapData.SceneId = GameManager.gameManager.RunningScene;
        }
        else
        {
            GameManager.gameManager.PlayerDataPool.MiniMapData.SceneId = sceneId;
        }
        UIManager.ShowUI(41);
    }

    /// <summary>
    /// The slot name must parse as an int from 1 to 5. All three state variants are marked selected
    /// so whichever is visible shows it. Tips UI 700 then gets the slot id and local position once
    /// it has loaded, and CloseYuanShenSelect clears the marks.
    /// </summary>
    private void OnClickYuanShen(GameObject vGo)
    {
        int nYuanShenID = int.Parse(vGo.name);
        vGo.transform.Find("Active/Select").gameObject.SetActive(true);
        vGo.transform.Find("UnActive/Select").gameObject.SetActive(true);
        vGo.transform.Find("CanActive/Select").gameObject.SetActive(true);
        UIManager.ShowUI(700, (bSync, vParam) =>
        {
            CEventManager.Instance.FireEvent(EEventType.Event_InitYuanShenTips, nYuanShenID, vGo.transform.localPosition);
        });
    }
    /// <summary>
    /// nMyIndex is the 1-based slot id, hence GetChild(nMyIndex - 1). It clears the select marks
    /// OnClickYuanShen set.
    /// </summary>
    private void CloseYuanShenSelect(int nMyIndex)
    {
        Transform tr = m_ItemList_7Tr.GetChild(nMyIndex - 1);
        tr.Find("CanActive/Select").gameObject.SetActive(false);
        tr.Find("Active/Select").gameObject.SetActive(false);
        tr.Find("UnActive/Select").gameObject.SetActive(false);
    }
    /// <summary>
    /// With fewer than five active slots, it shows the purchase panel when missing items cost
    /// something, or sends request type 2 directly. With all five and MFlag_ChangeJob_7_Three set,
    /// YuanShen level 0 starts the path for mission 1671 and closes the screen, a level at or above
    /// nChangeJob7Level sends type 4, and a lower level shows a tip. Without the flag it sends type
    /// 3.
    /// </summary>
    private void OnClickChangeJob7Btn(GameObject vGo)
    {
        if (nChangeJob7ItemNum < 5)
        {
            InitChangeJobSmallPanel7();
            if (ncost > 0)
            {
                m_SmallPanel7.SetActive(true);
                // The preview texture's collider is switched off while the panel is up and the
                // left info is hidden; CloseChangeJob7SmallPanel switches it back on.
                if (!m_LeftInfo.activeSelf)
                {
                    m_TexFakeObj7.transform.GetComponent<BoxCollider>().enabled = false;
                }
            }
            else
            {
                var mPlayerInfo = new CG_ChangeJob7_Ask();
                mPlayerInfo.Type = 2;
                NetworkSystem.Instance.SendMessage(mPlayerInfo);
            }
        }
        else
        {
            if (GameManager.gameManager.MissionManager.Missions.GetMissionFlagById(EMissionFlagId.MFlag_ChangeJob_7_Three))
            {
                if (GameManager.gameManager.PlayerDataPool.YuanShenData.YuanShenLevel == 0)
                {
                    // Mission 1671 is searched only when the mission manager holds it; otherwise
                    // nothing happens and the screen stays open.
                    var missionUnit = GameManager.gameManager.MissionManager.GetMissionUnit(1671);
                    if (missionUnit!=null)
                    {
                        GameManager.gameManager.MissionManager.OnMissionPathSearch(missionUnit, false, false);
                        UIManager.CloseUI(243);
                    }
                }
                else
                {
                    if (GameManager.gameManager.PlayerDataPool.YuanShenData.YuanShenLevel >= nChangeJob7Level)
                    {
                        ChangeJob7Eff();
                    }
                    else
                    {
                        MessageTipManager.ShowTips(98244, new object[]{nChangeJob7Level});
                    }
                }
            }
            else
            {
                var mPlayerInfo = new CG_ChangeJob7_Ask();
                mPlayerInfo.Type = 3;
                NetworkSystem.Instance.SendMessage(mPlayerInfo);
            }
        }
    }

    /// <summary>
    /// 一件点亮
    /// </summary>
    private void ChangeJob7Eff()
    {
        var mPlayerInfo = new CG_ChangeJob7_Ask();
        mPlayerInfo.Type = 4;
        NetworkSystem.Instance.SendMessage(mPlayerInfo);
    }

    /// <summary>
    /// Adds up the cost of each inactive YuanShen slot's missing items as (needed - owned) * unit
    /// price; a slot short of nothing adds 0. The label and the three buttons are refreshed on each
    /// loop pass, and clearing onClick before adding keeps one handler per button no matter how
    /// often this runs.
    /// </summary>
    private void InitChangeJobSmallPanel7()
    {
        int missionBits = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.MData_Index13);
        ncost = 0;
        for (int i = 1; i <= 5; i++)
        {
            bool isTrue = BitOperator.GetBitFlag(missionBits, i);
            if (!isTrue)
            {
                FB_WuXingYuanLi block = FB_WuXingYuanLiProvider.Instance.GetDataById(i);
                if (block==null)
                {
                    continue;
                }
                int nCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(block.NeedItemId);
                int nMoney=ShopHelper.GetItemMoneyCost(block.NeedItemId, 1);
                if (block.NeedItemCount > nCount)
                {
                    // With 3 needed, 1 owned and a unit price of 50, this adds 100.
                    ncost += (block.NeedItemCount - nCount)*nMoney;
                }
            }

            m_SmallPanel7.transform.Find("Label1").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(98243, ncost);
            m_SmallPanel7.transform.Find("Btn_Close").GetComponent<UIButton>().onClick.Clear();
            m_SmallPanel7.transform.Find("Btn_1").GetComponent<UIButton>().onClick.Clear();
            m_SmallPanel7.transform.Find("Btn_2").GetComponent<UIButton>().onClick.Clear();
            m_SmallPanel7.transform.Find("Btn_Close").GetComponent<UIButton>().onClick.Add(new EventDelegate(CloseChangeJob7SmallPanel));
            m_SmallPanel7.transform.Find("Btn_1").GetComponent<UIButton>().onClick.Add(new EventDelegate(CloseChangeJob7SmallPanel));
            m_SmallPanel7.transform.Find("Btn_2").GetComponent<UIButton>().onClick.Add(new EventDelegate(OnClickYiJianDianLiang7));
        }
    }

    /// <summary>
    /// Confirms the purchase with request type 2, the same request sent directly when ncost is 0,
    /// and hides the panel.
    /// </summary>
    private void OnClickYiJianDianLiang7()
    {
        var mPlayerInfo = new CG_ChangeJob7_Ask();
        mPlayerInfo.Type = 2;
        NetworkSystem.Instance.SendMessage(mPlayerInfo);
        m_SmallPanel7.SetActive(false);
    }

    /// <summary>
    /// Hides the purchase panel and turns the preview collider back on only while the left info is
    /// showing.
    /// </summary>
    private void CloseChangeJob7SmallPanel()
    {
        m_SmallPanel7.SetActive(false);
        if (!m_LeftInfo.activeSelf)
        {
            m_TexFakeObj7.transform.GetComponent<BoxCollider>().enabled = true;
        }
    }

    //显示模型
    private void OnClick7ShowFakeObj(GameObject m_Go)
    {
        // Creates the FakeObject on first use. A Sex value other than male or female leaves the
        // model unchanged but still opens the preview view.
        if (m_BigIcon_7_2 == null)
        {
            m_BigIcon_7_2 = new FakeObject();
        }
        if (Sex == (int)CHAR_SEX.Sex_Male)
        {
            m_BigIcon_7_2.initFakeObject(m_SelectChangeJobBase.FakeObjId, GameManager.gameManager.ActiveScene.FakeObjTrans, EFakeObjType.MainPlayer,
                -1, -1, -1, -1, -1, -1, -1, EFakeObjActivityAvatarType.Type_UIShow);
        }
        else if (Sex == (int)CHAR_SEX.Sex_Female)
        {
            m_BigIcon_7_2.initFakeObject(m_SelectChangeJobBase.FakeObjIdFemale, GameManager.gameManager.ActiveScene.FakeObjTrans, EFakeObjType.MainPlayer,
                -1, -1, -1, -1, -1, -1, -1, EFakeObjActivityAvatarType.Type_UIShow);
        }
        m_BigIcon_7_2.HideWeapons();

        // The preview view enables the texture collider and hides the slot list and left info;
        // OnClick7CloseFakeObj reverses each of these.
        m_TexFakeObj7.transform.GetComponent<BoxCollider>().enabled = true;
        m_ShowFake_7.SetActive(true);
        m_ItemList_7.SetActive(false);
        m_LeftInfo.SetActive(false);
    }

    /// <summary>
    /// Attaches the three reward components and the stage dialog component. InitReward and Awake
    /// look them up later.
    /// </summary>
    private void AddScript()
    {
        CheckAndAddComp<ChangeJobReward1>(m_Rewards.transform.Find("Reward1").gameObject);
        CheckAndAddComp<ChangeJobReward2>(m_Rewards.transform.Find("Reward2").gameObject);
        CheckAndAddComp<ChangeJobReward3>(m_Rewards.transform.Find("Reward3").gameObject);
        CheckAndAddComp<ChangeJobStageDialog>(m_StageDialog);
    }

    #region 红点管理
    /// <summary>
    /// The red point is null until InitLevelTabs assigns it, so calls before that change nothing.
    /// </summary>
    public void UpdateChangeJob5RedPoint()
    {
        if (m_5RedPoint != null)
        {
            m_5RedPoint.SetActive(Is5ChangeJob());
        }

    }

    public void UpdateChangeJob4RedPoint()
    {
        if (m_4RedPoint != null)
        {
            m_4RedPoint.SetActive(Is4ChangeJob());
        }

    }

    #endregion

    /// <summary>
    /// Shows only tabs whose index is below the processing level, so level 5 shows tabs 0 to 4.
    /// Tabs 2 to 6 give their red points to the fields for levels 3 to 7, and then the red points
    /// for levels 4 to 7 are refreshed.
    /// </summary>
    private void InitLevelTabs()
    {
        int processingLevel = GameManager.gameManager.PlayerDataPool.ProcessingChangeJobLevel;
        for (int i = 0; i < m_Levels.m_diamonTabs.Count; i++)
        {
            UICommonRightDiamondTabItem diamonTab = m_Levels.m_diamonTabs[i];
            // Hiding the later tabs keeps the selected level at or below the processing level,
            // which InitBtns relies on.
            diamonTab.gameObject.SetActive(i < processingLevel);
            if (i == 2)
            {
                // 3
                m_3RedPoint = (CheckAndAddComp<UICommonRightDiamondTabItem>(diamonTab.gameObject)).redPoint;

            }
            else if (i == 3)
            {
                // 4
                m_4RedPoint =(CheckAndAddComp<UICommonRightDiamondTabItem>(diamonTab.gameObject)).redPoint;
            }
            else if (i == 4)
            {
                // 5
                m_5RedPoint = (CheckAndAddComp<UICommonRightDiamondTabItem>(diamonTab.gameObject)).redPoint;

            }
            else if (i == 5)
            {
                m_6RedPoint = (CheckAndAddComp<UICommonRightDiamondTabItem>(diamonTab.gameObject)).redPoint;
            }
            else if (i == 6)
            {
                m_RedPoint_7 = (CheckAndAddComp<UICommonRightDiamondTabItem>(diamonTab.gameObject)).redPoint;
            }
           
        }
        UpdateChangeJob4RedPoint();
        UpdateChangeJob5RedPoint();
        UpdateChangeJob6RedPoint();
        UpdateChangeJob7RedPoint();
    }

    /// <summary>
    /// The level 7 red point follows Is7ChangeJob.
    /// </summary>
    private void UpdateChangeJob7RedPoint()
    {
        if (m_RedPoint_7 != null)
        {
            m_RedPoint_7.SetActive(Is7ChangeJob());
        }
    }

    /// <summary>
    /// Red point rule for level 7. It is false once the job id's last digit is 7 or more, e.g. id
    /// 27. For slots 1 to 5 that have a row and a clear bit, it is true when enough items are
    /// owned; a shortfall returns false only at slot 5 and otherwise moves on. If the loop ends,
    /// YuanShen level 0, or a level at or above nChangeJob7Level, gives true.
    /// </summary>
    bool Is7ChangeJob()
    {
        if (GameManager.gameManager.PlayerDataPool.ChangeJobId % 10 >= 7)
        {
            return false;
        }
        for (int i = 1; i <= 5; i++)
        {
            FB_WuXingYuanLi block = FB_WuXingYuanLiProvider.Instance.GetDataById(i);
            if (block != null)
            {
                if (!BitOperator.GetBitFlag(GameManager.gameManager.MissionManager.Missions.GetMissionDataById(
                    EMissionDataId.MData_Index13), (i)))
                {
                    if (GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(block.NeedItemId) >=
                        block.NeedItemCount)
                    {
                        return true;
                    }
                    if (i == 5)
                    {
                        return false;
                    }
                }
            }
        }
        if (GameManager.gameManager.PlayerDataPool.YuanShenData.YuanShenLevel == 0)
        {
            return true;
        }
        if (GameManager.gameManager.PlayerDataPool.YuanShenData.YuanShenLevel < nChangeJob7Level)
        {
            return false;
        }
        return true;
    }

    public void CloseMingGeSelect(int nMyIndex)
    {

    }

    /// <summary>
    /// nMyIndex is the 1-based HunGe slot id. It clears the three select marks set by OnClickHunGe.
    /// </summary>
    public void CloseSelect(int nMyIndex)
    {
        Transform tr = m_HunGeListTr.GetChild(nMyIndex - 1);

        tr.Find("CanActive/Select").gameObject.SetActive(false);
        tr.Find("Active/Select").gameObject.SetActive(false);
        tr.Find("UnActive/Select").gameObject.SetActive(false);
    }


    /// <summary>
    /// Toggles the first child of sprite nIndex. While m_bInitMingeEffect is true, an active sprite
    /// also gets an idle effect whose name is the prefix plus the sprite's own name.
    /// </summary>
    private void SetMingGeSprActive(int nIndex, bool bActive)
    {
        Transform newTr = m_MingGeSprList.transform.GetChild(nIndex);
        newTr.GetChild(0).gameObject.SetActive(bActive);
        if (bActive && m_bInitMingeEffect)
        {
            string effectName = "WSUIeffect/WS_UI_wuzhuan_03_0" + newTr.name;
            EffectManager.Instance.CreateEffect(effectName, newTr.gameObject, 0, effectName);
        }
    }

    /// <summary>
    /// When the requested state differs from what is shown, the change goes through the timed
    /// effect coroutine, which flips the child at the end. When it already matches, the child is
    /// just set.
    /// </summary>
    private void SetMingGeSprActivePlayerEffect(int nIndex, bool bActive)
    {
        GameObject mingGeObj = m_MingGeSprList.transform.GetChild(nIndex).gameObject;
        if (mingGeObj.transform.GetChild(0).gameObject.activeSelf != bActive)
        {
            // 特效
            ChangeJob5MingGePlayerEffect(mingGeObj, bActive);

        }
        else
        {
            mingGeObj.transform.GetChild(0).gameObject.SetActive(bActive);
        }
    }

    /// <summary>
    /// On Event_UpdateChangeJob, stage int.MaxValue means the chain is done, so the closing effect
    /// plays. Otherwise the processing level's tab is reselected with isClickOrInit false, so the
    /// level 1 to 4 preview models are not reloaded.
    /// </summary>
    private void UpdateProcessingLevel()
    {
        if (GameManager.gameManager.PlayerDataPool.ProcessingChangeJobStage == int.MaxValue)
        {
            ShowEffect();
            return;
        }
        OnLevelTabClick(GameManager.gameManager.PlayerDataPool.ProcessingChangeJobLevel - 1, false);
    }

    /// <summary>
    /// 5转显示预览模型
    /// </summary>
    /// <param name="go"></param>
    public void OnClick5ShowFakeObj(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);

        if (m_BigIcon_5_2 == null)
        {
            m_BigIcon_5_2 = new FakeObject();
        }
        if (Sex == (int)CHAR_SEX.Sex_Male)
        {
            m_BigIcon_5_2.initFakeObject(m_SelectChangeJobBase.FakeObjId, GameManager.gameManager.ActiveScene.FakeObjTrans, EFakeObjType.MainPlayer,
                -1, -1, -1, -1, -1, -1, -1, EFakeObjActivityAvatarType.Type_UIShow, FakeObjLoadOver);
        }
        else if (Sex == (int)CHAR_SEX.Sex_Female)
        {
            m_BigIcon_5_2.initFakeObject(m_SelectChangeJobBase.FakeObjIdFemale, GameManager.gameManager.ActiveScene.FakeObjTrans, EFakeObjType.MainPlayer,
                -1, -1, -1, -1, -1, -1, -1, EFakeObjActivityAvatarType.Type_UIShow, FakeObjLoadOver);
        }
        m_BigIcon_5_2.HideWeapons();

        m_TexFakeObj5.mainTexture = GameManager.gameManager.ActiveScene.FakeObjRoot.GetComponent<UnityEngine.Camera>().targetTexture;
        m_TexFakeObj5.transform.GetComponent<BoxCollider>().enabled = true;
        m_ShowFake_5.SetActive(true);
        m_MingGeList.SetActive(false);
        // The fade is disabled before the panel is hidden, so it does not resume on its own.
        m_ChangeJob5TexPanel.GetComponent<TweenAlpha>().enabled = false;
        m_ChangeJob5TexPanel.SetActive(false);
        m_MingGeList.transform.parent.Find("Sprite").gameObject.SetActive(false);
        m_MingGeList.transform.parent.Find("Label").gameObject.SetActive(false);
    }
    /// <summary>
    /// Checked by Update before it hands the last loaded model to PlayCharacterAnim.
    /// </summary>
    private bool m_IsSetAni = false;



    /// <summary>
    /// Pattern used by RegexMissionString. Because .+ is greedy, two markers on one line match as a
    /// single span from the first #C to the last #CEND.
    /// </summary>
    private string constStr5 = "#C(.+)#CEND";

    /// <summary>
    /// Runs every frame. It first hands the loaded model to PlayCharacterAnim, then finds the level
    /// 5 model node under TransformOff. It grays every skinned renderer with power nMingGeNum / 12,
    /// so 6 active slots give 0.5 and 9 give 0.75, and hides Bone001 and Bone002.
    /// </summary>
    public override void Update()
    {
        if (!m_IsSetAni && m_ResObj)
        {
            PlayCharacterAnim(m_ResObj.transform);
        }
        GameObject root = GameManager.gameManager.ActiveScene.FakeObjRoot.transform.Find("TransformOff").gameObject;
        // The node name is MenPai / 10 + 31600 - 1. Nothing further happens until that model has
        // been loaded under TransformOff.
        if (root.transform.Find((GameManager.gameManager.PlayerDataPool.AttrData.MenPai/10+ChangeJob5FakeObjId-1).ToString())==null)
        {
            return;
        }

        GameObject fakeObj = root.transform.Find((GameManager.gameManager.PlayerDataPool.AttrData.MenPai / 10 + ChangeJob5FakeObjId - 1).ToString()).gameObject;
        if (fakeObj != null)
        {
            Transform tr = fakeObj.transform.Find("Model");
            if (tr==null)
            {
                return;
            }
            var renders = tr.GetComponentsInChildren<SkinnedMeshRenderer>(true);
            for (int i = 0; i < renders.Length; i++)
            {
                // Reading the existing block first keeps its other properties, and only the two
                // gray values are overwritten.
                renders[i].GetPropertyBlock(m_prop);
                m_prop.SetFloat(ShaderProp.GrayRange, 1);
                m_prop.SetFloat(ShaderProp.GrayPow, nMingGeNum/12f);
                renders[i].SetPropertyBlock(m_prop);
            }

            if (fakeObj.transform.Find("Model/Bone002") != null)
            {
                fakeObj.transform.Find("Model/Bone002").gameObject.SetActive(false);
            }
            if (fakeObj.transform.Find("Model/Bone001") != null)
            {
                fakeObj.transform.Find("Model/Bone001").gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// 关闭预览Icon
    /// </summary>
    public void OnClick5CloseFakeObj()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        InitChangeJob5ZhanShowFakeObj();
        m_ShowFake_5.SetActive(false);
        m_MingGeList.SetActive(true);
        if (m_ChangeJobBtnState)
        {
            m_ChangeJob5TexPanel.GetComponent<TweenAlpha>().enabled = false;
            m_ChangeJob5TexPanel.SetActive(false);
        }
        else
        {
            m_ChangeJob5TexPanel.SetActive(true);
            m_ChangeJob5TexPanel.GetComponent<TweenAlpha>().enabled = true;
        }
        m_MingGeList.transform.parent.Find("Sprite").gameObject.SetActive(true);
        m_MingGeList.transform.parent.Find("Label").gameObject.SetActive(true);
    }

    /// <summary>
    /// Loads model 31501 into m_BigIcon_5 whatever the player's sex, binds the second level 5
    /// texture to the camera target, and hides the texture panel.
    /// </summary>
    private void InitChangeJob5ZhanShowFakeObj()
    {
        if (m_BigIcon_5 == null)
        {
            m_BigIcon_5 = new FakeObject();
        }
        m_ChangeJob5TexPanel.GetComponent<TweenAlpha>().enabled = false;
        m_ChangeJob5TexPanel.SetActive(false);

        m_BigIcon_5.initFakeObject(31501, GameManager.gameManager.ActiveScene.FakeObjTrans, EFakeObjType.MainPlayer,
            -1, -1, -1, -1, -1, -1, -1, EFakeObjActivityAvatarType.Type_UIShow);
        m_BigIcon_5.HideWeapons();

        m_TexFakeObj5_2.mainTexture = GameManager.gameManager.ActiveScene.FakeObjRoot.GetComponent<UnityEngine.Camera>().targetTexture;
    }

    /// <summary>
    /// Level 4 preview toggle: shows the model view and hides the HunGe list. OnClickCloseFakeObj
    /// reverses it.
    /// </summary>
    public void OnClickShowFakeObj()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        m_ShowFake.SetActive(true);
        m_HunGeList.SetActive(false);
    }
    public void OnClickCloseFakeObj()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        m_ShowFake.SetActive(false);
        m_HunGeList.SetActive(true);
    }

    /// <summary>
    /// Hides both panels and, only when a main player exists, goes on to the story and close
    /// sequence.
    /// </summary>
    private void ShowEffect()
    {
        m_AllPanel.SetActive(false);
        m_Main.SetActive(false);

        Obj_MainPlayer mainPlayer = Singleton<ObjManager>.GetInstance().MainPlayer;
        if (mainPlayer != null)
        {
            int nMenPai = mainPlayer.MenPai;
            if (GameManager.gameManager.PlayerDataPool.AttrData.Sex == 2)
            {
                nMenPai = nMenPai + 1;
            }
            OnTextureLoad();
        }
    }

    /// <summary>
    /// Plays story 400, then starts the close sequence on the shared coroutine runner rather than
    /// on this component.
    /// </summary>
    private void OnTextureLoad()
    {
        Singleton<StoryManager>.Instance.Play(400, null, null, 1);
        
        StartCoroutineManager.inst.StartCoroutine(CloseAfterEffect());
    }

    /// <summary>
    /// Refreshes red points, waits 2 s, updates the mission shortcut and closes UI 243.
    /// </summary>
    private IEnumerator CloseAfterEffect()
    {
        CEventManager.Instance.FireEvent(EEventType.Event_CheckAllRedPoint);
        yield return new WaitForSeconds(2f);
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateMissionShortcut);
        UIManager.CloseUI(243);
    }

    /// <summary>
    /// UI界面显示初始化
    /// </summary>
    private void InitLevel(bool isClcikOrInit = true)
    {
        if (m_nSelectLevel < 4)
        {
            m_MainPanel.SetActive(true);
            m_ChangeJob4Panel.SetActive(false);
            m_ChangeJob5Panel.SetActive(false);
            m_ChangeJob6Panel.SetActive(false);
            m_ChangeJob7Panel.SetActive(false);
            m_ChangeJob8Panel.SetActive(false);
            IntTabSelect();
            InitTitle();
            if (isClcikOrInit)
            {
                m_FakeObj = InitFakeObj(m_FakeObj);
            }
            InitReward();
            InitProcessingStage();
            InitBtns();
            // The main-panel branch also turns on the level 5 texture collider.
            m_TexFakeObj5.transform.GetComponent<BoxCollider>().enabled = true;
        }
        else if (m_nSelectLevel == 4)
        {
            IntTabSelect();
            m_ChangeJob4Init(true);
            // Level 4 always opens with the HunGe list showing rather than the model preview.
            OnClickCloseFakeObj();
            if (!m_bChangeJob4Finish)
            {
                if (isClcikOrInit)
                {
                    m_BigIcon = InitFakeObj(m_BigIcon);
                }
                m_TexFakeObj4.mainTexture = GameManager.gameManager.ActiveScene.FakeObjRoot.GetComponent<UnityEngine.Camera>().targetTexture;
                m_TexFakeObj4.gameObject.SetActive(true);
            }
        }
        else if (m_nSelectLevel == 5)
        {
            IntTabSelect();
            m_ChangeJob5Init(true);
            if (!m_bChangeJob5Finish)
            {
                OnClick5CloseFakeObj();
            }
        }
        else if (m_nSelectLevel == 6)
        {
            IntTabSelect();
            m_ChangeJob6Init(true);
            // Passes null because the close handler does not read its argument.
            OnClick6CloseFakeObj(null);

            if (!m_bChangeJob6Finish)
            {
                if (m_BigIcon_6 == null)
                {
                    m_BigIcon_6 = new FakeObject();
                }
                // An unfinished level 6 loads the selected row's FakeObjId into m_BigIcon_6 and
                // shows its texture.
                m_BigIcon_6.initFakeObject(m_SelectChangeJobBase.FakeObjId, GameManager.gameManager.ActiveScene.FakeObjTrans, EFakeObjType.MainPlayer,
                    -1, -1, -1, -1, -1, -1, -1, EFakeObjActivityAvatarType.Type_UIShow);
                m_BigIcon_6.HideWeapons();

                m_TexFakeObj6.mainTexture = GameManager.gameManager.ActiveScene.FakeObjRoot.GetComponent<UnityEngine.Camera>().targetTexture;
                m_TexFakeObj6.gameObject.SetActive(true);
            }

        }
        else if (m_nSelectLevel == 7)
        {
            m_7ZhuanActiveID = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.MData_Index13);
            // The background effect is created only when its holder is empty, so returning to the
            // tab adds no second copy.
            if (m_BGEffect7.transform.childCount == 0)
            {
                EffectManager.Instance.CreateEffect("UIEffect/bg_ui_zhuanzhi_7_07",
                    m_BGEffect7, 0, "bg_ui_zhuanzhi_7_07");
            }

            IntTabSelect();
            // UpdateYuanShen recounts the slots before m_ChangeJob7Init, so InitEffect there sees
            // the current nChangeJob7ItemNum.
            UpdateYuanShen();

            m_ChangeJob7Init(true);
            OnClick7CloseFakeObj(null);
        }
        else if (m_nSelectLevel == 8)
        {
            IntTabSelect();
            m_ChangeJob8Init(true);
            // InitChangeJob8FinishPanel runs for both states here, loading the finish model and
            // labels even while the normal view is shown.
            InitChangeJob8FinishPanel();
            if (!m_bChangeJob8Finish)
            {
                OnClickCloseFakeObj();
            }

        }
    }

    /// <summary>
    /// Builds the level 7 base model with id = MenPai / 10 + 14001 - 1, plus 10 for female, so
    /// MenPai 30 gives 14003 or 14013. It also passes MenPai and the equipment star count, then
    /// turns off the texture collider and shows the slot list and left info.
    /// </summary>
    private void OnClick7CloseFakeObj(GameObject m_Go)
    {
        if (m_BigIcon_7 == null)
        {
            m_BigIcon_7 = new FakeObject();
        }
        if (Sex == (int)CHAR_SEX.Sex_Male)
        {
            m_BigIcon_7.initFakeObject(GameManager.gameManager.PlayerDataPool.AttrData.MenPai / 10 + ChangeJob7FakeObjID - 1
                , GameManager.gameManager.ActiveScene.FakeObjTrans, EFakeObjType.MainPlayer,
                -1, -1, GameManager.gameManager.PlayerDataPool.AttrData.MenPai, GameManager.gameManager.PlayerDataPool.EquipPack.GetEquipStarCount(),
                 -1, -1, -1, EFakeObjActivityAvatarType.Type_UIShow);
        }
        if(Sex == (int)CHAR_SEX.Sex_Female)
        {
            m_BigIcon_7.initFakeObject(GameManager.gameManager.PlayerDataPool.AttrData.MenPai / 10 + ChangeJob7FakeObjID - 1 + 10
                , GameManager.gameManager.ActiveScene.FakeObjTrans, EFakeObjType.MainPlayer,
                -1, -1, GameManager.gameManager.PlayerDataPool.AttrData.MenPai, GameManager.gameManager.PlayerDataPool.EquipPack.GetEquipStarCount(),
                 -1, -1, -1, EFakeObjActivityAvatarType.Type_UIShow);
        }
        m_BigIcon_7.HideWeapons();
        m_TexFakeObj7.mainTexture = GameManager.gameManager.ActiveScene.FakeObjRoot.GetComponent<UnityEngine.Camera>().targetTexture;
        m_TexFakeObj7.gameObject.SetActive(true);
        m_TexFakeObj7.transform.GetComponent<BoxCollider>().enabled = false;
        m_ShowFake_7.SetActive(false);
        m_LeftInfo.SetActive(true);
        m_ItemList_7.SetActive(true);
    }
    /// <summary>
    /// Shows panel 7 alone, fills its labels and sets the change button's effect.
    /// </summary>
    private void m_ChangeJob7Init(bool Effect)
    {
        m_MainPanel.SetActive(false);
        m_ChangeJob4Panel.SetActive(false);
        m_ChangeJob5Panel.SetActive(false);
        m_ChangeJob6Panel.SetActive(false);
        m_ChangeJob7Panel.SetActive(true);
        m_ChangeJob8Panel.SetActive(false);
        InitLabel7Info();
        InitEffect();
        m_DescDown_7.text = StrDictionary.GetClientDictionaryString(98237);
    }

    /// <summary>
    /// Attribute names come from YuanShen row 1. UpdateYuanShen also keys its totals by row 1's
    /// three attribute ids in the same order.
    /// </summary>
    private void InitLabel7Info()
    {
        m_DescLeft1_7.text = StrDictionary.GetClientDictionaryString(ChangeJob7StrId);
        m_DescLeft2_7.text = StrDictionary.GetClientDictionaryString(98231);
        m_DescLeft3_7.text = StrDictionary.GetClientDictionaryString(98232);
        FB_WuXingYuanLi block = FB_WuXingYuanLiProvider.Instance.GetDataById(1);
        m_AttrName1_7.text = StrDictionary.GetClientDictionaryString(block.GetAttrIdList(0));
        m_AttrName2_7.text = StrDictionary.GetClientDictionaryString(block.GetAttrIdList(1));
        m_AttrName3_7.text = StrDictionary.GetClientDictionaryString(block.GetAttrIdList(2));
        UITool.AdjustLabelXSpace(m_AttrName1_7, "：");
        UITool.AdjustLabelXSpace(m_AttrName2_7, "：");
        UITool.AdjustLabelXSpace(m_AttrName3_7, "：");
        m_Value1_7.transform.Find("Label1").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(98234);
        m_Value2_7.transform.Find("Label1").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(98235);
        m_Value3_7.transform.Find("Label1").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(98236);
        m_OldJob_7.text = m_PreviousChangeJobBase.MenPaiName;
        m_NewJob_7.text = m_SelectChangeJobBase.MenPaiName;

        bool bTrue=true;
        // Once the job id's last digit is 7 or more the change button is hidden. Nothing here
        // shows it again.
        if (GameManager.gameManager.PlayerDataPool.ChangeJobId % 10 >= 7)
        {
            bTrue = false;
        }

        if (!bTrue)
        {
            m_ChangeBtn_7.SetActive(false);
        }
        
        // The requirement reads red current/threshold, e.g. 30/50, or green threshold/threshold
        // once it is met.
        if (GameManager.gameManager.PlayerDataPool.YuanShenData.YuanShenLevel < nChangeJob7Level)
        {
            string strLevel = Red + GameManager.gameManager.PlayerDataPool.YuanShenData.YuanShenLevel + "/" + nChangeJob7Level;
            m_Value3_7.transform.Find("Label2").GetComponent<UILabel>().text = strLevel;
        }
        else
        {
            string strLevel = Green + nChangeJob7Level + "/" + nChangeJob7Level;
            m_Value3_7.transform.Find("Label2").GetComponent<UILabel>().text = strLevel;
        }
        // With the flag set, the second requirement reads 1/1 and the button caption depends on
        // whether the YuanShen level is still 0.
        if (GameManager.gameManager.MissionManager.Missions.GetMissionFlagById(EMissionFlagId.MFlag_ChangeJob_7_Three))
        {
            m_Value2_7.transform.Find("Label2").GetComponent<UILabel>().text = "[5fffb9]1/1";
            if (GameManager.gameManager.PlayerDataPool.YuanShenData.YuanShenLevel == 0)
            {
                m_ChangeBtn_7.transform.Find("Label").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(98246);
            }
            else
            {
                m_ChangeBtn_7.transform.Find("Label").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(98210);
            }
        }
        else
        {
            m_Value2_7.transform.Find("Label2").GetComponent<UILabel>().text = "[ff5d6b]0/1";
        }
        // The jump buttons take the opposite state of the change button.
        m_BtnJumpToShop7.SetActive(!m_ChangeBtn_7.activeSelf);
        m_BtnJumpToAFK7.SetActive(!m_ChangeBtn_7.activeSelf);
        m_BtnJumpToAuctionHouse7.SetActive(!m_ChangeBtn_7.activeSelf);
    }

    /// <summary>
    /// Counts active YuanShen slots from bits 1 to 5 of MData_Index13 and adds each slot's three
    /// attribute values into totals keyed by row 1's ids. A value read under the slot row's id at
    /// position j is written under row 1's id at position j, so every row is assumed to list its
    /// attributes in the same order. For example, two active slots giving 100 and 150 to the first
    /// attribute show 250.
    /// </summary>
    private void UpdateYuanShen()
    {
        nChangeJob7ItemNum = 0;
        int missionBits = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.MData_Index13);

        Dictionary<int, int> dic = new Dictionary<int, int>();
        FB_WuXingYuanLi block1 = FB_WuXingYuanLiProvider.Instance.GetDataById(1);
        if (block1 == null)
        {
            return;
        }
        for (int i = 0; i < 3; i++)
        {
            dic.Add(block1.GetAttrIdList(i), 0);
        }
        for (int i = 1; i <= 5; i++)
        {
            bool isTrue = BitOperator.GetBitFlag(missionBits,i);
            if (isTrue)
            {
                nChangeJob7ItemNum++;
                FB_WuXingYuanLi block = FB_WuXingYuanLiProvider.Instance.GetDataById(i);
                for (int j = 0; j < 3; j++)
                {
                    int value = 0;
                    if(dic.TryGetValue(block.GetAttrIdList(j),out value))
                    {
                        dic[block1.GetAttrIdList(j)] = value + block.GetAttrValueList(j);
                    }
                }
            }
        }
        m_Attr1_7.text = dic[block1.GetAttrIdList(0)].ToString();
        m_Attr2_7.text = dic[block1.GetAttrIdList(1)].ToString();
        m_Attr3_7.text = dic[block1.GetAttrIdList(2)].ToString();
        // With all five active, the count turns green and the button caption switches to 98240.
        if (nChangeJob7ItemNum == 5)
        {
            m_Value1_7.transform.Find("Label2").GetComponent<UILabel>().text = (Green + (nChangeJob7ItemNum + "/5"));
            m_ChangeBtn_7.transform.Find("Label").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(98240);
        }
        else
        {
            m_Value1_7.transform.Find("Label2").GetComponent<UILabel>().text = (Red + (nChangeJob7ItemNum + "/5"));
        }
        InitEffect();
        InitYuanShenList(true);
    }

    /// <summary>
    /// For each slot it clears old CanActive effects and shows Active when the bit is set,
    /// CanActive when enough items are owned, or UnActive otherwise. It then stores the bit mask in
    /// m_7ZhuanActiveID.
    /// </summary>
    private void InitYuanShenList(bool IsEffect)
    {
        int missionBits = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.MData_Index13);
        for (int i = 1; i <= 5; i++)
        {
            Transform tr = m_ItemList_7Tr.GetChild(i - 1);
            NGUITools.DestroyChildren(tr.Find("CanActive/Effect"));
            bool isTrue = BitOperator.GetBitFlag(missionBits, i);
            if (isTrue)
            {
                tr.Find("UnActive").gameObject.SetActive(false);
                tr.Find("Active").gameObject.SetActive(true);
                tr.Find("CanActive").gameObject.SetActive(false);
            }
            else
            {
                FB_WuXingYuanLi block = FB_WuXingYuanLiProvider.Instance.GetDataById(i);
                if (block.NeedItemCount <= GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(block.NeedItemId))
                {
                    tr.Find("UnActive").gameObject.SetActive(false);
                    tr.Find("Active").gameObject.SetActive(false);
                    tr.Find("CanActive").gameObject.SetActive(true);
                }
                else
                {
                    tr.Find("UnActive").gameObject.SetActive(true);
                    tr.Find("Active").gameObject.SetActive(false);
                    tr.Find("CanActive").gameObject.SetActive(false);
                }
            }
        }
        m_7ZhuanActiveID = missionBits;
    }

    /// <summary>
    /// The button effect is off with fewer than five slots. With five, the flag decides first (off
    /// when set, on when not), then YuanShen level 0 or a level at or above the threshold turns it
    /// on. With the flag set and level 20 of 50 it stays off.
    /// </summary>
    private void InitEffect()
    {
        if (nChangeJob7ItemNum < 5)
        {
            m_ChangeBtn_7.transform.Find("Effect").gameObject.SetActive(false);
            return;
        }

        if (GameManager.gameManager.MissionManager.Missions.GetMissionFlagById(EMissionFlagId.MFlag_ChangeJob_7_Three))
        {
            m_ChangeBtn_7.transform.Find("Effect").gameObject.SetActive(false);
        }
        else
        {
            m_ChangeBtn_7.transform.Find("Effect").gameObject.SetActive(true);
        }

        if (GameManager.gameManager.PlayerDataPool.YuanShenData.YuanShenLevel == 0 ||
            GameManager.gameManager.PlayerDataPool.YuanShenData.YuanShenLevel >= nChangeJob7Level)
        {
            m_ChangeBtn_7.transform.Find("Effect").gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Handles Event_UndateHunGeInfo as well as the tab switch. It shows panel 4 alone and fills
    /// either the slot view or the finish view.
    /// </summary>
    private void m_ChangeJob4Init(bool Effect)
    {
        m_MainPanel.SetActive(false);
        m_ChangeJob4Panel.SetActive(true);
        m_ChangeJob5Panel.SetActive(false);
        m_ChangeJob6Panel.SetActive(false);
        m_ChangeJob7Panel.SetActive(false);
        m_ChangeJob8Panel.SetActive(false);

        if (!m_bChangeJob4Finish)
        {
            m_ChangeJob4NormalPanel.SetActive(true);
            m_ChangeJob4FinishPanel.SetActive(false);
            InitHunGeList(Effect);
            InitLabelInfo();
        }
        else
        {
            m_ChangeJob4NormalPanel.SetActive(false);
            m_ChangeJob4FinishPanel.SetActive(true);
            InitChangeJob4Finish();
        }
        m_Label1.text = StrDictionary.GetClientDictionaryString(98113);
    }

    /// <summary>
    /// Handles Event_UndateMingGeInfo as well as the tab switch. Tab switches pass true for the
    /// quiet redraw, and the event passes its own flag.
    /// </summary>
    private void m_ChangeJob5Init(bool Effect)
    {
        m_MainPanel.SetActive(false);
        m_ChangeJob4Panel.SetActive(false);
        m_ChangeJob5Panel.SetActive(true);
        m_ChangeJob6Panel.SetActive(false);
        m_ChangeJob7Panel.SetActive(false);
        m_ChangeJob8Panel.SetActive(false);
        
        if (!m_bChangeJob5Finish)
        {
            m_ChangeJob5NormalPanel.SetActive(true);
            m_ChangeJob5FinishPanel.SetActive(false);
            InitMingGeList(Effect);
            InitLabel5Info();
        }
        else
        {
            m_ChangeJob5NormalPanel.SetActive(false);
            m_ChangeJob5FinishPanel.SetActive(true);
            InitMingGeFinish();
        }
        m_Down5Label.text = StrDictionary.GetClientDictionaryString(98200);
    }

    /// <summary>
    /// Fills four labels from dictionary ids 98201 to 98204 and the old and new job names.
    /// </summary>
    private void InitLabel5Info()
    {
        for (int i = 1; i <= 4; i++)
        {
            m_ChangeJob5LabelList.transform.Find(i + "/Label").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(ChangeJob5StrId + i - 1);
        }
        m_OldJob_5.text = m_PreviousChangeJobBase.MenPaiName;
        m_NowJob_5.text = m_SelectChangeJobBase.MenPaiName;
    }

    private void InitLabelInfo()
    {
        for (int i = 1; i <= 4; i++)
        {
            m_ChangeJob4LabelList.transform.Find(i + "/Label").GetComponent<UILabel>().text =StrDictionary.GetClientDictionaryString(ChangeJob4StrId + i - 1);
        }
        m_OldJob.text = m_PreviousChangeJobBase.MenPaiName;
        m_NowJob.text = m_SelectChangeJobBase.MenPaiName;
    }

    /// <summary>
    /// Walks nine slots; slot i (0-based) is active when bit i of MData_Index5 is set, and nothing
    /// else happens unless table row i+1 exists. IsEffect true is a plain redraw. False plays the
    /// scale tween, hides the slot cover after 0.3 s and runs the sprite activation effect when the
    /// sprite's state changes. Only the first inactive slot can show a red point, when enough items
    /// are owned.
    /// </summary>
    private void InitMingGeList(bool IsEffect)
    {
        int missionBits = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.MData_Index5);
        bool nextshow = true;
        nMingGeNum = 0;
        m_bCanClick = false;
        UIEventListener.Get(m_MingGeList.transform.Find("ShowFakeObj").gameObject).onClick = OnClick5ShowFakeObj;
        for (int i = 0; i < 9; i++)
        {
            Transform tr = m_MingGeList.transform.GetChild(i);
            UIEventListener.Get(tr.gameObject).onClick = OnClickMingge;
            FB_MingGeBase block = FB_MingGeBaseProvider.Instance.GetDataById(i + 1);
            if (block != null)
            {
                if (i != 0)
                {
                    // For slots after the first, hides piece 2 of the cut marker that has the
                    // slot's index.
                    string childname = "CutList/" + i + "/2";
                    m_MingGeList.transform.Find(childname).gameObject.SetActive(false);
                }
                if (IsEffect && m_bInitMingeEffect)
                {
                    EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_wuzhuan_01", tr.Find("UnActive").gameObject, 0, "WS_UI_wuzhuan_01");

                }
                if (BitOperator.GetBitFlag(missionBits, i))
                {
                    if (!IsEffect)
                    {
                        var go = tr.gameObject;
                        go.GetComponent<TweenScale>().enabled = true;
                        go = go.transform.Find("UnActive").gameObject;
                        go.transform.Find("RedPoint").gameObject.SetActive(false);
                        StartCoroutineManager.inst.StartCoroutine(ChangeJob5MingGePlayerEffectWait(go));
                        SetMingGeSprActivePlayerEffect(i, true);

                    }
                    else
                    {
                        tr.Find("UnActive").gameObject.SetActive(false);
                        SetMingGeSprActive(i, true);
                    }
                    // Any active slot makes the sprite group clickable.
                    m_bCanClick = true;
                    nMingGeNum = nMingGeNum + 1;
                }
                else
                {
                    var go = tr.Find("UnActive").gameObject;
                    go.SetActive(true);
                    SetMingGeSprActive(i, false);
                    go = go.transform.Find("RedPoint").gameObject;
                    if (nextshow)
                    {
                        if (GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(block.NeedItemId) >= block.NeedItemCount)
                        {
                            go.SetActive(true);
                        }
                        else
                        {
                            go.SetActive(false);
                        }
                        nextshow = false;
                    }
                    else
                    {
                        go.SetActive(false);
                    }

                }
            }
        }

        // Cleared after the first pass, so later passes skip the idle effects.
        m_bInitMingeEffect = false;
        UpdateChangeJob5Info();
    }

    /// <summary>
    /// Builds the finish-state model with the finish model id for the player's sex, and fills the
    /// old and new names plus the final phase name and description.
    /// </summary>
    private void InitChangeJob4Finish()
    {
        m_BigIcon_4_2 = InitFakeObj(m_BigIcon_4_2, true);
        m_TexFakeObj4_Finish.mainTexture = GameManager.gameManager.ActiveScene.FakeObjRoot.GetComponent<UnityEngine.Camera>().targetTexture;
        m_TexFakeObj4_Finish.gameObject.SetActive(true);
        m_ChangeJob4FinishLbl_1.text = m_PreviousChangeJobBase.MenPaiName;
        m_ChangeJob4FinishLbl_2.text = m_SelectChangeJobBase.MenPaiName;
        FB_ChangeJobPhase block = FB_ChangeJobPhaseProvider.Instance.GetDataById(m_SelectChangeJobBase.FinalPhase);
        if (block != null)
        {
            m_ChangeJob4FinishLbl_4.text = block.Name;
            m_ChangeJob4FinishLbl_3.text = StrDictionary.GetClientDictionaryString(m_SelectChangeJobBase.DictID);
        }
    }

    /// <summary>
    /// Same finish layout as level 4, using m_BigIcon_5_2 and the level 5 finish labels.
    /// </summary>
    private void InitMingGeFinish()
    {
        if (m_BigIcon_5_2 == null)
        {
            m_BigIcon_5_2 = new FakeObject();
        }
        if (Sex == (int)CHAR_SEX.Sex_Male)
        {
            m_BigIcon_5_2.initFakeObject(m_SelectChangeJobBase.FakeObjIdFinish, GameManager.gameManager.ActiveScene.FakeObjTrans, EFakeObjType.MainPlayer,
                -1, -1, -1, -1, -1, -1, -1, EFakeObjActivityAvatarType.Type_UIShow, FakeObjLoadOver);
        }
        else if (Sex == (int)CHAR_SEX.Sex_Female)
        {
            m_BigIcon_5_2.initFakeObject(m_SelectChangeJobBase.FakeObjIdFemaleFinish, GameManager.gameManager.ActiveScene.FakeObjTrans, EFakeObjType.MainPlayer,
                -1, -1, -1, -1, -1, -1, -1, EFakeObjActivityAvatarType.Type_UIShow, FakeObjLoadOver);
        }
        m_BigIcon_5_2.HideWeapons();
        m_TexFakeObj5_Finish.mainTexture = GameManager.gameManager.ActiveScene.FakeObjRoot.GetComponent<UnityEngine.Camera>().targetTexture;

        m_ChangeJob5FinishLbl_1.text = m_PreviousChangeJobBase.MenPaiName;
        m_ChangeJob5FinishLbl_2.text = m_SelectChangeJobBase.MenPaiName;
        FB_ChangeJobPhase block = FB_ChangeJobPhaseProvider.Instance.GetDataById(m_SelectChangeJobBase.FinalPhase);
        if (block != null)
        {
            m_ChangeJob5FinishLbl_4.text = block.Name;
            m_ChangeJob5FinishLbl_3.text = StrDictionary.GetClientDictionaryString(m_SelectChangeJobBase.DictID);
        }
    }

    /// <summary>
    /// Twelve slots, each using bit i of MData_Index9. Active slots show Active; the first inactive
    /// slot shows CanActive with an effect, and later inactive slots show UnActive. With bits 0 to
    /// 2 set, slots 0 to 2 are Active, slot 3 is CanActive, slots 4 to 11 are UnActive, and
    /// nHunGeNum is 3.
    /// </summary>
    private void InitHunGeList(bool IsEffect)
    {
        m_MingGeStateLst.Clear();
        int missionBits = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.MData_Index9);
        bool nextshow = true;
        nHunGeNum = 0;
        for (int i = 0; i < 12; i++)
        {
            Transform tr = m_HunGeListTr.GetChild(i);
            bool bTrue =  BitOperator.GetBitFlag(missionBits, i);
            m_MingGeStateLst.Add(bTrue);
            if (bTrue)
            {
                tr.Find("UnActive").gameObject.SetActive(false);
                tr.Find("Active").gameObject.SetActive(true);
                tr.Find("CanActive").gameObject.SetActive(false);
                nHunGeNum = nHunGeNum + 1;
            }
            else
            {
                if (nextshow)
                {
                    tr.Find("UnActive").gameObject.SetActive(false);
                    tr.Find("Active").gameObject.SetActive(false);
                    tr.Find("CanActive").gameObject.SetActive(true);

                    Transform trC= tr.Find("CanActive/Effect");
                    if (trC.childCount == 0)
                    {
                        EffectManager.Instance.CreateEffect("UIEffect/BG_UI_zhuanzhi_02",trC.gameObject, 0, "BG_FirstEffect");
                    }
                    nextshow = false;
                }
                else
                {
                    tr.Find("UnActive").gameObject.SetActive(true);
                    tr.Find("Active").gameObject.SetActive(false);
                    tr.Find("CanActive").gameObject.SetActive(false);
                }
            }

            // With IsEffect, each slot's CanActive effect holder gets m_CanActiveEffect, unless
            // the step above already filled it.
            if (IsEffect)
            {
                Transform trA = tr.Find("CanActive/Effect");
                    if (trA.childCount == 0)
                    {
                        EffectManager.Instance.CreateEffect("WSUIeffect/" +m_CanActiveEffect, trA.gameObject,
                            0, m_CanActiveEffect); 
                    }
            }
        }
        InitLine();
        UpdateChangeJob4Info();
    }

    
    /// <summary>
    /// Each line object is named after an index n, and line n is lit when slot n+1 is active;
    /// lighting stops at the first line whose slot is inactive. A name that does not parse counts
    /// as 0, and n+1 must stay below 12. With lines named 0, 1, 2 and slots 1 and 2 active but not
    /// 3, the first two pairs show their lit line.
    /// </summary>
    private void InitLine()
    {
        int lineIndex;
        int nMaxActivie = -1;
        for (int i = 0; i < m_LineLst.Count; i++)
        {
            int.TryParse(m_LineLst[i].name,out lineIndex);
            if (!m_MingGeStateLst[lineIndex+1])
            {
                break;
            }
            nMaxActivie = i;
        }
        if (nMaxActivie == -1)
        {
            for (int i = 0; i < m_LineLst.Count; i++)
            {
                UIChecker.SetActive(m_LineLst[i], false);
                UIChecker.SetActive(m_LiangLineLst[i], false);
            }
        }
        else
        {
            for (int i = 0; i < m_LineLst.Count; i++)
            {
                bool bFlag = (i <= nMaxActivie);
                UIChecker.SetActive(m_LineLst[i], !bFlag);
                UIChecker.SetActive(m_LiangLineLst[i], bFlag);
            }
        }
    }

    /// <summary>
    /// Needs all nine MingGe and a player level of at least nChangeJob5Level. The level line reads
    /// level - 350 over 130, so level 400 shows 50/130; the 350 and 130 are written as fixed
    /// numbers. With all nine slots active it also loads the full-set preview and sets
    /// m_ChangeJobBtnState.
    /// </summary>
    public void UpdateChangeJob5Info()
    {
        if (m_ShowChangeJob5Fake2 == false)
        {
            return;
        }
        bool nextShow = true;
        if (nMingGeNum >= 9)
        {
            m_GoldNum3.text = "[5fffb9]9/9";
            m_GoldLabel3.text = Green + StrDictionary.GetClientDictionaryString(98205);
            m_TexFakeObj5_2.gameObject.SetActive(true);
            InitChangeJob5ZhanShowFakeObj();
            m_ChangeJobBtnState = true;
        }
        else
        {
            m_GoldLabel3.text = Red + StrDictionary.GetClientDictionaryString(98205);
            m_GoldNum3.text = Red + nMingGeNum.ToString() + "/9";
            nextShow = false;
            m_TexFakeObj5_2.gameObject.SetActive(false);
            m_ChangeJobBtnState = false;
        }
        if (GameManager.gameManager.PlayerDataPool.AttrData.Level >= nChangeJob5Level)
        {
            m_GoldLabel4.text = Green + StrDictionary.GetClientDictionaryString(98206);
            m_GoldLabel4.transform.parent.Find("Label3").GetComponent<UILabel>().text = "[5fffb9]130";
            m_GoldNum4.text = "[5fffb9]130/130";
        }
        else
        {
            m_GoldLabel4.text = Red + StrDictionary.GetClientDictionaryString(98206);
            string levelText = Red+(GameManager.gameManager.PlayerDataPool.AttrData.Level - 350)+"/130";
            m_GoldNum4.text = levelText;
            m_GoldLabel4.transform.parent.Find("Label3").GetComponent<UILabel>().text = "[ff5d6b]130";
            nextShow = false;
        }
        // The change button is shown only when both requirements are met, and the jump buttons
        // take the opposite state.
        m_ChangeJob5Btn.SetActive(nextShow);
        
        m_BtnJumpToShop5.SetActive(!nextShow);
        m_BtnJumpToAuctionHouse5.SetActive(!nextShow);
        m_BtnJumpToAFK5.SetActive(!nextShow);
    }

    /// <summary>
    /// Needs all twelve HunGe and level 350. The button is also hidden once the job id's last digit
    /// is 4 or more, and the jump buttons take the opposite state.
    /// </summary>
    public void UpdateChangeJob4Info()
    {
        bool nextShow = true;
        if (nHunGeNum >= 12)
        {
            m_GoldNum1.text = "[5fffb9]12/12";
            m_GoldLabel1.text = Green + StrDictionary.GetClientDictionaryString(98114);
        }
        else
        {
            m_GoldLabel1.text = Red + StrDictionary.GetClientDictionaryString(98114);
            m_GoldNum1.text = Red + nHunGeNum.ToString() + "/12";
            nextShow = false;
        }
        if (GameManager.gameManager.PlayerDataPool.AttrData.Level >= 350)
        {
            m_GoldLabel2.text = Green + StrDictionary.GetClientDictionaryString(98115);
            m_GoldNum2.text = "[5fffb9]350/350";
        }
        else
        {
            m_GoldLabel2.text = Red + StrDictionary.GetClientDictionaryString(98115);
            m_GoldNum2.text = Red + GameManager.gameManager.PlayerDataPool.AttrData.Level.ToString() + "/350";
            nextShow = false;
        }

        if (GameManager.gameManager.PlayerDataPool.ChangeJobId % 10 >= 4)
        {
            nextShow = false;
        }
        m_ChangeJob4Btn.SetActive(nextShow);
        
        m_BtnJumpToShop4.SetActive(!nextShow);
        m_BtnJumpToAuctionHouse4.SetActive(!nextShow);
        m_BtnJumpToAFK4.SetActive(!nextShow);

    }

    /// <summary>
    /// False once level 5 is finished. Slots 1 to 9 with a row are checked with bit i - 1; the
    /// first inactive one decides, true when enough items are owned. If all are active, the result
    /// is true only at or above nChangeJob5Level.
    /// </summary>
    public bool Is5ChangeJob()
    {
        if (m_bChangeJob5Finish==true)
        {
            return false;
        }

        for (int i = 1; i <= 9; i++)
        {
            FB_MingGeBase block = FB_MingGeBaseProvider.Instance.GetDataById(i);
            if (block != null)
            {
                if (!BitOperator.GetBitFlag(GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.MData_Index5), (i - 1)))
                {
                    if (GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(block.NeedItemId) >= block.NeedItemCount)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }

                }
            }
        }
        if (GameManager.gameManager.PlayerDataPool.AttrData.Level < nChangeJob5Level)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// False once the job id's last digit is above 4. True when all twelve HunGe are active and
    /// level 350 is reached. Otherwise the first inactive slot decides, true when enough items are
    /// owned or CurExp reaches its NeedExp. nHunGeNum comes from the last InitHunGeList and is 0
    /// before it runs.
    /// </summary>
    public bool Is4ChangeJob()
    {
        bool bIsHungeAllReached = true;
        if (GameManager.gameManager.PlayerDataPool.ChangeJobId % 10 > 4)
        {
            return false;
        }

        if (nHunGeNum < 12)
        {
            bIsHungeAllReached = false;
        }
        if (GameManager.gameManager.PlayerDataPool.AttrData.Level < 350)
        {
            bIsHungeAllReached = false;
        }

        if (bIsHungeAllReached)
        {
            return bIsHungeAllReached;
        }
        for (int i = 1; i <= 12; i++)
        {
            FB_HunGeBase block = FB_HunGeBaseProvider.Instance.GetDataById(i);
            if (block != null)
            {
                if (!BitOperator.GetBitFlag(GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.MData_Index9), (i - 1)))
                {
                    if (GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(block.NeedItemId) >= block.NeedItemCount ||
                        GameManager.gameManager.PlayerDataPool.AttrData.CurExp >= block.NeedExp)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }

                }
            }
        }
        return false;
    }


    /// <summary>
    /// Sends the level 4 request with type 2. The server reply arrives through the events
    /// registered in OnEnable.
    /// </summary>
    public void OnClickChangeJob4Btn()
    {
        CG_OpenHunGe_Ask mPlayerInfo = new CG_OpenHunGe_Ask();
        mPlayerInfo.Type = 2;
        NetworkSystem.Instance.SendMessage(mPlayerInfo);
    }

    /// <summary>
    /// Level 5 counterpart of the level 4 request, also type 2.
    /// </summary>
    public void OnClickChangeJob5Btn()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        CG_OpenMingGe_Ask mPlayerInfo = new CG_OpenMingGe_Ask();
        mPlayerInfo.Type = 2;
        NetworkSystem.Instance.SendMessage(mPlayerInfo);
    }

    /// <summary>
    /// The slot name must parse as an int. Tips UI 436 gets the slot id and local position once it
    /// has loaded.
    /// </summary>
    public void OnClickMingge(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        int nMingGeId = int.Parse(go.name);
        UIManager.ShowUI(436, (bSync, vParam) =>
        {
            CEventManager.Instance.FireEvent(EEventType.Event_InitMingGeTips, nMingGeId, go.transform.localPosition);
        });
    }


    /// <summary>
    /// Marks all three state variants selected, then opens tips UI 329 with the slot id and
    /// position. CloseSelect clears the marks.
    /// </summary>
    public void OnClickHunGe(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        int nHunGeId = int.Parse(go.name);
        go.transform.Find("Active/Select").gameObject.SetActive(true);
        go.transform.Find("UnActive/Select").gameObject.SetActive(true);
        go.transform.Find("CanActive/Select").gameObject.SetActive(true);
        UIManager.ShowUI(329, (bSync, vParam) =>
        {
            CEventManager.Instance.FireEvent(EEventType.Event_InitHunGeTips, nHunGeId, go.transform.localPosition);
        });
    }

    #region Funcs
    /// <summary>
    /// Highlights only tab m_nSelectLevel - 1.
    /// </summary>
    private void IntTabSelect()
    {
        for (int i = 0; i < m_Levels.m_diamonTabs.Count; i++)
        {
            m_Levels.m_diamonTabs[i].SetSelect(i == (m_nSelectLevel - 1));
        }
    }

    private void InitTitle()
    {
        m_OldTitleLabel.text = m_PreviousChangeJobBase.MenPaiName;
        m_NewTitleLabel.text = m_SelectChangeJobBase.MenPaiName;
    }

    /// <summary>
    /// Picks the finish or normal model id, using the female column when Sex is female. If this
    /// FakeObject already holds that id, it is only shown again; otherwise it is loaded with
    /// FakeObjLoadOver and shown. Returns the instance so callers can store one created here.
    /// </summary>
    private FakeObject InitFakeObj(FakeObject vFakeObj,bool isFinish =false)
    {
        if (vFakeObj==null)
        {
            vFakeObj = new FakeObject();
        }
        int FakeObjID = -1;
        if (isFinish)
        {
            FakeObjID = m_SelectChangeJobBase.FakeObjIdFinish;
            if (Sex == (int)CHAR_SEX.Sex_Female)
            {
                FakeObjID = m_SelectChangeJobBase.FakeObjIdFemaleFinish;
            }
        }
        else
        {
            FakeObjID = m_SelectChangeJobBase.FakeObjId;
            if (Sex == (int)CHAR_SEX.Sex_Female)
            {
                FakeObjID = m_SelectChangeJobBase.FakeObjIdFemale;
            }
        }
        if (vFakeObj.FakeObjectById != null && vFakeObj.FakeObjectById.Id == FakeObjID)
        {
            // 显示模型
            vFakeObj.ShowFakeObj();
        }
        else
        {
            //外形
            vFakeObj.initFakeObject(FakeObjID, GameManager.gameManager.ActiveScene.FakeObjTrans, EFakeObjType.MainPlayer,
                -1, -1, -1, -1, -1, -1, -1, EFakeObjActivityAvatarType.Type_UIShow, FakeObjLoadOver);
            vFakeObj.ShowFakeObj();
        }
        
        return vFakeObj;
    }
    
    void PlayCharacterAnim(Transform res)
    {
        
    }

    /// <summary>
    /// Last model root passed to FakeObjLoadOver. Update hands it to PlayCharacterAnim.
    /// </summary>
    private GameObject m_ResObj;
    private Animation[] m_CharacterAnims;
    /// <summary>
    /// Load callback shared by every preview. It keeps only the loaded game object.
    /// </summary>
    void FakeObjLoadOver(string modelName, GameObject resObj, object param1, object param2, object param3 = null)
    {
        m_ResObj = resObj;
    }

    /// <summary>
    /// Shows only the reward child at position Type - 1, so Type 2 shows child 1. Each of the three
    /// reward components found on that child is initialized with the selected row.
    /// </summary>
    private void InitReward()
    {
        for (int i = 0; i < m_Rewards.transform.childCount; i++)
        {
            int nIndex = m_SelectChangeJobBase.Type;
            GameObject child = m_Rewards.transform.GetChild(i).gameObject;
            if (child)
            {
                if (i == (nIndex - 1))
                {
                    ChangeJobReward reward = ComponentFactory.Inst.GetComponent<ChangeJobReward1>(child);
                    if (reward != null)
                    {
                        reward.Init(m_SelectChangeJobBase);
                    }
                    reward = ComponentFactory.Inst.GetComponent<ChangeJobReward2>(child);
                    if (reward != null)
                    {
                        reward.Init(m_SelectChangeJobBase);
                    }
                    reward = ComponentFactory.Inst.GetComponent<ChangeJobReward3>(child);
                    if (reward != null)
                    {
                        reward.Init(m_SelectChangeJobBase);
                    }
                    child.SetActive(true);
                }
                else
                {
                    child.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// There are three cases. If the selected level is already past or the chain has ended, it
    /// shows the finished view with the last mission of the level's final phase. If the stage's end
    /// mission is held, it shows the finished view with m_CurrentMission set to that mission.
    /// Otherwise it shows the in-progress view with the first transfer-flow mission. Texts are
    /// filled only when both the mission dictionary row and the phase exist.
    /// </summary>
    private void InitProcessingStage()
    {
        m_CurrentMission = null;

        int processingLeval = GameManager.gameManager.PlayerDataPool.ProcessingChangeJobLevel;
        int processingStage = GameManager.gameManager.PlayerDataPool.ProcessingChangeJobStage;
        int missionID = -1;
        FB_ChangeJobPhase phase = null;
        // 转职结束
        if (processingLeval > m_nSelectLevel || processingStage == int.MaxValue)
        {
            phase = FB_ChangeJobPhaseProvider.Instance.GetDataById(m_SelectChangeJobBase.FinalPhase);
            m_StageProcessingObj.SetActive(false);
            m_StageFinishObj.SetActive(true);
            if (phase != null)
            {
                missionID = GetStageLastMissionId(m_SelectChangeJobBase.FinalPhase);
            }
        }
        // 转职阶段未完成
        else
        {
            phase = FB_ChangeJobPhaseProvider.Instance.GetDataById(processingStage);
            if (phase != null)
            {
                // 当前转职最后任务已经完成
                if (GameManager.gameManager.MissionManager.IsHaveMission(phase.EndMissionID))
                {
                    m_StageProcessingObj.SetActive(false);
                    m_StageFinishObj.SetActive(true);
                    missionID = GetStageLastMissionId(processingStage);
                    m_CurrentMission = GameManager.gameManager.MissionManager.GetMissionUnit(phase.EndMissionID);
                }
                else
                {
                    m_StageProcessingObj.SetActive(true);
                    m_StageFinishObj.SetActive(false);
                    List<MissionUnit> missionUnits = GameManager.gameManager.MissionManager.GetMissionsByType(EMission_Type.EMT_TransferFlow);
                    if (missionUnits != null && missionUnits.Count > 0)
                    {
                        m_CurrentMission = missionUnits[0];
                        missionID = m_CurrentMission.MissionId;
                    }
                    // The list goes back to MyListPool here; m_CurrentMission keeps only the
                    // element taken from it.
                    MyListPool<MissionUnit>.Recycle(missionUnits);
                }
            }
        }

        FB_MissionDictionary missionDic = FB_MissionDictionaryProvider.Instance.GetDataById(missionID);
        if (missionDic != null && phase != null)
        {
            m_MissionDesc.text = RegexMissionString(missionID);
            m_StageTitleProcessing.text = string.Format("{0}·{1}", phase.Name, missionDic.MissionName);
            m_StateTitleFinish.text = string.Format("{0}·{1}", phase.Name, missionDic.MissionName);
        }
    }

    /// <summary>
    /// Replaces the #C...#CEND span with dictionary string 88999 built from the digits in it. The
    /// color is red when combat value is below digits * 10000 and green otherwise, so a span
    /// holding 25 compares against 250000. If the digits do not parse, the text is returned as it
    /// is at that point.
    /// </summary>
    public string RegexMissionString(int nMissionId)
    {
        FB_MissionDictionary missionDic = FB_MissionDictionaryProvider.Instance.GetDataById(nMissionId);
        if (missionDic == null)
        {
            return string.Empty;
        }
        string strRes = missionDic.MissionDesc;
        strRes = StrDictionary.GetClientString_WithNameSex(strRes);
        if (Regex.IsMatch(strRes, constStr5))
        {
            // 正则表达匹配 
            System.Collections.IEnumerator enumerator = Regex.Matches(strRes, constStr5).GetEnumerator();
            while (enumerator.MoveNext())
            {
                Match match = enumerator.Current as Match;
                if (match != null && match.Groups.Count > 0)
                {
                    string hightlightStr = (string)match.Groups[0].ToString();
                    int attactValue = -1;
                    if (!int.TryParse(Regex.Replace(hightlightStr, "[^0-9]+", ""), out attactValue))
                    {
                        return strRes;
                    }
                    attactValue = attactValue * 10000;
                  
                    string colorStr = null;
                    if (GameManager.gameManager.PlayerDataPool.AttrData.CombatValue < attactValue)
                    {
                        colorStr = "[FF5D6B]";
                    }
                    else
                    {
                        colorStr = "[5FFFB9]";
                    }
                    string changeTo = colorStr+ StrDictionary.GetClientDictionaryString(88999, Regex.Replace(hightlightStr, "[^0-9]+", "")) + "[-]";
                    
                    strRes = strRes.Replace(hightlightStr, changeTo);
                }
            }
        }
        return strRes;
    }

    /// <summary>
    /// Hides every button when the selected level is behind the processing level, or is the
    /// processing level with the chain ended; with processing level 3, tab 2 shows none. Otherwise
    /// the skip button appears when SkipMoney is not -1. If the stage's last mission is done,
    /// finish shows on the final phase and next shows before it; if not, the three jump buttons
    /// show.
    /// </summary>
    private void InitBtns()
    {
        int processingLeval = GameManager.gameManager.PlayerDataPool.ProcessingChangeJobLevel;
        int processingStage = GameManager.gameManager.PlayerDataPool.ProcessingChangeJobStage;
        if ((processingLeval > m_nSelectLevel) || (processingLeval == m_nSelectLevel && processingStage == int.MaxValue))
        {
            m_BtnCostMoney.SetActive(false);
            m_BtnNext.SetActive(false);
            m_BtnJumpToShop.SetActive(false);
            m_BtnJumpToAuctionHouse.SetActive(false);
            m_BtnJumpToAFK.SetActive(false);
            m_BtnFinish.SetActive(false);
            return;
        }
        if (m_SelectChangeJobBase.SkipMoney != -1)
        {
            m_BtnCostMoney.SetActive(true);
        }
        else
        {
            m_BtnCostMoney.SetActive(false);
        }

        m_BtnNext.SetActive(false);
        m_BtnJumpToShop.SetActive(false);
        m_BtnJumpToAuctionHouse.SetActive(false);
        m_BtnJumpToAFK.SetActive(false);
        m_BtnFinish.SetActive(false);

        if (FB_ChangeJobPhaseProvider.Instance.GetDataById(processingStage) == null)
        {
            return;
        }

        int missionID = GetStageLastMissionId(processingStage);

        if (GameManager.gameManager.MissionManager.IsMissionHaveDone(missionID))
        {
            if (m_SelectChangeJobBase.FinalPhase == processingStage)
            {
                m_BtnFinish.SetActive(true);
            }
            else
            {
                m_BtnNext.SetActive(true);
            }
        }
        else
        {
            m_BtnJumpToShop.SetActive(true);
            m_BtnJumpToAuctionHouse.SetActive(true);
            m_BtnJumpToAFK.SetActive(true);
        }
        m_BtnsGrid.Reposition();
    }

    /// <summary>
    /// Scans the phase's mission list from the end and returns the last entry that is not -1.
    /// Returns -1 when the phase is missing or every entry is -1.
    /// </summary>
    private int GetStageLastMissionId(int nStageId)
    {
        FB_ChangeJobPhase phase = FB_ChangeJobPhaseProvider.Instance.GetDataById(nStageId);
        if (phase != null)
        {
            for (var i = phase.MissionListLength - 1; i >= 0; i--)
            {
                if (phase.GetMissionList(i) != -1)
                {
                    return phase.GetMissionList(i);
                }
            }
        }
        return -1;
    }

    private void OnDiamondTabSelect(int index)
    {
        OnLevelTabClick(index);
    }

    /// <summary>
    /// index is 0-based. For levels 2 and 3, the skip red point mirrors the IsChangeJobRedPoint
    /// flag, the flag is cleared, and Event_CheckAllRedPoint fires only when the visible state
    /// changed; other levels hide the red point.
    /// </summary>
    public void OnLevelTabClick(int index, bool isClickOrInit = true)
    {
        m_nSelectLevel = index + 1;

        m_PreviousChangeJobBase = FB_ChangeJobBaseProvider.Instance.GetDataById(SelectId - 1);
        m_SelectChangeJobBase = FB_ChangeJobBaseProvider.Instance.GetDataById(SelectId);
        if (1 < m_nSelectLevel && m_nSelectLevel <= 3)
        {
            var _oldState = m_RedPoint.activeSelf;

            if (GameManager.gameManager.PlayerDataPool.IsChangeJobRedPoint)
            {
                if (m_RedPoint != null)
                {
                    m_RedPoint.SetActive(true);
                }
            }
            else
            {
                if (m_RedPoint != null)
                {
                    m_RedPoint.SetActive(false);
                }
            }
            GameManager.gameManager.PlayerDataPool.IsChangeJobRedPoint = false;

            if (_oldState != m_RedPoint.activeSelf)
            {
                CEventManager.Instance.FireEvent(EEventType.Event_CheckAllRedPoint);
            } 
        }
        else
        {
            if (m_RedPoint != null)
            {
                m_RedPoint.SetActive(false);
            }
        }

        if (m_SelectChangeJobBase != null && m_PreviousChangeJobBase != null)
        {
            InitLevel(isClickOrInit);
        }
    }

    /// <summary>
    /// Opens the stage dialog with pop animation 1. OnStageClose hides it again.
    /// </summary>
    private void OnStageClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        UIAnimationUtil.AddPopUIAnimation(1, m_StageDialog, false);
    }

    private void OnStageClose()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22002);
        m_StageDialog.SetActive(false);
    }

    /// <summary>
    /// Opens the confirm box with the SkipMoney cost. Opening it also clears the skip red point and
    /// its data-pool flag.
    /// </summary>
    public void OnSkipClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        if (m_SelectChangeJobBase != null)
        {
            string title = StrDictionary.GetClientDictionaryString_WithNameSex(98102);
            MessageBoxLogic.OpenOKCancelBox(StrDictionary.GetClientDictionaryString_WithNameSex(19009, m_SelectChangeJobBase.SkipMoney), title, OnSkipOKClick);
            if (m_RedPoint != null)
            {
                if (m_RedPoint.activeSelf)
                {
                    m_RedPoint.SetActive(false);
                    GameManager.gameManager.PlayerDataPool.IsChangeJobRedPoint = false;
                    CEventManager.Instance.FireEvent(EEventType.Event_CheckAllRedPoint);
                }
            }
        }
    }

    /// <summary>
    /// Opens UI 281 when YuanBao is below SkipMoney; otherwise it sends the skip.
    /// </summary>
    private void OnSkipOKClick()
    {
        if (GameManager.gameManager.PlayerDataPool.Money.GetMoney_YuanBao() < m_SelectChangeJobBase.SkipMoney)
        {
            UIManager.ShowUI(281);
            return;
        }
        SkipChangeJob();
    }

    /// <summary>
    /// 元宝跳转
    /// </summary>
    private void SkipChangeJob()
    {
        // Sends the processing level, which InitBtns makes the only level with a visible skip
        // button.
        CG_SkipChangeJob_Ask mPlayerInfo = new CG_SkipChangeJob_Ask();
        mPlayerInfo.ChangeJobLevel = GameManager.gameManager.PlayerDataPool.ProcessingChangeJobLevel;
        NetworkSystem.Instance.SendMessage(mPlayerInfo);
    }

    /// <summary>
    /// Hides the button effect, refreshes red points and closes the screen.
    /// </summary>
    public void OnCloseClick()
    {
        m_BtnEffect.SetActive(false);
        CEventManager.Instance.FireEvent(EEventType.Event_CheckAllRedPoint);
        UIManager.CloseUI(243);
    }

    /// <summary>
    /// Guarded by m_CurrentMission, which only InitProcessingStage sets.
    /// </summary>
    public void OnNextStageClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        if (m_CurrentMission != null)
        {
            NextStage();
        }
    }

    /// <summary>
    /// Asks for the next stage by sending the current phase's end mission id. Nothing is sent when
    /// the phase row is missing.
    /// </summary>
    private void NextStage()
    {
        int processingStage = GameManager.gameManager.PlayerDataPool.ProcessingChangeJobStage;
        FB_ChangeJobPhase phase = FB_ChangeJobPhaseProvider.Instance.GetDataById(processingStage);
        if (phase != null)
        {
            CG_NextChangeJobStage_Ask mPlayerInfo = new CG_NextChangeJobStage_Ask();
            mPlayerInfo.MissionId = phase.EndMissionID;
            NetworkSystem.Instance.SendMessage(mPlayerInfo);
        }
    }

    /// <summary>
    /// Same guard and request as the next-stage button; the finish button goes through here.
    /// </summary>
    public void ChangeJobEff()
    {
        if (m_CurrentMission != null)
        {
            NextStage();
        }
    }

    public void OnFinshiLevelClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        ChangeJobEff();
    }

    /// <summary>
    /// Refreshes red points, starts the path search on the shared runner and then closes the screen
    /// with false as the second argument.
    /// </summary>
    public void OnPathClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        if (m_CurrentMission != null)
        {
            CEventManager.Instance.FireEvent(EEventType.Event_CheckAllRedPoint);
            StartCoroutineManager.inst.StartCoroutine(SearchPathAfterCloseUI(m_CurrentMission));
            UIManager.CloseUI(243, false);
        }
    }

    /// <summary>
    /// Waits until no popup UI remains before searching the path, so the search starts after the
    /// close has finished.
    /// </summary>
    private static IEnumerator SearchPathAfterCloseUI(MissionUnit missionUnit)
    {
        yield return new WaitUntil(() => !UIManager.IsHavePopUI());
        GameManager.gameManager.MissionManager.OnMissionPathSearch(missionUnit, false, true);
    }

    #region 5转新添加的点击事件
    private void SetMingGeSprOnClick()
    {
        UIEventListener.Get(m_MingGeSprList).onClick = MingGeSprOnClick;
    }

    /// <summary>
    /// Taps are ignored until a MingGe slot is active. Tips UI 436 then shows the all-attribute
    /// view.
    /// </summary>
    private void MingGeSprOnClick(GameObject go)
    {
        if (!m_bCanClick)
        {
            return;
        }
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        UIManager.ShowUI(436, (bSync, vParam) =>
        {
            CEventManager.Instance.FireEvent(EEventType.Event_InitMingGeAllAttrTips, 1);
        });
    }
    #endregion

    private void ChangeJob5MingGePlayerEffect(GameObject mingGeObj, bool bActive)
    {
        StartCoroutineManager.inst.StartCoroutine(ChangeJob5MingGeTexPlayerEffectWait(mingGeObj, bActive));
    }

    /// <summary>
    /// Hides the slot cover 0.3 s after the scale tween starts.
    /// </summary>
    private IEnumerator ChangeJob5MingGePlayerEffectWait(GameObject mingGeObj)
    {
        yield return new WaitForSeconds((0.3f));
        mingGeObj.SetActive(false);
    }

    /// <summary>
    /// Activation sequence for one MingGe sprite named 1 to 9: a burst effect after 0.15 s, then
    /// after 0.9 s more the idle effect and the child flip. For sprite 9 it clears
    /// m_ShowChangeJob5Fake2 first, then plays sound 21047 and the full-set effect, and after 1.5 s
    /// restores the flag and redraws the requirement panel.
    /// </summary>
    private IEnumerator ChangeJob5MingGeTexPlayerEffectWait(GameObject mingGeObj, bool bActive)
    {
        if (mingGeObj != null)
        {
            if (int.Parse(mingGeObj.name) == 9)
            {
                m_ShowChangeJob5Fake2 = false;
            }
            yield return new WaitForSeconds(0.15f);
            string effectName = "WSUIeffect/WS_UI_wuzhuan_02_0" + mingGeObj.name;
            EffectManager.Instance.CreateEffect(effectName, mingGeObj, 0, effectName, 3000);

            yield return new WaitForSeconds(0.9f);
            effectName = "WSUIeffect/WS_UI_wuzhuan_03_0" + mingGeObj.name;
            EffectManager.Instance.CreateEffect(effectName, mingGeObj, 0, effectName);
            mingGeObj.transform.GetChild(0).gameObject.SetActive(bActive);

            
            if (!m_ShowChangeJob5Fake2)
            {
                GameManager.gameManager.SoundManager.PlaySoundEffect(21047);
                EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_wuzhuan_04", m_MingGeSprList, 0, effectName, 3000);
                yield return new WaitForSeconds(1.5f);
                m_ShowChangeJob5Fake2 = true;
                UpdateChangeJob5Info();
            }
        }
    }
#endregion

    #region 6 转

    /// <summary>
    /// Shows panel 6 alone and fills either the item view or the finish view with its background.
    /// </summary>
    private void m_ChangeJob6Init(bool Effect)
    {
        m_MainPanel.SetActive(false);
        m_ChangeJob4Panel.SetActive(false);
        m_ChangeJob5Panel.SetActive(false);
        m_ChangeJob6Panel.SetActive(true);
        m_ChangeJob7Panel.SetActive(false);
        m_ChangeJob8Panel.SetActive(false);
        if (!m_bChangeJob6Finish)
        {
            m_ChangeJob6NormalPanel.SetActive(true);
            m_ChangeJob6FinishPanel.SetActive(false);
            m_ChangeJob6FinishBg.SetActive(false);
            InitChangeJob6ItemList(Effect);
            InitLabel6Info();
        }
        else
        {
            m_ChangeJob6NormalPanel.SetActive(false);
            m_ChangeJob6FinishPanel.SetActive(true);
            m_ChangeJob6FinishBg.SetActive(true);
            InitChangeJob6FinishPanel();
        }
    }
    /// <summary>
    /// 初始化转职 6 转
    /// </summary>
    /// <param name="IsEffect"></param>
    private void InitChangeJob6ItemList(bool IsEffect)
    {
        
        // Items 1 to 10 with a row: unlocked ones show Active and add to nChangeJob6ItemNum, and
        // locked ones show UnActive with MySprite when enough items are owned. Each item's red
        // point comes from ChangeJobData.
        nChangeJob6ItemNum = 0;
        for (int i = 1; i <= 10; i++)
        {
            FB_ChangeJob6ItemBase tab1 = FB_ChangeJob6ItemBaseProvider.Instance.GetDataById(i);
            if (tab1 != null)
            {
                if (ChangeJobData.IsUnLockChangeJob6ById(tab1.Id))
                {
                    m_ChangeJob6ItemList.transform.Find((i).ToString() + "/UnActive").gameObject.SetActive(false);
                    m_ChangeJob6ItemList.transform.Find((i).ToString() + "/Active").gameObject.SetActive(true);
                    m_ChangeJob6ItemList.transform.Find((i).ToString() + "/MySprite").gameObject.SetActive(false);
                    nChangeJob6ItemNum = nChangeJob6ItemNum + 1;
                }
                else
                {
                    int nCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(tab1.ItemId);
                    m_ChangeJob6ItemList.transform.Find((i).ToString() + "/UnActive").gameObject.SetActive(true);
                    m_ChangeJob6ItemList.transform.Find((i).ToString() + "/Active").gameObject.SetActive(false);
                    m_ChangeJob6ItemList.transform.Find((i).ToString() + "/MySprite").gameObject.SetActive(nCount >= tab1.ItemCount);
                }

                Is6MapRedPoint(i);
            }
        }
        UpdateChangeJob6Info();
    }

    /// <summary>
    /// Needs all ten items and level nChangeJob6Level, and the button is hidden once the job id's
    /// last digit is 6 or more. Levels read as offsets from nChaofanLevel: level 420 against 500
    /// reads 70/150, and a met requirement reads 150/150.
    /// </summary>
    public void UpdateChangeJob6Info()
    {
        bool nextShow = true;
        if (nChangeJob6ItemNum >= 10)
        {
            m_GoldLabel5.text = Green + StrDictionary.GetClientDictionaryString(98308);
            m_GoldNum5.text = "[5fffb9]10/10";
        }
        else
        {
            m_GoldLabel5.text = Red + StrDictionary.GetClientDictionaryString(98308);
            string itemNumText = Red + nChangeJob6ItemNum + "/10";
            m_GoldNum5.text = itemNumText;
            nextShow = false;
        }

        if (GameManager.gameManager.PlayerDataPool.AttrData.Level >= nChangeJob6Level)
        {
            m_GoldLabel6.text = Green + StrDictionary.GetClientDictionaryString(98310);
            string strLevel1 = Green + (nChangeJob6Level - nChaofanLevel);
            m_GoldNeedNum6.text = strLevel1;
            string strLevel = Green + (nChangeJob6Level - nChaofanLevel) + "/" + (nChangeJob6Level - nChaofanLevel);
            m_GoldNum6.text = strLevel;
        }
        else
        {
            m_GoldLabel6.text = Red + StrDictionary.GetClientDictionaryString(98310);
            string strLevel = Red + (GameManager.gameManager.PlayerDataPool.AttrData.Level - nChaofanLevel) + "/" + (nChangeJob6Level - nChaofanLevel);
            m_GoldNum6.text = strLevel;
            string strLevel1 = Red+(nChangeJob6Level - nChaofanLevel);
            m_GoldNeedNum6.text = strLevel1;
            nextShow = false;
        }
        if (GameManager.gameManager.PlayerDataPool.ChangeJobId % 10 >= 6)
        {
            nextShow = false;
        }
        if (nextShow == true && GameManager.gameManager.PlayerDataPool.AttrData.Level >= nChangeJob6Level)
        {
            m_ChangeJob6Btn.SetActive(true);
        }
        else
        {
            m_ChangeJob6Btn.SetActive(false);
        }
        m_BtnJumpToShop6.SetActive(!m_ChangeJob6Btn.activeSelf);
        m_BtnJumpToAuctionHouse6.SetActive(!m_ChangeJob6Btn.activeSelf);
        m_BtnJumpToAFK6.SetActive(!m_ChangeJob6Btn.activeSelf);
    }

    /// <summary>
    /// Fills two labels from ids 98305 and 98306 and the old and new job names.
    /// </summary>
    private void InitLabel6Info()
    {
        for (int i = 1; i <= 2; i++)
        {
            m_ChangeJob6LabelList.transform.Find(i + "/Label").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(ChangeJob6StrId + i - 1);
        }
        m_OldJob_6.text = m_PreviousChangeJobBase.MenPaiName;
        m_NowJob_6.text = m_SelectChangeJobBase.MenPaiName;
    }

    /// <summary>
    /// 道具关闭预览小窗体
    /// </summary>
    /// <param name="nMyIndex"></param>
    public void CloseChangeJob6Select(int nMyIndex)
    {

        // nMyIndex is the item name, not a child position. It clears the marks
        // OnClickChangeJob6Item set.
        m_ChangeJob6ItemList.transform.Find(nMyIndex.ToString() + "/UnActive/Select").gameObject.SetActive(false);
        m_ChangeJob6ItemList.transform.Find(nMyIndex.ToString() + "/Active/Select").gameObject.SetActive(false);
    }

    /// <summary>
    /// Loads the finish model for the player's sex and fills the names and phase. It then
    /// reinitializes the reward component, renames its item with dictionary 98319, hides skill1 and
    /// shows Label.
    /// </summary>
    private void InitChangeJob6FinishPanel()
    {
        if (m_BigIcon_6_2 == null)
        {
            m_BigIcon_6_2 = new FakeObject();
        }
        if (Sex == (int)CHAR_SEX.Sex_Male)
        {
            m_BigIcon_6_2.initFakeObject(m_SelectChangeJobBase.FakeObjIdFinish, GameManager.gameManager.ActiveScene.FakeObjTrans, EFakeObjType.MainPlayer,
                -1, -1, -1, -1, -1, -1, -1, EFakeObjActivityAvatarType.Type_UIShow, FakeObjLoadOver);
        }
        else if (Sex == (int)CHAR_SEX.Sex_Female)
        {
            m_BigIcon_6_2.initFakeObject(m_SelectChangeJobBase.FakeObjIdFemaleFinish, GameManager.gameManager.ActiveScene.FakeObjTrans, EFakeObjType.MainPlayer,
                -1, -1, -1, -1, -1, -1, -1, EFakeObjActivityAvatarType.Type_UIShow, FakeObjLoadOver);
        }
        m_BigIcon_6_2.HideWeapons();
        m_TexFakeObj6_Finish.mainTexture = GameManager.gameManager.ActiveScene.FakeObjRoot.GetComponent<UnityEngine.Camera>().targetTexture;

        m_ChangeJob6FinishLbl_1.text = m_PreviousChangeJobBase.MenPaiName;
        m_ChangeJob6FinishLbl_2.text = m_SelectChangeJobBase.MenPaiName;
        FB_ChangeJobPhase block = FB_ChangeJobPhaseProvider.Instance.GetDataById(m_SelectChangeJobBase.FinalPhase);
        if (block != null)
        {
            m_ChangeJob6FinishLbl_4.text = block.Name;
        }
        ChangeJobReward2 re = this.CheckAndAddComp<ChangeJobReward2>(m_ChangeJob6FinishReward);
        re.Init(m_SelectChangeJobBase);
        re.m_itemName.text = StrDictionary.GetClientDictionaryString(98319);
        m_ChangeJob6FinishReward.transform.Find("skill1").gameObject.SetActive(false);
        m_ChangeJob6FinishReward.transform.Find("Label").gameObject.SetActive(true);
    }

    
    #endregion
    #region 6 转红点管理
    /// <summary>
    /// The level 6 tab red point follows Is6ChangeJob.
    /// </summary>
    public void UpdateChangeJob6RedPoint()
    {
        if (m_6RedPoint != null)
        {
            m_6RedPoint.SetActive(Is6ChangeJob());
        }

    }

    /// <summary>
    /// Refreshes the tab red point, then each of the ten item red points.
    /// </summary>
    public void UpdateChangeJob6MapRedPoint()
    {
        UpdateChangeJob6RedPoint();
        for (int i = 1; i <= 10; i++)
        {
            Is6MapRedPoint(i);
        }
    }
    /// <summary>
    /// False once level 6 is finished; otherwise the answer comes from ChangeJobData.
    /// </summary>
    public bool Is6ChangeJob()
    {
        if (m_bChangeJob6Finish == true)
        {
            return false;
        }
        return ChangeJobData.Is6ChangeJobRedPoint();
    }

    void Is6MapRedPoint(int id)
    {
        // Returns without change when the item node or its RedPoint child is missing.
        Transform tr = m_ChangeJob6ItemList.transform.Find(id.ToString());
        if (tr == null)
        {
            return;
        }
        Transform tr2 = tr.Find("RedPoint");
        if (tr2 == null)
        {
            return;
        }
        tr2.gameObject.SetActive(ChangeJobData.Is6ItemRedPointById(id));
    }

    /// <summary>
    /// Shows the model view, hides the item list and loads the next-job model for the player's sex.
    /// OnClick6CloseFakeObj brings the list back.
    /// </summary>
    public void OnClick6ShowFakeObj(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        m_ShowFake_6.SetActive(true);
        m_ChangeJob6ItemList.SetActive(false);

        if (m_BigIcon_6_2 == null)
        {
            m_BigIcon_6_2 = new FakeObject();
        }
        if (Sex == (int)CHAR_SEX.Sex_Male)
        {
            m_BigIcon_6_2.initFakeObject(m_SelectChangeJobBase.FakeObjId, GameManager.gameManager.ActiveScene.FakeObjTrans, EFakeObjType.MainPlayer,
                -1, -1, -1, -1, -1, -1, -1, EFakeObjActivityAvatarType.Type_UIShow, FakeObjLoadOver);
        }
        else if (Sex == (int)CHAR_SEX.Sex_Female)
        {
            m_BigIcon_6_2.initFakeObject(m_SelectChangeJobBase.FakeObjIdFemale, GameManager.gameManager.ActiveScene.FakeObjTrans, EFakeObjType.MainPlayer,
                -1, -1, -1, -1, -1, -1, -1, EFakeObjActivityAvatarType.Type_UIShow, FakeObjLoadOver);
        }
        m_BigIcon_6_2.HideWeapons();

        m_TexFakeObj6.mainTexture = GameManager.gameManager.ActiveScene.FakeObjRoot.GetComponent<UnityEngine.Camera>().targetTexture;
        m_TexFakeObj6.transform.GetComponent<BoxCollider>().enabled = true;
    }

    public void OnClick6CloseFakeObj(GameObject m_Go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        m_ShowFake_6.SetActive(false);
        m_ChangeJob6ItemList.SetActive(true);
    }

    /// <summary>
    /// 点击道具
    /// </summary>
    /// <param name="go"></param>
    public void OnClickChangeJob6Item(GameObject go)
    {
        // Marks the item selected and opens tips UI 611 with its id and position.
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        int Id = int.Parse(go.name);
        go.transform.Find("Active/Select").gameObject.SetActive(true);
        go.transform.Find("UnActive/Select").gameObject.SetActive(true);

        UIManager.ShowUI(611, (bSync, vParam) =>
        {
            CEventManager.Instance.FireEvent(EEventType.Event_InitChangeJob6Tips, Id, go.transform.localPosition);
        });
    }
       
    /// <summary>
    /// Sends the level 6 request with type 2.
    /// </summary>
    private void OnClickChangeJob6Btn(GameObject m_Go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        var tCG = new CG_ChangeJobSixRequest_Ask();
        tCG.Type = 2;
        NetworkSystem.Instance.SendMessage(tCG);
    }

#endregion
    #region 8转

    /// <summary>
    /// Shows panel 8 alone, then either the normal view with its data or the finish view.
    /// </summary>
    private void m_ChangeJob8Init(bool Effect)
    {
        m_MainPanel.SetActive(false);
        m_ChangeJob4Panel.SetActive(false);
        m_ChangeJob5Panel.SetActive(false);
        m_ChangeJob6Panel.SetActive(false);
        m_ChangeJob7Panel.SetActive(false);
        m_ChangeJob8Panel.SetActive(true);
        if (!m_bChangeJob8Finish)
        {
            m_NormalPanel_8.SetActive(true);
            m_FinishPanel_8.SetActive(false);
            InitLabel8Info();
            UpdateChangeJob8Panel();
        }
        else
        {
            m_NormalPanel_8.SetActive(false);
            m_FinishPanel_8.SetActive(true);
            InitChangeJob8FinishPanel();
        }
    }

    private void UpdateChangeJob8Panel()
    {
        // Order matters: UpdateChangeJob8Target sets m_CompleteCount before UpdateChangeJob8Btn
        // reads it.
        UpdateChangeJob8Info();
        UpdateChangeJob8Target();
        UpdateChangeJob8Btn();
        // 更新每一种情况，更新每一项。更新左侧
        UpdataChangeJob8Left();

        // With no selection the index is -1, GetIdByPartIndex returns -10000, and the tip event
        // fires only if a row exists for that id.
        FB_ChangeJob8ComprehendUp tab = FB_ChangeJob8ComprehendUpProvider.Instance.GetDataById(GetIdByPartIndex(m_CurSelectChangeJob8ItemIndex));
        if (tab != null)
        {
            CEventManager.Instance.FireEvent(EEventType.Event_InitChangeJob8TipPanel, tab);
        }
    }

    /// <summary>
    /// Fills two labels from ids 98249 and 98250 and the old and new job names.
    /// </summary>
    private void InitLabel8Info()
    {
        for (int i = 1; i <= 2; i++)
        {
            m_ChangeJob8LabelList.transform.Find(i+ "/AttrName").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(ChangeJob8StrId + i - 1);
        }
        m_OldJob_8.text = m_PreviousChangeJobBase.MenPaiName;
        m_NewJob_8.text = m_SelectChangeJobBase.MenPaiName;
    }

   private void SetLeftItemFalse()
    {
        for (int i = 0; i < m_ChangeJob8LeftItem.Count; i++)
        {
          
        }
    }

   /// <summary>
   /// For each left item it clears the select mark and all five stars, lights stars from the
   /// player's data, and rebinds the click handler.
   /// </summary>
   private void UpdataChangeJob8Left()
   {
        for (int i = 0; i < m_ChangeJob8LeftItem.Count; i++)
        {
            GameObject leftItemObj = m_ChangeJob8LeftItem[i].gameObject;
            Transform selecet = leftItemObj.transform.Find("Select");
            if (selecet != null)
            {
                selecet.gameObject.SetActive(false);
            }

            // 初始化element
            ChangeJob8LeftItemAllFalse(leftItemObj);
            // 初始化item 具体变化数据
            InitChangeJob8LeftItem(int.Parse(leftItemObj.name), leftItemObj.transform);
            UIEventListener.Get(leftItemObj).onClick = OnClickChangeJob8ItemBtn;
        }
    }

    public void InitChangeJob8LeftItem(int index, Transform t)
    {

        // Lights stars 1 to ActiveProgressNum on the part whose row's ComprehendPos equals index,
        // so progress 3 shows children 1 to 3 and leaves 4 and 5 off. Nothing happens when
        // ComprehendDataIdList is empty.
        List<int> ConnectList = GameManager.gameManager.PlayerDataPool.ChangeJobEightUserData.ComprehendDataIdList;
        for (int i = 0; i < ConnectList.Count; i++)
        {
            int id= GetIdByPartIndex(index);

            FB_ChangeJob8ComprehendUp tab = FB_ChangeJob8ComprehendUpProvider.Instance.GetDataById(id);
            if (tab != null)
            {
                if (index == tab.ComprehendPos)
                {
                    for (int j = 1; j <= 5; j++)
                    {
                        if (t.transform.Find(j.ToString()) != null)
                        {
                            t.transform.Find(j.ToString())?.gameObject.SetActive(j <= tab.ActiveProgressNum);
                        }
                    }
                }
            }
        }
    }

    private void ChangeJob8LeftItemAllFalse(GameObject go)
    {
        // Turns off star children 1 to 5, skipping any that are missing.
        for (int i = 1; i <= 5; i++)
        {
            Transform t = go.transform.Find(i.ToString());
            if (t != null)
            {
                t.gameObject.SetActive(false);
            }
        }
    }

    private void ChangeJob8LeftSelectState()
    {
        // Shows the select mark only on the item whose name equals the selected index. Nothing is
        // marked while the index is -1.
        for (int i = 0; i < m_ChangeJob8LeftItem.Count; i++)
        {
            Transform t = m_ChangeJob8LeftItem[i].transform.Find("Select");
            if (t != null)
            {
                if (m_CurSelectChangeJob8ItemIndex < 0)
                {
                    t.gameObject.SetActive(false);
                }
                else
                {
                    t.gameObject.SetActive(m_CurSelectChangeJob8ItemIndex.ToString().Equals(t.parent.name));
                }
            }
        }
    }
    // 更新右侧具体加成属性
    private void UpdateChangeJob8Info()
    {
        // Collects the current row of each of the four parts, then merges their attributes. A new
        // id adds its id and value; a repeated id adds to the stored total. Parts giving 100 and
        // 50 to the same attribute produce one row with 150.
        m_ChangeJob8TabList.Clear();
        for (int j = 1; j <= m_ChangeJob8LeftItem.Count; j++)
        {
            int id = -1;
            switch (j)
            {
                case 1:
                    id = GetIdByPartIndex(1);
                    break;
                case 2:
                    id = GetIdByPartIndex(2);
                    break;
                case 3:
                    id = GetIdByPartIndex(3);
                    break;
                case 4:
                    id = GetIdByPartIndex(4);
                    break;
                default:
                    break;
            }
            FB_ChangeJob8ComprehendUp tab = FB_ChangeJob8ComprehendUpProvider.Instance.GetDataById(id);
            if (tab != null)
            {
                m_ChangeJob8TabList.Add(tab);
            }
        }
        List<int> nAttrIdList = new List<int>();
        List<int> nValueIdList = new List<int>();
        // 刷新右侧加成
        for (int i = 0; i < m_ChangeJob8TabList.Count; i++)
        {
            for (int j = 0; j < m_ChangeJob8TabList[i].AttrIdListLength; j++)
            {
                if (!nAttrIdList.Contains(m_ChangeJob8TabList[i].GetAttrIdList(j)))
                {
                    nAttrIdList.Add(m_ChangeJob8TabList[i].GetAttrIdList(j));
                    nValueIdList.Add(m_ChangeJob8TabList[i].GetAttrValueList(j));
                    continue;
                }
                else
                {
                    for (int k = 0; k < nAttrIdList.Count; k++)
                    {
                        if (nAttrIdList[k] == m_ChangeJob8TabList[i].GetAttrIdList(j))
                        {
                            nValueIdList[k] = nValueIdList[k] + m_ChangeJob8TabList[i].GetAttrValueList(j);
                        }
                    }
                }
            }
        }

        // The rows are rebuilt on each call; the earlier ones are hidden under itemRoot01 and
        // fetched again through GetChild.
        if (itemRoot01 == null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(gameObject);
        }
        NGUITools.HideChildren(m_ChangeJob8RightAttrGrid, itemRoot01);
        for (int i = 0; i < nAttrIdList.Count; i++)
        {
            GameObject item = NGUITools.GetChild(m_ChangeJob8RightAttrGrid.gameObject, itemRoot01,
                m_ChangeJob8RightAttrItem);
            string attrName = UIManager.GetAttrNameById(nAttrIdList[i]);
            string attrValue = UIManager.GetAttrValueTxt(nValueIdList[i], (EPropertyType)nAttrIdList[i]);
            // 基础值  
            Transform t = item.transform.Find("AttrName");
            if (t != null)
            {
                t.GetComponent<UILabel>().text = attrName + "+" + attrValue;
            }
            t = item.transform.Find("CurrentValue");
            if (t != null)
            {
                t.gameObject.SetActive(false);
            }
           
        }
        m_ChangeJob8RightAttrGrid.Reposition();
    }

    // 更新右侧进度
    private void UpdateChangeJob8Target()
    {
       

        // Counts the player's comprehend rows that are at progress 5. At 4 the text switches from
        // the first color to the second.
        int nComplete = 0;
        List<int> ConnectList = GameManager.gameManager.PlayerDataPool.ChangeJobEightUserData.ComprehendDataIdList;
        for (int i = 0; i < ConnectList.Count; i++)
        {
            FB_ChangeJob8ComprehendUp tab = FB_ChangeJob8ComprehendUpProvider.Instance.GetDataById(ConnectList[i]);
            if (tab != null)
            {
                if (tab.ActiveProgressNum == 5)
                {
                    nComplete++;
                }
            }
        }
        m_CompleteCount = nComplete;
        if (m_CompleteCount < 4)
        {
            m_Process.text = "[C51C3C]" + m_CompleteCount + "/4";
        }
        else
        {
            m_Process.text = "[007C14]" + m_CompleteCount + "/4";
        }
    }
    /// <summary>
    /// 计算总消耗与达到的消耗之间的差值
    /// </summary>
    /// <returns></returns>
    int GetCostMoneyNum()
    {
        // For each part, starting from its current id, it adds CostItemNum for row id + j when row
        // id + j + 1 also exists, up to five steps. The owned count and unit price come from the
        // last row looked up, and the result is (total - owned) * price, so 12 needed, 5 owned at
        // 20 each gives 140.
        int resultNum = 0;//定义一个整数存放最终计算结果
        int costNum = 0;
        int maxNum = 5;//若需要修改非同阶的升级次数，则可以在这改
        FB_ChangeJob8ComprehendUp changeJobItem = null;//定义变量存放阶与阶之间的升级信息（道具与消耗）
        for (int i = 1; i <= MaxFiveStarNum; i++)
        {
            int itemId = GetIdByPartIndex(i);
            for (int j = 0; j < maxNum; j++)
            {//开始计算该阶的升级的总消耗的道具
                changeJobItem = FB_ChangeJob8ComprehendUpProvider.Instance.GetDataById(itemId + j);
                FB_ChangeJob8ComprehendUp nextItem =
                    FB_ChangeJob8ComprehendUpProvider.Instance.GetDataById(itemId + j + 1);
                if (changeJobItem == null || nextItem == null)
                {
                    break;
                }
                costNum += changeJobItem.CostItemNum;
            }
        }
        int nItemNumToHave =
            GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(changeJobItem.CostItemId);
        int ncost = ShopHelper.GetItemMoneyCost(changeJobItem.CostItemId, 1);
        resultNum = (costNum - nItemNumToHave) * ncost;
        return resultNum;
    }

    // 选择某一项处理
    private void OnClickChangeJob8ItemBtn(GameObject go)
    {
        // Stores the part index from the item's name, opens UI 646 and fires the tip event with
        // that part's current row once it has loaded, then moves the select mark.
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        if (go == null)
        {
            return;
        }
        m_CurSelectChangeJob8ItemIndex = int.Parse(go.name);
        FB_ChangeJob8ComprehendUp tab = FB_ChangeJob8ComprehendUpProvider.Instance.GetDataById(GetIdByPartIndex(int.Parse(go.name)));
        UIManager.ShowUI(646, (bSync, vParam) =>
        {
            CEventManager.Instance.FireEvent(EEventType.Event_InitChangeJob8TipPanel, tab);
        });


        ChangeJob8LeftSelectState();
    }

    /// <summary>
    /// Once the job id's last digit is 8 or more the button is left as it is. Otherwise it is
    /// usable only with four completed parts, its caption depends on MFlag_ChangeJob8Mission, and
    /// the jump buttons show while it is disabled.
    /// </summary>
    private void UpdateChangeJob8Btn()
    {
        // 在8转前可开启点亮开启
        if (GameManager.gameManager.PlayerDataPool.ChangeJobId % 10 >= 8)
        {
            return;
        }
        m_Enter8Btn.isEnabled = m_CompleteCount >= 4;
        m_Enter8Btn.normalSprite = "1_public_Tab_Big2";
        m_Enter8Btn.disabledSprite = "1_public_Tab_Big0";
        if (GameManager.gameManager.MissionManager.Missions.GetMissionFlagById(EMissionFlagId.MFlag_ChangeJob8Mission))
        {
            m_Enter8Btn.transform.Find("Label").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(98210);
        }
        else
        {
            m_Enter8Btn.transform.Find("Label").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(2000004);
        }
        m_BtnJumpToShop8.SetActive(!m_Enter8Btn.isEnabled);
        m_BtnJumpToAuctionHouse8.SetActive(!m_Enter8Btn.isEnabled);
        m_BtnJumpToAFK8.SetActive(!m_Enter8Btn.isEnabled);
    }

    /// <summary>
    /// Loads the finish model, binds its texture and fills the old and new names. The phase name,
    /// reward name and description are filled only when the final phase row exists.
    /// </summary>
    private void InitChangeJob8FinishPanel()
    {
        InitChange8FakeObj(true);
        m_TexFakeObj8.mainTexture = GameManager.gameManager.ActiveScene.FakeObjRoot.GetComponent<UnityEngine.Camera>().targetTexture;
        m_TexFakeObj8.transform.GetComponent<BoxCollider>().enabled = true;

        m_ChangeJob8FinishObj_1.GetComponent<UILabel>().text = m_PreviousChangeJobBase.MenPaiName;
        m_ChangeJob8FinishObj_2.GetComponent<UILabel>().text = m_SelectChangeJobBase.MenPaiName;
        FB_ChangeJobPhase block = FB_ChangeJobPhaseProvider.Instance.GetDataById(m_SelectChangeJobBase.FinalPhase);
        if (block != null)
        {
            m_ChangeJob8FinishObj_3.GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(ChangeJob8StrId);
            m_ChangeJob8FinishObj_5.GetComponent<UILabel>().text = block.Name;
            m_ChangeJob8FinishObj_4.GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(m_SelectChangeJobBase.DictID);
        }
    }

    /// <summary>
    /// Picks the finish or normal model id for the player's sex. A Sex value outside male and
    /// female loads nothing, but weapons are still hidden.
    /// </summary>
    private void InitChange8FakeObj(bool isFinish)
    {
        if (m_BigIcon_8 == null)
        {
            m_BigIcon_8 = new FakeObject();
        }
        int FakeObjIndex = -1;
        if (Sex == (int)CHAR_SEX.Sex_Male)
        {
            if (isFinish)
            {
                FakeObjIndex = m_SelectChangeJobBase.FakeObjIdFinish;
            }
            else
            {
                FakeObjIndex = m_SelectChangeJobBase.FakeObjId;
            }
            m_BigIcon_8.initFakeObject(FakeObjIndex, GameManager.gameManager.ActiveScene.FakeObjTrans, EFakeObjType.MainPlayer,
                -1, -1, -1, -1, -1, -1, -1, EFakeObjActivityAvatarType.Type_UIShow, FakeObjLoadOver);
        }
        else if (Sex == (int)CHAR_SEX.Sex_Female)
        {
            if (isFinish)
            {
                FakeObjIndex = m_SelectChangeJobBase.FakeObjIdFemaleFinish;
            }
            else
            {
                FakeObjIndex = m_SelectChangeJobBase.FakeObjIdFemale;
            }
            m_BigIcon_8.initFakeObject(FakeObjIndex, GameManager.gameManager.ActiveScene.FakeObjTrans, EFakeObjType.MainPlayer,
                -1, -1, -1, -1, -1, -1, -1, EFakeObjActivityAvatarType.Type_UIShow, FakeObjLoadOver);
        }
        m_BigIcon_8.HideWeapons();

    }

    /// <summary>
    /// Loads the next-job model and swaps the item list, background and look button for the model
    /// view.
    /// </summary>
    public void OnClick8ShowFakeObj()
    {
        InitChange8FakeObj(false);
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        m_NormalPanel_8.transform.Find("LeftInfo/ItemList")?.gameObject.SetActive(false);
        m_NormalPanel_8.transform.Find("LeftInfo/Bg")?.gameObject.SetActive(false);
        m_LookBtn.gameObject.SetActive(false);
        m_ShowChangeJob8FakeObjPanel.gameObject.SetActive(true);
        m_ShowChangeJob8FakeObjTexture.mainTexture = GameManager.gameManager.ActiveScene.FakeObjRoot.GetComponent<UnityEngine.Camera>().targetTexture;
        m_ShowChangeJob8FakeObjTexture.transform.GetComponent<BoxCollider>().enabled = true;
    }

    /// <summary>
    /// Brings back the item list, background and look button, and hides the model view.
    /// </summary>
    private void OnClick8CloseFakeObj()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        m_NormalPanel_8.transform.Find("LeftInfo/ItemList")?.gameObject.SetActive(true);
        m_NormalPanel_8.transform.Find("LeftInfo/Bg")?.gameObject.SetActive(true);
        m_LookBtn.gameObject.SetActive(true);
        m_ShowChangeJob8FakeObjPanel.gameObject.SetActive(false);
    }

    /// <summary>
    /// Returns the player's comprehend id whose row has ComprehendPos equal to index. Otherwise
    /// returns index * 10000, so part 3 without an entry gives 30000, which the callers then query
    /// as a row id.
    /// </summary>
    private int GetIdByPartIndex(int index)
    {
        List<int> ConnectList = GameManager.gameManager.PlayerDataPool.ChangeJobEightUserData.ComprehendDataIdList;
        for (int i = 0; i < ConnectList.Count; i++)
        {
            FB_ChangeJob8ComprehendUp tab = FB_ChangeJob8ComprehendUpProvider.Instance.GetDataById(ConnectList[i]);
            if (tab != null)
            {
                if (tab.ComprehendPos == index)
                {
                    return ConnectList[i];
                }
            }
        }
        return index * 10000;
    }

    /// <summary>
    /// Tells the mission panel to refresh, then shows it.
    /// </summary>
    private void ChangeJob8MissionBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateChangeJob8MissionTipPanel);
        m_ChangeJob8MissionPanel.gameObject.SetActive(true);
    }

    /// <summary>
    /// Acts only when four parts are complete. With MFlag_ChangeJob8Mission set, it relabels the
    /// button with 2040703, sends type 4 and updates the jump buttons; without the flag it sends
    /// type 3.
    /// </summary>
    private void Enter8Scene()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        if (m_CompleteCount >= 4)
        {
            if (GameManager.gameManager.MissionManager.Missions.GetMissionFlagById(EMissionFlagId.MFlag_ChangeJob8Mission))
            {
                m_Enter8Btn.isEnabled = m_CompleteCount >= 4;
                m_Enter8Btn.transform.Find("Label").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(2040703);
                CG_ChangeJob8ComprehendUp_Ask msg = new CG_ChangeJob8ComprehendUp_Ask();
                msg.Type = 4;
                NetWorkHelper.Instance.SendMessage(msg);
                m_BtnJumpToShop8.SetActive(!m_Enter8Btn.isEnabled);
                m_BtnJumpToAuctionHouse8.SetActive(!m_Enter8Btn.isEnabled);
                m_BtnJumpToAFK8.SetActive(!m_Enter8Btn.isEnabled);
            }
            else
            {
                CG_ChangeJob8ComprehendUp_Ask msg = new CG_ChangeJob8ComprehendUp_Ask();
                msg.Type = 3;
                NetWorkHelper.Instance.SendMessage(msg);
            }
        }
    }
    #endregion
}
