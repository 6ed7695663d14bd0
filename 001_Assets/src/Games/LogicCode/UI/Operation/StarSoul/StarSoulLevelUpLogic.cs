/*
 * Runs a star-soul upgrade screen. The left side is a sorted list of FB_StarSoulUnitBase rows that
 * can be filtered by quality. The right side shows the selected unit's stars, stage, attributes,
 * cost, skills, 3D model and action buttons. Awake binds every widget by index from the
 * AttributeList in InitBing, builds the list and the effect objects, then calls OnEnable, which
 * registers event handlers and restores a selection. Selecting a unit stores its ID in CurId,
 * which every right-panel refresh reads. Level rows are looked up with the key CurId * 100 +
 * level. Level-up, unlock, decompose and show-model actions are sent as network messages, and the
 * handlers registered in OnEnable refresh the list and panel when the matching events fire.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Games.GlobeDefine;
using Games.Item;
using Games.SkillSimulator;
using GUIFramework;
using UnityEngine;
using Games;
using UnityEngine.UI;
using Games.Network;
using Games.TableData;
using Shark;

public class StarSoulLevelUpLogic : ComponentBase
{
    private UIGrid StarSoulUnitList;
    private Transform gridTran;
    private GameObject StarSoulUnitPrefab;
    /// <summary>
    /// Maps a unit ID to the list row currently built for it. A grid rebuild adds or replaces
    /// entries, and an entry is removed only when a shown unit fails the current quality filter.
    /// GetSelectId, ReSetScrollViewPos and the red-point and selection refreshes all walk this
    /// dictionary.
    /// </summary>
    private Dictionary<int, StarSoulLvlItem> mStarSoulDict;
    /// <summary>
    /// Reads the shared player data pool on every access, so every method sees the latest levels
    /// and flags without any local copy.
    /// </summary>
    private StarSoulData StarSoulData { get { return GameManager.gameManager.PlayerDataPool.StarSoulData; } }

    //左
    private GameObject mHideItemRoot;
    private UIScrollView ScrollView;
    private UIButton DisappearMaxLevel;
    private GameObject DisappearSp;
    //右
    private UILabel Name;
    private CombatShow CombatList;
    private UITexture FakeTexture;
    private GameObject MaxLevel;
    private UILabel CurLevel;
    private UILabel NextLevel;
    private UILabel CurAttack;
    private UILabel NextAttack;
    private UILabel MoneyLabel;
    private UILabel LevelUpDesc;
    private GameObject MaxLevelPanel;
    private UILabel Attack;
    private GameObject UnLockLevel;
    private UILabel UnLockDesc;
    private GameObject UnLockItem;
    private UIItemCtrl ItemCtrl;
    private UILabel UnLockLabel;
    private UIGrid SkillList;
    private GameObject SkillPrefab;
    private UIButton ShowBtn;
    private UILabel ShowBtnLabel;
    //操作
    private UIButton DecomposeBtn;   //分解
    private UIButton LevelUpBtn;    //升级
    private GameObject LevelUpRedPoint;
    private UIButton UnLockBtn;  //解锁
    private GameObject UnLockRedPoint;

    //星星
    private GameObject StarRoot;
    /// <summary>
    /// Filled-star and empty-star objects for the eight star slots, filled in InitBing from child 0
    /// and child 1 of each StarRoot child.
    /// </summary>
    private GameObject[] spriteStars;
    private GameObject[] emptyStars;
    private GameObject ItemBG;

    private GameObject MaxIcon;
    private GameObject StarEffectPrefab;
    private GameObject StarEffectRoot;

    /// <summary>
    /// StarEffect and AttrEffectArr get one instantiated effect per slot in InitStarEffect.
    /// OnDisable and SetStarSoulStar index them directly, so every entry is set once Awake has run.
    /// </summary>
    private Transform[] StarEffectParent = new Transform[MAX_STAR_NUM];
    private GameObject[] StarEffect = new GameObject[MAX_STAR_NUM];
    private Transform[] AttrEffectParentArr = new Transform[MAX_ATTR_EFFECT_NUMBER];
    private GameObject[] AttrEffectArr = new GameObject[MAX_ATTR_EFFECT_NUMBER];
    private Transform[] AttrEffectParent = new Transform[2];
    private GameObject WuEffect;
    private GameObject AttrEffectRoot;

    //分解界面
    private GameObject DecomposePanel;
    private UIGrid DecomposeList;
    private UIScrollView DecomposeScrollView;
    private GameObject DecomposeItemPrefab;
    private UILabel DecomposeSense;
    private UILabel DecomposeAdd;
    private UILabel DecomposeDesc;
    private UIButton DecomposeOKBtn;
    private CItem DecItem;

    private UILabel m_HaveCount;//升阶进度

    private int HaveCount = 0;

    private Transform LevelUpEffectParent;          //升级特效父节点
    /// <summary>
    /// Pool of skill-unlock highlight effects. OnLevelUp grows it on demand and reuses existing
    /// entries first, and InitSkillPanel moves them back under UnLockSkillEffectParent before the
    /// skill icons are destroyed.
    /// </summary>
    private List<GameObject> UnLockSkillEffect = new List<GameObject>();     //星将技能解锁特效
    private GameObject UnLockSkillEffectPrefab;
    private Transform UnLockSkillEffectParent;
    private GameObject StarSoulUnLockEffectPrefab;
    private Transform StarSoulUnLockEffectParent;

    //描述信息
    private GameObject DescPanel;
    private UILabel DescTitle;
    private UILabel DescLabel;

    private UILabel m_JieLabel; //阶段属性界面的阶
    private UILabel m_TitleLabel1; //阶段属性界面的 战力
    private UILabel m_TitleLabel2; //阶段属性界面的 加成

    /// <summary>
    /// Four attribute rows in the order attack, max health, defence and speed, matching the writes
    /// in SetStarSoulAttr. InitBing fills one entry per child of AttrRoot, so AttrRoot needs four
    /// children.
    /// </summary>
    private UILabel[] m_StarSoulAttrList = new UILabel[4];
    private UILabel[] m_StarSoulAttrValueList = new UILabel[4];
    private UILabel[] m_StarSoulNextAttrValueList = new UILabel[4];
    private GameObject[] m_StarSoulNextAttrObjList = new GameObject[4];

    /// <summary>
    /// Reused buffer returned by SortingStarSoulItem. It is cleared on each call, so a caller that
    /// keeps the returned list sees it change on the next sort.
    /// </summary>
    private List<Shark.FB_StarSoulUnitBase> AllStarSoulList = new List<Shark.FB_StarSoulUnitBase>();
    private List<Shark.FB_HunJiangJiBanBase> m_StarSoulYokeList = new List<Shark.FB_HunJiangJiBanBase>();

    private GameObject AttrEffectPrefab;
    private GameObject m_SaoGuangEffectPrefab;
    private GameObject m_SaoGuangEffectPrefab2;
    private GameObject m_SaoGuangEffectParent;
    private GameObject m_SaoGuangEffectParent2;
    private GameObject m_SaoGuangEffect;

    private GameObject ItemEffect01;

    /// <summary>
    /// Stars per stage. SetStarSoulStar maps a level onto 1..8 filled stars and (level - 1) / 8
    /// stages.
    /// </summary>
    private const int MAX_STAR_NUM = 8;
    private const int MAX_ATTR_EFFECT_NUMBER = 4;
    /// <summary>
    /// Number of decompose slots created up front. ShowDecomposePanel never shows more eligible
    /// backpack items than this.
    /// </summary>
    private const int MAX_ITEM_SIZE = 19;

    const string EFFECT_NAME_ZhanDouli = "BG_ui_zhandouli_01_pop";

    public Games.FakeObject.FakeObject FakeObj = null;

    /// <summary>
    /// ID of the unit shown on the right, -1 until the first selection. Several refresh methods
    /// return early while it is negative.
    /// </summary>
    private int CurId = -1;
    /// <summary>
    /// Running total of ItemCount * UseParam over the decompose items currently selected. It is
    /// shown as "+N" and enables the OK button only while it is positive.
    /// </summary>
    private int DecAdd = 0;

    /// <summary>
    /// Mirrors PlayerPreferenceData.StarSoulHideMaxLevel. OnHideBtnClick flips it and writes it
    /// back, and DisappearSp shows its state.
    /// </summary>
    private bool Disappear = false;
    private int ShowId = -1;

    /// <summary>
    /// Last unit picked in OnStarSoulBtnClick. Its initial -1 keeps the first automatic selection
    /// silent, with no click sound.
    /// </summary>
    private Int32 lastSelectStarSoul = -1;

    /// <summary>
    /// NowSelectID and NowLevel record what SetStarSoulStar last drew. When the same unit is drawn
    /// again at a different level, the star and attribute effects replay.
    /// </summary>
    private int NowSelectID;
    private int NowLevel;
    private GameObject LevelUpEffect;
    private GameObject StarSoulUnLockEffect;
    private UILabel m_popListLabel;
    private UIPanel m_popListPanel;
    private UISprite m_popListSign;
    private UISprite m_RaceIcon;
    private UIButton m_DescBtn;
    private AttributeList m_attrlist;
    private GameObject AttrRoot;
    private int m_ItemCtrlBitNum;
    private int m_DecomposeItemCtrlBitNum;
    private GameObject m_RightTweenRoot;
    private GameObject m_LeftTweenRoot;
    private UIButton m_ShowBtn;
    private UIButton m_ShowBtn2;
    private GameObject m_GetPath;
    private GetPathItem vScript;
    private YokeInfoPanel m_YokeInfoPanel;
    private int m_UnlockCount;
    /// <summary>
    /// Selection restored by OnPanelOnEnable when the cached UI info does not carry a jump target.
    /// </summary>
    private int m_CurSelectId = -1;

    /// <summary>
    /// Quality filter values. UpdateLeftStarSoulItem compares them directly with
    /// FB_StarSoulUnitBase.Quality through CurrentIndex, and ALL (0) disables the filter.
    /// </summary>
    private enum SelectStarSoulType
    {
        ALL = 0,
        WHITE = 1,
        BLUE = 2,
        PURPLE = 3,
        ORANGE = 4,
        RED = 5,
        GOLDEN = 6,

    }

    /// <summary>
    /// InitBing must run first because every widget field comes from it. UpdateLeftStarSoulItem
    /// runs before InitStarEffect, which works because CurId is still -1, so SetStarSoulStar and
    /// the other per-unit refreshes return before touching StarEffect.
    /// </summary>
    public override void Awake()
    {
        mStarSoulDict = new Dictionary<int, StarSoulLvlItem>();
        InitBing();
        // Caches the display bit masks for the unlock item (2001) and the decompose slots (2002).
        // ChangeItem uses them later.
        m_ItemCtrlBitNum = Utils.GetBitNumOfItemShowTypeList(2001);
        m_DecomposeItemCtrlBitNum = Utils.GetBitNumOfItemShowTypeList(2002);
        Disappear = PlayerPreferenceData.StarSoulHideMaxLevel;
        DisappearSp.SetActive(Disappear);
        StarSoulUnLockEffect = GameObject.Instantiate(StarSoulUnLockEffectPrefab, StarSoulUnLockEffectParent);
        StarSoulUnLockEffect.SetActive(false);
        UpdateLeftStarSoulItem(true);

        FakeTexture.mainTexture = GameManager.gameManager.ActiveScene.FakeObjCam.targetTexture;
        InitDecomposePanel();

        InitStarEffect();

        // m_SaoGuangEffect has to exist before the explicit OnEnable call below, which activates
        // it.
        m_SaoGuangEffect = GameObject.Instantiate(m_SaoGuangEffectPrefab, m_SaoGuangEffectParent.transform);

        NGUITools.AddChild(m_SaoGuangEffectParent2, m_SaoGuangEffectPrefab2, false);

        EffectManager.Instance.CreateEffect("WSUIEffect/WS_UI_chibang_01", WuEffect, 0, "WuEffect", -1, null, false);

        // OnEnable is called here directly, so event registration, selection restore and the model
        // refresh all happen at the end of Awake.
        OnEnable();
        UIAnimationUtil.Animation_6(m_RightTweenRoot, 280,0.3f);
        UIAnimationUtil.Animation_6(m_LeftTweenRoot, -200,0.3f);
    }
    /// <summary>
    /// Registers the five handlers that OnDisable removes with matching signatures. A registration
    /// added here needs its counterpart there.
    /// </summary>
    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<Int32>(EEventType.Event_StarSoulLevelUp, OnLevelUp);
        CEventManager.Instance.RegisterEvent(EEventType.Event_ShowStarSoul, OnSelect);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateSense, OnAddSense);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateItem, UpdateRightPanel);
        CEventManager.Instance.RegisterEvent<Int32>(EEventType.Event_ResetStarSoulSC, ReSetScrollViewPos);

        // Chooses and scrolls to the starting unit before the model refresh, so UpdateModel reads
        // the new CurId.
        OnPanelOnEnable();

        m_SaoGuangEffect.SetActive(true);
        UpdateModel();
        // UpdateRongLianData is a one-shot flag in the shared data. The red points are recomputed
        // once, then the flag is cleared so later enables skip this step.
        if(this.StarSoulData.UpdateRongLianData)
        {
            UpdateRedPoint(-1);
            UpdateBtnRedPoint();
            this.StarSoulData.UpdateRongLianData = false;
        }
    }
    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<Int32>(EEventType.Event_StarSoulLevelUp, OnLevelUp);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_ShowStarSoul, OnSelect);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateSense, OnAddSense);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateItem, UpdateRightPanel);
        CEventManager.Instance.UnRegisterEvent<Int32>(EEventType.Event_ResetStarSoulSC, ReSetScrollViewPos);

        // Turns off every pooled and per-slot effect so nothing keeps playing while hidden.
        // EffectManager effects created in the "SkillEffect" group are removed as a group.
        for (int i = 0; i < UnLockSkillEffect.Count; ++i)
            UnLockSkillEffect[i].SetActive(false);
        for (int i = 0; i < StarEffect.Length; ++i)
        {
            StarEffect[i].SetActive(false);
        }
        for (int i = 0; i < AttrEffectArr.Length; ++i)
        {
            AttrEffectArr[i].SetActive(false);
        }

        EffectManager.Instance.RemoveByGroupName("SkillEffect");

    }
    /// <summary>
    /// Pairs the i-th child of StarEffectRoot and of AttrEffectRoot with a fresh, inactive effect
    /// instance. The roots need at least 8 and 4 children, or GetChild fails.
    /// </summary>
    private void InitStarEffect()
    {
        Transform tStarEffectParent = StarEffectRoot.transform;
        for (int i = 0; i < StarEffectParent.Length; ++i)
        {
            StarEffectParent[i] = tStarEffectParent.GetChild(i);
            StarEffect[i] = GameObject.Instantiate(StarEffectPrefab, StarEffectParent[i]);
            StarEffect[i].SetActive(false);
        }
        Transform tAttrEffectParentArr = AttrEffectRoot.transform;
        for (int i = 0; i < AttrEffectParentArr.Length; ++i)
        {
            AttrEffectParentArr[i] = tAttrEffectParentArr.GetChild(i);
            AttrEffectArr[i] = GameObject.Instantiate(AttrEffectPrefab, AttrEffectParentArr[i]);
            AttrEffectArr[i].SetActive(false);
        }
    }

    /// <summary>
    /// Binds all widgets from the AttributeList by fixed index and wires every button callback. The
    /// indexes must match the prefab's list order, and any index not read here is not used by this
    /// code.
    /// </summary>
    private void InitBing()
    {
        m_attrlist = GetAttrList();

        FakeTexture = m_attrlist.m_lstTexture[0];
        StarSoulUnitList = m_attrlist.m_lstGameObj[0].GetComponent<UIGrid>();
        gridTran = StarSoulUnitList.transform;
        StarSoulUnitPrefab = m_attrlist.m_lstGameObj[1];
        ScrollView = m_attrlist.m_lstGameObj[2].GetComponent<UIScrollView>();
        m_RightTweenRoot = m_attrlist.m_lstGameObj[3];
        DisappearMaxLevel = m_attrlist.m_lstGameObj[4].GetComponent<UIButton>();
        DisappearSp = m_attrlist.m_lstGameObj[5];
        Name = m_attrlist.m_lstGameObj[6].GetComponent<UILabel>();
        // Clones the prefab at object index 65 under object index 7 and attaches a CombatShow to
        // the clone, which UpdateCombatValue then drives.
        GameObject tCombatList = NGUITools.AddChild(m_attrlist.m_lstGameObj[7], m_attrlist.m_lstGameObj[65], false);
        CombatList = CheckAndAddComp<CombatShow>(tCombatList);
        m_LeftTweenRoot = m_attrlist.m_lstGameObj[8];
        MaxLevel = m_attrlist.m_lstGameObj[9];
        CurLevel = m_attrlist.m_lstGameObj[11].GetComponent<UILabel>();
        NextLevel = m_attrlist.m_lstGameObj[12].GetComponent<UILabel>();
        CurAttack = m_attrlist.m_lstGameObj[13].GetComponent<UILabel>();
        NextAttack = m_attrlist.m_lstGameObj[14].GetComponent<UILabel>();
        MoneyLabel = m_attrlist.m_lstGameObj[15].GetComponent<UILabel>();
        LevelUpDesc = m_attrlist.m_lstGameObj[16].GetComponent<UILabel>();
        Attack = m_attrlist.m_lstGameObj[18].GetComponent<UILabel>();
        UnLockDesc = m_attrlist.m_lstGameObj[21].GetComponent<UILabel>();
        UnLockItem = m_attrlist.m_lstGameObj[22];
        ItemCtrl = CheckAndAddComp<UIItemCtrl>(m_attrlist.m_lstGameObj[23].gameObject);
        SkillList = m_attrlist.m_lstGameObj[24].GetComponent<UIGrid>();
        SkillPrefab = m_attrlist.m_lstGameObj[25];
        LevelUpRedPoint = m_attrlist.m_lstGameObj[30];
        DecomposePanel = m_attrlist.m_lstGameObj[40];
        DecomposeList = m_attrlist.m_lstGameObj[41].GetComponent<UIGrid>();
        DecomposeScrollView = m_attrlist.m_lstGameObj[42].GetComponent<UIScrollView>();
        DecomposeItemPrefab = m_attrlist.m_lstGameObj[43];
        DecomposeSense = m_attrlist.m_lstGameObj[44].GetComponent<UILabel>();
        DecomposeAdd = m_attrlist.m_lstGameObj[45].GetComponent<UILabel>();
        DecomposeDesc = m_attrlist.m_lstGameObj[46].GetComponent<UILabel>();
        DecomposeOKBtn = m_attrlist.m_lstGameObj[47].GetComponent<UIButton>();
        LevelUpEffectParent = m_attrlist.m_lstGameObj[49].transform;
        UnLockSkillEffectPrefab = m_attrlist.m_lstGameObj[50];
        UnLockSkillEffectParent = m_attrlist.m_lstGameObj[51].transform;
        StarSoulUnLockEffectPrefab = m_attrlist.m_lstGameObj[52];
        StarSoulUnLockEffectParent = m_attrlist.m_lstGameObj[53].transform;
        DescPanel = m_attrlist.m_lstGameObj[54];
        DescTitle = m_attrlist.m_lstGameObj[55].GetComponent<UILabel>();
        DescLabel = m_attrlist.m_lstGameObj[56].GetComponent<UILabel>();
        AttrEffectPrefab = m_attrlist.m_lstGameObj[57];
        AttrEffectParent[0] = m_attrlist.m_lstGameObj[58].transform;
        AttrEffectParent[1] = m_attrlist.m_lstGameObj[59].transform;

        m_popListLabel = m_attrlist.m_lstGameObj[60].GetComponent<UILabel>();
        m_popListPanel = m_attrlist.m_lstGameObj[61].GetComponent<UIPanel>();
        m_popListPanel.gameObject.SetActive(false);

        m_SaoGuangEffectPrefab = m_attrlist.m_lstGameObj[63];
        m_SaoGuangEffectParent = m_attrlist.m_lstGameObj[62];
        m_popListSign = m_attrlist.m_lstGameObj[64].GetComponent<UISprite>();
        UnLockRedPoint = m_attrlist.m_lstGameObj[66];
        m_SaoGuangEffectParent2 = m_attrlist.m_lstGameObj[68];
        AttrRoot = m_attrlist.m_lstGameObj[70];
        StarRoot = m_attrlist.m_lstGameObj[71];

        spriteStars = new GameObject[8];
        emptyStars = new GameObject[8];
        Transform token = StarRoot.transform;
        // Each of the eight StarRoot children must have the filled star as child 0 and the empty
        // star as child 1.
        for (int i = 0; i < 8; i++)
        {
            Transform child = token.GetChild(i);
            spriteStars[i] = child.GetChild(0).gameObject;
            emptyStars[i] = child.GetChild(1).gameObject;
        }

        ItemBG = m_attrlist.m_lstGameObj[72];

        m_YokeInfoPanel = CheckAndAddComp<YokeInfoPanel>(m_attrlist.m_lstGameObj[73]);

        MaxIcon = m_attrlist.m_lstGameObj[81];
        StarEffectPrefab = m_attrlist.m_lstGameObj[82];
        StarEffectRoot = m_attrlist.m_lstGameObj[83];

        AttrEffectRoot = m_attrlist.m_lstGameObj[84];
        ItemEffect01 = m_attrlist.m_lstGameObj[85];
        WuEffect = m_attrlist.m_lstGameObj[86];
        m_GetPath = m_attrlist.m_lstGameObj[87];
        m_SaoGuangEffectPrefab2 = m_attrlist.m_lstGameObj[88];
        mHideItemRoot = m_attrlist.m_lstGameObj[89];//隐藏的父节点
        m_RaceIcon = m_attrlist.m_lstSprite[0];
        ShowBtnLabel = m_attrlist.m_lstLabel[0];
        m_HaveCount = m_attrlist.m_lstLabel[1];
        m_JieLabel = m_attrlist.m_lstLabel[2];
        m_TitleLabel1 = m_attrlist.m_lstLabel[3];
        m_TitleLabel2 = m_attrlist.m_lstLabel[4];
        UnLockLabel = m_attrlist.m_lstLabel[5];
        UnLockLabel.text = StrDictionary.GetClientDictionaryString(11831);
        m_DescBtn = m_attrlist.m_lstUIButton[0];
        m_DescBtn.onClick.Add(new EventDelegate(new EventDelegate.Callback(OnShowDescPanelBtnClick)));

        m_attrlist.m_lstUIButton[1].onClick.Add(new EventDelegate(new EventDelegate.Callback(OnCloseDescPanelBtnClick)));
        m_attrlist.m_lstUIButton[2].onClick.Add(new EventDelegate(new EventDelegate.Callback(OnHideBtnClick)));
        // Buttons 3 and 7 both toggle the quality dropdown. Buttons 4, 5, 6 and 14 to 17 select
        // ALL, GOLDEN, RED, ORANGE, PURPLE, BLUE and WHITE in that order, through
        // OnSelectListClick1 to OnSelectListClick7.
        m_attrlist.m_lstUIButton[3].onClick.Add(new EventDelegate(new EventDelegate.Callback(OnSelectListClick0)));

        m_attrlist.m_lstUIButton[4].onClick.Add(new EventDelegate(new EventDelegate.Callback(OnSelectListClick1)));
        m_attrlist.m_lstUIButton[5].onClick.Add(new EventDelegate(new EventDelegate.Callback(OnSelectListClick2)));
        m_attrlist.m_lstUIButton[6].onClick.Add(new EventDelegate(new EventDelegate.Callback(OnSelectListClick3)));
        m_attrlist.m_lstUIButton[14].onClick.Add(new EventDelegate(new EventDelegate.Callback(OnSelectListClick4)));
        m_attrlist.m_lstUIButton[15].onClick.Add(new EventDelegate(new EventDelegate.Callback(OnSelectListClick5)));
        m_attrlist.m_lstUIButton[16].onClick.Add(new EventDelegate(new EventDelegate.Callback(OnSelectListClick6)));
        m_attrlist.m_lstUIButton[17].onClick.Add(new EventDelegate(new EventDelegate.Callback(OnSelectListClick7)));
        m_attrlist.m_lstUIButton[7].onClick.Add(new EventDelegate(new EventDelegate.Callback(OnSelectListClick0)));
        m_attrlist.m_lstUIButton[20].onClick.Add(new EventDelegate(new EventDelegate.Callback(OnOpenYokeInfoPanelBtnClick)));
        m_attrlist.m_lstUIButton[22].onClick.Add(new EventDelegate(new EventDelegate.Callback(OnCloseDescPanelBtnClick)));
        LevelUpBtn = m_attrlist.m_lstUIButton[10];
        LevelUpBtn.onClick.Add(new EventDelegate(new EventDelegate.Callback(OnLevelUpBtnClick)));
        UnLockBtn = m_attrlist.m_lstUIButton[11];
        UnLockBtn.onClick.Add(new EventDelegate(new EventDelegate.Callback(OnUnLockBtnClick)));
        DecomposeOKBtn = m_attrlist.m_lstUIButton[12];
        DecomposeOKBtn.onClick.Add(new EventDelegate(new EventDelegate.Callback(OnDecomposeOKBtnClick)));
        m_attrlist.m_lstUIButton[13].onClick.Add(new EventDelegate(new EventDelegate.Callback(CloseDecomposePanelPanel)));

        m_ShowBtn = m_attrlist.m_lstUIButton[18].GetComponent<UIButton>();
        m_ShowBtn.onClick.Add(new EventDelegate(new EventDelegate.Callback(OnShowBtnClick)));
        m_ShowBtn2 = m_attrlist.m_lstUIButton[19].GetComponent<UIButton>();

        // One row per AttrRoot child: the label itself, then child 0 for the current value and
        // child 1 for the next value, whose object is shown or hidden as a whole.
        Transform token2 = AttrRoot.transform;
        for (int i = 0; i < token2.childCount; i++)
        {
            Transform child = token2.GetChild(i);
            m_StarSoulAttrList[i] = child.GetComponent<UILabel>();
            m_StarSoulAttrValueList[i] = child.GetChild(0).GetComponent<UILabel>();
            m_StarSoulNextAttrValueList[i] = child.GetChild(1).GetComponent<UILabel>();
            m_StarSoulNextAttrObjList[i] = child.GetChild(1).gameObject;
        }

    }

    /// <summary>
    /// Decodes the cached UI info written by OnCenterSelect as id * 100 + tag. For example, 120301
    /// gives tag 1 and id 1203. Tag 1 forces that id. Otherwise the last selection is used, and if
    /// there is none, -1 lets GetSelectId choose. Mathf.Max clamps a negative quotient to 0.
    /// </summary>
    private void OnPanelOnEnable()
    {

        int param = UIManager.GetCacheUIInfo();
        int tag = param % 100;
        param = Mathf.Max(0, param / 100);
        int chooseId = -1;
        if (tag == 1) //需要从其他界面跳转需要带选中id
        {
            chooseId = param;
        }
        else if (m_CurSelectId != -1)
        {
            chooseId = m_CurSelectId;
        }

        ChoseBtn(chooseId);
    }

    /// <summary>
    /// Resolves which unit to select, then scrolls the list to it and selects it.
    /// </summary>
    private void ChoseBtn(int nId = -1)
    {
        int _starSoulId = GetSelectId(nId);
        ReSetScrollViewPos(_starSoulId);
    }
    /// <summary>
    /// Also runs as the Event_ResetStarSoulSC handler. An id missing from the dictionary, such as
    /// -1 or a unit hidden by the filter, is still selected, but no scrolling happens.
    /// </summary>
    private void ReSetScrollViewPos(int id)
    {
        ScrollView.ResetPosition();

        if (!mStarSoulDict.ContainsKey(id))
        {//刷新后的id 如果不包含，跳转到激活列表
            OnStarSoulBtnClick(id);
            return;
        }

        //重置滑动列表
        Transform tra = mStarSoulDict[id].transform;
        // Rows grow downward, so the row index is -y / cellHeight. For example, y = -700 with
        // cellHeight 100 gives index 7.
        var index = Mathf.RoundToInt(-tra.transform.localPosition.y / StarSoulUnitList.cellHeight);
        var totalCount = mStarSoulDict.Count;
        // Only rows past index 3 that are visible move the view. With 20 rows and index 7, the
        // target y is (7 - 2) * 100 = 500, leaving two rows above. With 9 rows, 9 - 7 = 2 is not
        // more than 3, so y = (9 - 5) * 100 + 11 = 411, which keeps the list bottom in view.
        if (index > 3 && tra.gameObject.activeSelf)
        {
            //当前选择不在前六个，进行滑动位置恢复
            Vector3 localPosition = tra.transform.localPosition;
            //判断下方是不是占位符足足够，如果不够则位置按照正常情况移动，如果够，则移动的位置要靠下
            if (totalCount - index > 3)
            {
                localPosition.y = (index - 2) * StarSoulUnitList.cellHeight;
            }
            else
            {
                localPosition.y = (totalCount - 5) * StarSoulUnitList.cellHeight + 11;// 背包底部锚点不正确，手动移动11像素
            }
            SpringPanel.Begin(ScrollView.gameObject, localPosition, 10f);

        }

        OnStarSoulBtnClick(id);
    }

    /// <summary>
    /// Picks the unit to show, in priority order: a positive needId, the first unlockable unit, the
    /// first upgradable unit, the unit the player currently has out (SelectId), else -1. "First"
    /// means the first the dictionary enumerator yields, not list order. The scan runs even when
    /// needId wins, and any ID of 0 or less counts as none.
    /// </summary>
    private int GetSelectId(int needId = -1)
    {
        int canLevelUpId = -1;
        int canUnLockId = -1;
        int shownId = -1;
        int maxlevelId = -1;

        shownId = this.StarSoulData.SelectId;

        var lvlItem = mStarSoulDict.GetEnumerator();
        while (lvlItem.MoveNext())
        {
            var item = lvlItem.Current.Value;
            //判断能不能解锁
            if (this.StarSoulData.GetStarSoulLevel(item.GetID()) < 0 && canUnLockId < 0 && this.StarSoulData.CanStarSoulUnLock(item.GetID()))
            {
                canUnLockId = item.GetID();
            }
            //判断能不能升级
            if (canLevelUpId < 0 && this.StarSoulData.CanStarSoulUnitLevelUp(item.GetID()))
            {
                canLevelUpId = item.GetID();
            }
        }
        if (needId > 0)
            return needId;
        if (canUnLockId > 0)
            return canUnLockId;
        if (canLevelUpId > 0)
            return canLevelUpId;
        if (shownId > 0)//有放出来的星将
            return shownId;
        return maxlevelId;
    }

    /// <summary>
    /// Handles a level-up event only for the unit on screen. Level 1 for any unit other than id 1
    /// is treated as a fresh unlock: the upgrade burst and the skill-unlock highlights are skipped.
    /// </summary>
    private void OnLevelUp(Int32 nId)
    {

        if (CurId != nId)
            return;
        int level = this.StarSoulData.GetStarSoulLevel(CurId);
        if (level < 0)
            return;
        var fakeObjData = FB_StarSoulUnitBaseProvider.Instance.GetDataById(CurId);
        if (fakeObjData == null)
            return;
        bool needUnLock = false;
        if (level == 1 && nId != 1)
        {
            needUnLock = true;
        }

        // UpdateRightPanel runs before the skill loop below. It rebuilds SkillList and moves the
        // pooled effects back to their parking parent, so the loop sees the new icons.
        UpdateLeftStarSoulItem(false, nId);
        UpdateRedPoint(nId);
        UpdateRightPanel();
        GameManager.gameManager.SoundManager.PlaySoundEffect(23015, 1.0f);
        // The item-use effect plays only while the unit is still below MaxLevel after this
        // level-up.
        bool showMaxLv = level >= fakeObjData.MaxLevel;
        if (!showMaxLv)
            EffectManager.Instance.CreateEffect("WSUIEffect/WS_UI_djshiyong_01", ItemEffect01, 0, "SkillEffect", 1000, null, false);
        if (!needUnLock)
        {
            EffectManager.Instance.CreateEffect("WSUIEffect/WS_UI_shenpu_03_shengjie", LevelUpEffectParent.gameObject, 0, "SkillEffect", 2000, null, false);

        }
        MaxLevel.SetActive(showMaxLv);
        if (!needUnLock)
        {
            int index = 0;
            var DesTran = SkillList.transform;
            // Skill icons are named by skill ID in InitSkillPanel. Each icon whose skill unlocks
            // at exactly the new level gets a highlight, reusing pooled effects by index before
            // instantiating more.
            for (int i = 0, count = DesTran.childCount; i < count; i++)
            {
                Transform child = DesTran.GetChild(i);
                int skillId = -1;
                if (int.TryParse(child.name, out skillId))
                {
                    var skillData = FB_StarSoulSkillProvider.Instance.GetDataById(skillId);
                    if (skillData.UnLockLevel == level)
                    {
                        Transform icon = child.Find("Icon");
                        if (icon != null)
                        {
                            GameObject effect = null;
                            if (index < UnLockSkillEffect.Count)
                            {
                                effect = UnLockSkillEffect[index];
                                UITool.SetParent(effect.transform, icon);
                            }
                            else
                            {
                                effect = GameObject.Instantiate(UnLockSkillEffectPrefab, icon);
                                UnLockSkillEffect.Add(effect);
                            }
                            ++index;
                            // Deactivating then reactivating restarts the effect even when a
                            // reused instance was already active.
                            effect.SetActive(false);
                            effect.SetActive(true);
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Handles Event_ShowStarSoul. It shows a tip with the unit now out, marks that unit on every
    /// row, and refreshes the model buttons.
    /// </summary>
    private void OnSelect()
    {
        var fakeObjData = FB_StarSoulUnitBaseProvider.Instance.GetDataById(this.StarSoulData.SelectId);
        if (fakeObjData != null)
        {
            MessageTipManager.ShowTips(11955, fakeObjData.Name);
        }
        var lvlItem = mStarSoulDict.GetEnumerator();
        while (lvlItem.MoveNext())
        {
            lvlItem.Current.Value.SetBattleStarSoul(this.StarSoulData.SelectId);
        }
        UpdateBtn();
    }
    public void OnShowDescPanelBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1.0f);
        ShowDescPanel();
    }
    public void OnCloseDescPanelBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22002, 1.0f);
        CloseDescPanel();
    }

    /// <summary>
    /// The acquisition-path widget appears only for a locked unit (level -1) whose GetPathStrId is
    /// set. If the GetPathId row is missing, the method returns without changing the widget's
    /// visibility.
    /// </summary>
    void UpdateGotPathBtnState()
    {
        if (CurId < 0) return;
        if (this.StarSoulData.GetStarSoulLevel(CurId) == -1)//未解锁状态显示
        {
            Shark.FB_StarSoulUnitBase fakeObjData = FB_StarSoulUnitBaseProvider.Instance.GetDataById(CurId);
            if (fakeObjData == null) return;
            if (fakeObjData.GetPathStrId == -1)
            {
                m_GetPath.gameObject.SetActive(false);
                return;
            }
            Shark.FB_GetPathBase fakeObjData2 = FB_GetPathBaseProvider.Instance.GetDataById(fakeObjData.GetPathId);
            if (fakeObjData2 == null)
                return;
            m_GetPath.gameObject.SetActive(true);
            vScript = CheckAndAddComp<GetPathItem>(m_GetPath);
            vScript.InitItem(fakeObjData2, -1, -1, false, false, true, StrDictionary.GetClientDictionaryString(fakeObjData.GetPathStrId));
            return;
        }
        m_GetPath.gameObject.SetActive(false);
    }

    private void CloseDescPanel()
    {
        DescPanel.SetActive(false);
    }

    /// <summary>
    /// Handles Event_UpdateSense. It refreshes red points on every row and then redraws the right
    /// panel.
    /// </summary>
    private void OnAddSense()
    {
        //增加灵气
        UpdateRedPoint(-1);
        UpdateRightPanel();

    }
    //点击棋子
    public void OnStarSoulBtnClick(int StarSoulUnitBaseId)
    {
        if (-1 != lastSelectStarSoul)
        {
            GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1.0f);
        }
        OnCenterSelect(StarSoulUnitBaseId);
        SetStarSoulStar();
        SetStarSoulAttr();
        SetSelectItemState();
        UpdateGotPathBtnState();
        lastSelectStarSoul = StarSoulUnitBaseId;
    }
    /// <summary>
    /// Sets CurId, then redraws the panel and model. It caches id * 100 + 1 so that a later
    /// OnPanelOnEnable decodes tag 1 and reselects it; for example, unit 35 is stored as 3501.
    /// </summary>
    public void OnCenterSelect(int StarSoulUnitBaseId)
    {
        CurId = StarSoulUnitBaseId;
        UpdateRightPanel();
        UpdateModel();

        m_CurSelectId = StarSoulUnitBaseId;
        UIManager.AddCacheUIInfo(StarSoulUnitBaseId * 100 + 1);
    }
    /// <summary>
    /// Asks for CurId to become the displayed model. The buttons change later through OnSelect and
    /// UpdateBtn when Event_ShowStarSoul fires.
    /// </summary>
    public void OnShowBtnClick()
    {
        if (!this.StarSoulData.CanChangeModel(CurId))
            return;

        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1.0f);

        var showStarSoul = new CG_ShowStarSoulModel();
        showStarSoul.m_Index = CurId;
        Shark.NetworkSystem.Instance.SendMessage(showStarSoul);
    }

    /// <summary>
    /// Collects the GUIDs of the selected slots and rechecks each item's eligibility before
    /// sending. If nothing qualifies, no message is sent and the panel stays open.
    /// </summary>
    public void OnDecomposeOKBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1.0f);
        List<long> itemGuid = new List<long>();
        var desTran = DecomposeList.transform;
        for (int i = 0; i < desTran.childCount; i++)
        {
            UIItemCtrl CS = CheckAndAddComp<UIItemCtrl>(desTran.GetChild(i).gameObject);
            if (CS != null && CS.Item != null && CS.IsSelect && this.StarSoulData.CanItemDecomposeByStarSoul(CS.Item.ItemId))
            {
                itemGuid.Add(CS.Item.ItemGuid);
            }
        }
        if (itemGuid.Count <= 0) return;
        CG_DecomposeStarSoulItem sendMsg = new CG_DecomposeStarSoulItem();
        sendMsg.List.AddRange(itemGuid);
        Shark.NetworkSystem.Instance.SendMessage(sendMsg);
        UIAnimationUtil.CommonCloseUI(DecomposePanel, new EventDelegate.Callback(CloseDecomposePanelPanel));
    }
    private void CloseDecomposePanelPanel()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(21042, 1.0f);
        DecomposePanel.SetActive(false);
    }
    /// <summary>
    /// Toggles one decompose slot and keeps DecAdd in step. For example, 3 items with UseParam 50
    /// add 150 when selected and remove 150 when deselected. Empty slots are ignored.
    /// </summary>
    public void OnDecomposeItemClick(GameObject go)
    {
        UIItemCtrl CS = CheckAndAddComp<UIItemCtrl>(go);
        if (CS == null)
        {
            return;
        }
        if (CS.Item == null)
        {
            return;
        }
        bool isSelect = !CS.IsSelect;
        CS.SetSelect(isSelect);
        if (isSelect == true)
        {
            DecAdd = DecAdd + CS.Item.ItemCount * CS.Item.GetCommonItemTab.UseParam;
        }
        else
        {
            DecAdd = DecAdd - CS.Item.ItemCount * CS.Item.GetCommonItemTab.UseParam;
        }
        DecomposeAdd.gameObject.SetActive(DecAdd > 0);
        UIManager.SetLabel(DecomposeAdd, "+" + DecAdd);
        DecomposeOKBtn.isEnabled = DecAdd > 0;
    }

    public void OnCloseBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1.0f);
        CloseDecomposePanelPanel();
    }
    //升级
    public void OnLevelUpBtnClick()
    {
        if (!this.StarSoulData.CanStarSoulUnitLevelUp(CurId))
        {
            MessageTipManager.ShowTips(2001057);
            return;
        }
        CG_StarSoulLevelUp sendMsg = new CG_StarSoulLevelUp();
        sendMsg.Id = CurId;
        Shark.NetworkSystem.Instance.SendMessage(sendMsg);

    }

    //解锁
    public void OnUnLockBtnClick()
    {

        if (!this.StarSoulData.CanStarSoulUnLock(CurId))
        {
            MessageTipManager.ShowTips(2001058);
            return;
        }
        CG_UnLockStarSoulUnit sendMsg = new CG_UnLockStarSoulUnit();
        sendMsg.Id = CurId;
        Shark.NetworkSystem.Instance.SendMessage(sendMsg);


    }

    /// <summary>
    /// Flips and stores the hide flag, repositions the grid, and lets GetSelectId choose a new
    /// selection, since needId is -1.
    /// </summary>
    public void OnHideBtnClick()
    {
        Disappear = !Disappear;
        PlayerPreferenceData.StarSoulHideMaxLevel = Disappear;
        StarSoulUnitList.Reposition();
        ScrollView.ResetPosition();
        //重置id
        ChoseBtn(-1);
        DisappearSp.SetActive(Disappear);
    }
    /// <summary>
    /// Keeps the table rows flagged IsShowOnUI, but drops any with ID above 10000 that are not
    /// unlocked (level 0 or less) and cannot be unlocked yet. The rows are then ordered with sort.
    /// </summary>
    private List<Shark.FB_StarSoulUnitBase> SortingStarSoulItem()
    {

        AllStarSoulList.Clear();
        List<Shark.FB_StarSoulUnitBase> lst = FB_StarSoulUnitBaseProvider.Instance.ListData;
        for (int i = 0; i < lst.Count; i++)
        {
            if (lst[i].IsShowOnUI)
            {
                int level = this.StarSoulData.GetStarSoulLevel(lst[i].ID);
                if ((lst[i].ID > 10000 && level <= 0 && !this.StarSoulData.CanStarSoulUnLock(lst[i].ID)))
                    continue;
                AllStarSoulList.Add(lst[i]);
            }
        }
        AllStarSoulList.Sort(sort);
        return AllStarSoulList;
    }

    /// <summary>
    /// Orders rows from the highest key to the lowest, where key = Quality * 10,000,000 + clamped
    /// level * 10,000 + ID. A 10^10 bonus goes to the side with level above 0 when the other side
    /// is at 0 or -1. For example, quality 3, level 12, ID 105 gives 30,120,105. Against a locked
    /// unit, that unit gets the bonus and comes first. Two units at 0 and -1 both clamp to 0 and
    /// fall back to quality, then ID.
    /// </summary>
    int sort(Shark.FB_StarSoulUnitBase x, Shark.FB_StarSoulUnitBase y)
    {
        int level_x = this.StarSoulData.GetStarSoulLevel(x.ID);  //-1 未解锁 0 解锁能升级 1到最大级
        int level_y = this.StarSoulData.GetStarSoulLevel(y.ID);  //-1 未解锁 0 解锁能升级 1到最大级
                                                                 //已解锁置顶，已解锁未解锁分割，未解锁  可解锁  不可解锁分割
        long a = 0;
        long b = 0;
        if (level_x <= 0 || level_y <= 0)
        {
            if (level_x >= 0 || level_y >= 0)
            {
                if (level_x > 0)
                {
                    a = 10000000000L;
                }
                else if (level_y > 0)
                {
                    b = 10000000000L;
                }
            }
        }

        level_x = level_x < 0 ? 0 : level_x;
        level_y = level_y < 0 ? 0 : level_y;
        a = a + x.Quality * (1000000 * 10) + level_x * 10000 + x.ID;
        b = b + y.Quality * (1000000 * 10) + level_y * 10000 + y.ID;
        if (b < a)
            return -1;
        else if (b == a)
            return 0;
        else
            return 1;
    }

    /// <summary>
    /// Sorts descending by quality, then by level, then by ID, returning the difference of the
    /// larger minus the smaller.
    /// </summary>
    public int CompareUnlockUnit(Shark.FB_StarSoulUnitBase x, Shark.FB_StarSoulUnitBase y)
    {
        int level_x = this.StarSoulData.GetStarSoulLevel(x.ID);  //-1 未解锁 0 解锁能升级 1到最大级
        int level_y = this.StarSoulData.GetStarSoulLevel(y.ID);  //-1 未解锁 0 解锁能升级 1到最大级
        if (x.Quality != y.Quality)
        {
            return y.Quality - x.Quality;
        }

        if (level_x != level_y)
        {
            return level_y - level_x;
        }

        return y.ID - x.ID;
    }

    /// <summary>
    /// Sorts descending by quality, then by GetCombatValue, then by ID.
    /// </summary>
    public int CompareLockUnit(Shark.FB_StarSoulUnitBase x, Shark.FB_StarSoulUnitBase y)
    {
        int combat_value_x = GetCombatValue(x);
        int combat_value_y = GetCombatValue(y);
        if (x.Quality != y.Quality)
        {
            return y.Quality - x.Quality;
        }

        if (combat_value_x != combat_value_y)
        {
            return combat_value_y - combat_value_x;
        }

        return y.ID - x.ID;
    }

    /// <summary>
    /// 刷新星将左边列表
    /// </summary>
    /// <param name="isInit">是否是初始化</param>
    /// <param name="levelId">单个刷新</param>
    /// <param name="chgGrid">切换阶时刷新</param>
    private void UpdateLeftStarSoulItem(bool isInit = false, int levelId = -1, bool chgGrid = false)
    {
        List<Shark.FB_StarSoulUnitBase> lst = SortingStarSoulItem();
        bool updateGrid = -1 == levelId || isInit || chgGrid;
        if (updateGrid)
        {
            // Existing rows are hidden using mHideItemRoot, and NGUITools.GetChild supplies a row
            // object for each unit that passes IsShowCondition and the quality filter.
            NGUITools.HideChildren(gridTran.transform, mHideItemRoot);
            for (int i = 0; i < lst.Count; i++)
            {
                var item = lst[i];
                if (IsShowCondition(item))
                {
                    if (CurrentIndex <= 0 || CurrentIndex == item.Quality)
                    {
                        GameObject StarSoulItemObj = NGUITools.GetChild(gridTran.transform, mHideItemRoot, StarSoulUnitPrefab);                      
                        StarSoulLvlItem item0 = CheckAndAddComp<StarSoulLvlItem>(StarSoulItemObj);
                        item0.SetData(lst[i], OnStarSoulBtnClick);
                        mStarSoulDict[item.ID] = item0;
                    }
                    else
                    {
                        if (mStarSoulDict.ContainsKey(item.ID))
                            mStarSoulDict.Remove(item.ID);
                    }
                }
            }
        }
        var lvlItem = mStarSoulDict.GetEnumerator();
        while (lvlItem.MoveNext())
        {
            var item0 = lvlItem.Current.Value;
            if (-1 == levelId || levelId == item0.GetID())
            {
                item0.UpdateInfo();
            }
        }
        UpdateStarSoulCountLab(lst);

        SetStarSoulStar();
        SetStarSoulAttr();
        SetSelectItemState();
        UpdateGotPathBtnState();
        // The scroll view reset and grid reposition are needed only after rows were added or
        // hidden.
        if (updateGrid)
        {
            ScrollView.ResetPosition();
            StarSoulUnitList.Reposition();
        }
    }

    /// <summary>
    /// Counts entries with level 0 or more in the sorted list and shows that count against the list
    /// total. The quality filter and show conditions are not applied to either number.
    /// </summary>
    private void UpdateStarSoulCountLab(List<Shark.FB_StarSoulUnitBase> StarSoulList)
    {
        var vData = GameManager.gameManager.PlayerDataPool.StarSoulData;
        int index = 0;
        for (int i = 0; i < StarSoulList.Count; i++)
        {
            var fakeObjData = StarSoulList[i];
            int level = vData.GetStarSoulLevel(fakeObjData.ID);
            if (level < 0)
                continue;
            index++;
        }
        UIManager.SetLabel(m_HaveCount, StrDictionary.GetClientDictionaryString(2001050, index, StarSoulList.Count));
    }


    /*
     * 未激活的棋子，如果满足以下任意条件则会在左侧列表中显示该棋子 
    1. 服务器开放日期大于策划配置要求 
    2. 自动激活后面棋子的道具（只会显示第一个棋子）
     */
    bool IsShowCondition(FB_StarSoulUnitBase vConfig)
    {
        if (vConfig == null)
            return false;

        if (TimeCheckHelp.IsAfterDays(new System.DateTime(
            GameManager.gameManager.ServerCfg.ServerOpenDate.Year,
            GameManager.gameManager.ServerCfg.ServerOpenDate.Month,
            GameManager.gameManager.ServerCfg.ServerOpenDate.Day),
            vConfig.OpenServerDay))
            return true;

        int level = this.StarSoulData.GetStarSoulLevel(vConfig.ID);
        if (level >= 0)
            return true;

        if (vConfig.UnLockType == (int)Games.GlobeDefine.EUnlockType.Unlock_Default_DaoJu && GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(vConfig.GetUnLockParamList(0)) > 0)
            return true;
        return false;
    }
    //星将  星星
    private void SetStarSoulStar()
    {
        if (CurId < 0)
            return;
        int level = 0;
        int starLvl2 = 0;

        level = this.StarSoulData.GetStarSoulLevel(CurId);
        //设置阶
        SetJieState((level - 1) / 8);
        // Level 11 gives 11 % 8 = 3 filled stars with the empty marker at slot 3. Level 16 wraps
        // to 8, so all stars are filled and no empty marker shows. Level 0 shows only the empty
        // marker at slot 0. Level -1 gives -1 % 8 = -1 in C#, so no star and no marker show.
        if (level != 0)
        {//已解锁
            starLvl2 = level % MAX_STAR_NUM;
            if (starLvl2 == 0)
            {
                starLvl2 = MAX_STAR_NUM;
            }
        }
        for (int i = 0; i < 8; i++)
        {
            UIChecker.SetActive(spriteStars[i], (i < starLvl2));
            UIChecker.SetActive(emptyStars[i], i == starLvl2);
        }

        if (starLvl2 == -1)
        {//不可解锁
            UIChecker.SetActive(emptyStars[0], false);
        }

        // Only a level change on the unit that was already drawn replays effects: the newest
        // star's effect and every attribute effect.
        if (NowSelectID == CurId && level != NowLevel)
        {
            if (starLvl2 > 0)
            {
                StarEffect[starLvl2 - 1].SetActive(false);
                StarEffect[starLvl2 - 1].SetActive(true);
            }
            for (var i = 0; i < AttrEffectArr.Length; i++)
            {
                AttrEffectArr[i].SetActive(false);
                AttrEffectArr[i].SetActive(true);
            }
        }

        NowSelectID = CurId;
        NowLevel = level;
    }

    private void SetJieState(Int32 n)
    {
        //设置阶段
        UIManager.SetLabel(m_JieLabel, string.Format(StrDictionary.GetClientDictionaryString(2003046), n + 1));
    }
    /// <summary>
    /// A locked unit (level -1) shows its level-1 values under the locked titles, with the
    /// next-value column hidden. An unlocked unit shows its current row and the next row; for
    /// example, CurId 12 at level 4 reads 1204 and 1205. When the next row is missing, as at max
    /// level, the next column is hidden.
    /// </summary>
    private void SetStarSoulAttr()
    {
        if (CurId < 0) return;
        int level = this.StarSoulData.GetStarSoulLevel(CurId);
        int nextLevel = level;
        if (level == -1)
        {
            UIManager.SetLabel(m_TitleLabel1, StrDictionary.GetClientDictionaryString(2001052));
            UIManager.SetLabel(m_TitleLabel2, StrDictionary.GetClientDictionaryString(2001053));
            nextLevel = 1;
            for (int i = 0; i < m_StarSoulNextAttrObjList.Length; i++)
            {
                UIChecker.SetActive(m_StarSoulNextAttrObjList[i], false);
            }
        }
        else
        {
            UIManager.SetLabel(m_TitleLabel1, StrDictionary.GetClientDictionaryString(2001054));
            UIManager.SetLabel(m_TitleLabel2, StrDictionary.GetClientDictionaryString(2001055));
            nextLevel = level;
            for (int i = 0; i < m_StarSoulNextAttrObjList.Length; i++)
            {
                UIChecker.SetActive(m_StarSoulNextAttrObjList[i], true);
            }
        }
        var starSoulNextLevelData = FB_StarSoulUnitLevelProvider.Instance.GetDataById(CurId * 100 + nextLevel);
        if (starSoulNextLevelData != null)
        {
            m_StarSoulAttrValueList[0].text = Utils.GetTeQuanAttrValue(Shark.EPropertyType.Attack, starSoulNextLevelData.GetAttrValueList(0), EPrivilegeTagType.ShenPu).ToString();
            m_StarSoulAttrValueList[1].text = Utils.GetTeQuanAttrValue(Shark.EPropertyType.MaxHealth, starSoulNextLevelData.GetAttrValueList(1), EPrivilegeTagType.ShenPu).ToString();
            m_StarSoulAttrValueList[2].text = Utils.GetTeQuanAttrValue(Shark.EPropertyType.Defense, starSoulNextLevelData.GetAttrValueList(2), EPrivilegeTagType.ShenPu).ToString();
            m_StarSoulAttrValueList[3].text = Utils.GetTeQuanAttrValue(Shark.EPropertyType.Speed, starSoulNextLevelData.GetAttrValueList(3), EPrivilegeTagType.ShenPu).ToString();
        }
        if (level != -1)
        {
            var starSoulNextLevelData1 = FB_StarSoulUnitLevelProvider.Instance.GetDataById(CurId * 100 + nextLevel + 1);
            if (starSoulNextLevelData1 != null)
            {
                m_StarSoulNextAttrValueList[0].text = Utils.GetTeQuanAttrValue(Shark.EPropertyType.Attack, starSoulNextLevelData1.GetAttrValueList(0), EPrivilegeTagType.ShenPu).ToString();
                m_StarSoulNextAttrValueList[1].text = Utils.GetTeQuanAttrValue(Shark.EPropertyType.MaxHealth, starSoulNextLevelData1.GetAttrValueList(1), EPrivilegeTagType.ShenPu).ToString();
                m_StarSoulNextAttrValueList[2].text = Utils.GetTeQuanAttrValue(Shark.EPropertyType.Defense, starSoulNextLevelData1.GetAttrValueList(2), EPrivilegeTagType.ShenPu).ToString();
                m_StarSoulNextAttrValueList[3].text = Utils.GetTeQuanAttrValue(Shark.EPropertyType.Speed, starSoulNextLevelData1.GetAttrValueList(3), EPrivilegeTagType.ShenPu).ToString();
            }
            else
            {
                UIChecker.SetActive(m_StarSoulNextAttrObjList[0], false);
                UIChecker.SetActive(m_StarSoulNextAttrObjList[1], false);
                UIChecker.SetActive(m_StarSoulNextAttrObjList[2], false);
                UIChecker.SetActive(m_StarSoulNextAttrObjList[3], false);
            }
        }
    }





    /// <summary>
    /// Each row compares its own ID with CurId to set its highlight.
    /// </summary>
    private void SetSelectItemState()
    {
        var lvlItem = mStarSoulDict.GetEnumerator();
        while (lvlItem.MoveNext())
        {
            var item0 = lvlItem.Current.Value;
            item0.SetItemSelectStatus(CurId);
        }
    }
    /// <summary>
    /// The fake model is rebuilt only when its FakeObjId differs from what is loaded, so switching
    /// between units that share a model keeps it. The name, race icon and max-level badge refresh
    /// each time.
    /// </summary>
    private void UpdateModel()
    {
        var fakeObjData = FB_StarSoulUnitBaseProvider.Instance.GetDataById(CurId);
        if (fakeObjData == null) return;
        if (FakeObj.FakeObjectById == null || FakeObj.FakeObjectById.Id != fakeObjData.FakeObjId)
        {
            FakeObj.initFakeObject(fakeObjData.FakeObjId, GameManager.gameManager.ActiveScene.FakeObjTrans, GameDefine_Globe.EFakeObjType.MainPlayer, -1, -1, -1, -1, -1, -1, -1, EFakeObjActivityAvatarType.Type_UIShow);
            FakeObj.PlayLeisureAnim(true);
        }
        UIManager.SetLabel(Name, fakeObjData.Name);
        UIManager.SetSprite(m_RaceIcon, fakeObjData.RaceIcon);


        int level = this.StarSoulData.GetStarSoulLevel(CurId);
        MaxLevel.SetActive(level >= fakeObjData.MaxLevel);
    }
    /// <summary>
    /// Level 0 or lower uses the level-1 row, so a locked unit shows its base combat power.
    /// </summary>
    private void UpdateCombatValue()
    {
        if (FB_StarSoulUnitBaseProvider.Instance.GetDataById(CurId) == null)
            return;
        var level = this.StarSoulData.GetStarSoulLevel(CurId);
        if (level <= 0)
            level = 1;
        var levelData = FB_StarSoulUnitLevelProvider.Instance.GetDataById(CurId * 100 + level);
        if (levelData == null)
            return;
        CombatList.SetCombat(levelData.CombatPower, false, true);
    }

    //获取战力
    private int GetCombatValue(Shark.FB_StarSoulUnitBase data)
    {
        if (data == null)
        {
            return 0;
        }
        var level = this.StarSoulData.GetStarSoulLevel(data.ID);
        if (level <= 0)
            level = 1;
        var levelData = FB_StarSoulUnitLevelProvider.Instance.GetDataById(data.ID * 100 + level);
        if (levelData == null)
        {
            return 0;
        }
        return (int)(levelData.Attack * FB_AttrPowerBaseProvider.Instance.GetDataById((int)Shark.EPropertyType.Attack).Ratio);
    }

    /// <summary>
    /// Level 0 or less takes the locked layout here, even though other methods treat only -1 as
    /// locked. The other layouts are max level and the normal upgrade view. Skills, buttons and
    /// combat power refresh after every layout.
    /// </summary>
    private void UpdateRightPanel()
    {
        var vData = FB_StarSoulUnitBaseProvider.Instance.GetDataById(CurId);
        if (vData == null) return;
        int level = this.StarSoulData.GetStarSoulLevel(CurId);
        bool isLock = level <= 0;
        bool isMax = level >= vData.MaxLevel;
        if (isLock)
            InitItemUnLockPanelOfLock();
        else if (isMax)
        {
            InitMaxLevelPanel();
            UnLockItem.SetActive(false);
            ItemBG.SetActive(false);
        }
        else
        {
            InitLevelUpPanel();
            InitItemUnLockPanelOfLevelUp();
            ItemBG.SetActive(true);
            UnLockItem.SetActive(true);
        }
        InitSkillPanel();
        UpdateBtn();
        UpdateCombatValue();
    }

    /// <summary>
    /// Requires both the current and the next level rows; otherwise the upgrade labels are left as
    /// they were. The attack gain is wrapped in braces, and the cost shows as "owned/required".
    /// </summary>
    private void InitLevelUpPanel()
    {
        var vData = FB_StarSoulUnitBaseProvider.Instance.GetDataById(CurId);
        if (vData == null)
            return;
        int level = this.StarSoulData.GetStarSoulLevel(CurId);
        var levelData = FB_StarSoulUnitLevelProvider.Instance.GetDataById((CurId * 100 + level));
        if (levelData == null)
            return;
        var nextLevelData = FB_StarSoulUnitLevelProvider.Instance.GetDataById((CurId * 100 + (level + 1)));
        if (nextLevelData == null)
            return;

        UIManager.SetLabel(CurLevel, StrDictionary.GetClientDictionaryString(1672060, level));
        UIManager.SetLabel(NextLevel, StrDictionary.GetClientDictionaryString(1672060, (level + 1)));
        UIManager.SetLabel(CurAttack, levelData.Attack.ToString());
        string attrRatioString = UIManager.GetAttrValueStringIncOrDel(nextLevelData.Attack - levelData.Attack, Shark.EPropertyType.Attack);
        StringBuilder tempSb = MyStrBuilder.Get();
        tempSb.Append("{");
        tempSb.Append(attrRatioString);
        tempSb.Append("}");
        string str = tempSb.ToString();
        MyStrBuilder.Recycle(tempSb);
        attrRatioString = str;
        UIManager.SetLabel(NextAttack, attrRatioString);

        string moneyColor = null;
        // The owned amount is read as a money type keyed by CostItemId. When it is short, the
        // number turns red; for example, 80 against a cost of 100 shows a red 80 followed by
        // "/100".
        Int64 nOwn = GameManager.gameManager.PlayerDataPool.Money.GetMoneyByType(levelData.CostItemId);
        if (nOwn < levelData.CostItemCount)
        {
            moneyColor = ChatTool.SetTextColor("[FF2D2D]", nOwn.ToString());
        }
        else
        {
            moneyColor = nOwn.ToString();
        }
        StringBuilder tempSb2 = MyStrBuilder.Get();
        tempSb2.Append(moneyColor);
        tempSb2.Append("/");
        tempSb2.Append(levelData.CostItemCount);
        str = tempSb2.ToString();
        MyStrBuilder.Recycle(tempSb2);
        UIManager.SetLabel(MoneyLabel, str);
        UIManager.SetLabel(LevelUpDesc, StrDictionary.GetClientDictionaryString(11803, vData.UnLockAttr, vData.UnLockModel, vData.MaxLevel));
    }
    private void InitMaxLevelPanel()
    {
        var vData = FB_StarSoulUnitBaseProvider.Instance.GetDataById(CurId);
        if (vData == null)
            return;
        int level = this.StarSoulData.GetStarSoulLevel(CurId);
        var levelData = FB_StarSoulUnitLevelProvider.Instance.GetDataById((CurId * 100 + level));
        if (levelData == null)
            return;
        UIManager.SetLabel(this.Attack, levelData.Attack.ToString());
    }

    /// <summary>
    /// Reuses the control's current CItem when there is one, after CleanUp. For the default unlock
    /// type, a text label replaces the item widget. Otherwise unlock parameter 0 is the item ID and
    /// parameter 1 is the required count.
    /// </summary>
    private void InitItemUnLockPanelOfLock()
    {
        Shark.FB_StarSoulUnitBase vData = FB_StarSoulUnitBaseProvider.Instance.GetDataById(CurId);
        if (vData == null)
            return;
        CItem item = ItemCtrl.Item;
        if (item == null)
            item = new CItem();
        item.CleanUp();

        if (vData.UnLockType == (int)EUnlockType.Unlock_Default)
        {
            this.UnLockItem.SetActive(false);
            ItemBG.SetActive(false);
            this.UnLockLabel.gameObject.SetActive(true);
            return;
        }
        else
        {
            this.UnLockItem.SetActive(true);
            ItemBG.SetActive(true);
            this.UnLockLabel.gameObject.SetActive(false);
        }


        item.ItemId = vData.GetUnLockParamList(0);
        item.ItemCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(vData.GetUnLockParamList(0));
        ItemCtrl.SetNeedCount(vData.GetUnLockParamList(1), true, false);
        ItemCtrl.ChangeItem(item, m_ItemCtrlBitNum);
        ItemCtrl.SetBtnOnClickNoneBtn();
    }

    /// <summary>
    /// Shows the current level row's cost item, with the bag count against the required count.
    /// </summary>
    private void InitItemUnLockPanelOfLevelUp()
    {
        var vData = FB_StarSoulUnitBaseProvider.Instance.GetDataById(CurId);
        if (vData == null)
            return;
        int level = this.StarSoulData.GetStarSoulLevel(vData.ID);
        var levelData = FB_StarSoulUnitLevelProvider.Instance.GetDataById((CurId * 100 + level));

        CItem item = ItemCtrl.Item;
        if (item == null)
            item = new CItem();
        item.CleanUp();


        item.ItemId = levelData.CostItemId;
        item.ItemCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(levelData.CostItemId);
        ItemCtrl.SetNeedCount(levelData.CostItemCount, true, false);
        ItemCtrl.ChangeItem(item, m_ItemCtrlBitNum);
        ItemCtrl.SetBtnOnClickNoneBtn();
    }

    /// <summary>
    /// Pooled unlock effects are moved to their parking parent before DestroyChildren, so
    /// destroying the old icons does not destroy them with their parents.
    /// </summary>
    private void InitSkillPanel()
    {
        for (int i = 0; i < UnLockSkillEffect.Count; ++i)
        {
            UITool.SetParent(UnLockSkillEffect[i].transform, UnLockSkillEffectParent);
            UnLockSkillEffect[i].SetActive(false);
        }
        Shark.FB_StarSoulUnitBase vData = FB_StarSoulUnitBaseProvider.Instance.GetDataById(CurId);
        if (vData == null)
            return;
        int level = this.StarSoulData.GetStarSoulLevel(CurId);
        NGUITools.DestroyChildren(SkillList.transform);
        int index = 0;
        for (int i = 0; i < vData.SkillListLength; ++i)
        {
            int skillId = vData.GetSkillList(i);
            if (skillId > 0)
            {
                // For slot 0, each ExtSkillList entry whose UnLockLevel is at or below the current
                // level replaces the skill. The loop keeps overwriting, so the last qualifying
                // entry wins.
                if (i == 0) //根据条件判断会解锁的技能
                {
                    for (int j = 0; j < vData.ExtSkillListLength; ++j)
                    {
                        if (vData.GetExtSkillList(j) > 0)
                        {
                            var starSoulSkill = FB_StarSoulSkillProvider.Instance.GetDataById(vData.GetExtSkillList(j));
                            if (starSoulSkill != null
                            && level >= starSoulSkill.UnLockLevel)
                            {
                                skillId = vData.GetExtSkillList(j);
                            }
                        }
                    }
                }
                GameObject skillIcon = NGUITools.AddChild(SkillList.gameObject, SkillPrefab, false);
                // The icon name holds the skill ID, which OnLevelUp parses back to find the icons
                // to highlight.
                skillIcon.name = skillId.ToString();
                ++index;
                var starSoulSkill2 = FB_StarSoulSkillProvider.Instance.GetDataById(skillId);
                if (starSoulSkill2 != null)
                {
                    var Datas = FB_PassiveSkillBaseProvider.Instance.GetDataById(starSoulSkill2.PassiveSkillId);
                    if (Datas == null)
                        return;
                    Skill skill = CheckAndAddComp<Skill>(skillIcon);

                    skill.InitLevelUpSkill(Datas.Icon, starSoulSkill2.UnLockLevel, level, starSoulSkill2.SkillLevel); 
                }
            }
        }
        SkillList.enabled = true;
        SkillList.Reposition();
    }

    /// <summary>
    /// Toggles the quality dropdown and rotates its arrow 180 degrees while it is open.
    /// </summary>
    public void OnSelectListClick0()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(21042, 1.0f);

        m_popListPanel.gameObject.SetActive(!m_popListPanel.gameObject.activeSelf);
        this.m_popListSign.transform.localRotation = m_popListPanel.gameObject.activeSelf ? Quaternion.Euler(0, 0, 180) : Quaternion.Euler(0, 0, 0);
        GetAttrList().m_lstUIButton[1].GetComponent<UISprite>().color = Color.white;
    }
    public void OnSelectListClick1() { OnSelectListClick((int)SelectStarSoulType.ALL); }
    public void OnSelectListClick2() { OnSelectListClick((int)SelectStarSoulType.GOLDEN); }
    public void OnSelectListClick3() { OnSelectListClick((int)SelectStarSoulType.RED); }
    public void OnSelectListClick4() { OnSelectListClick((int)SelectStarSoulType.ORANGE); }
    public void OnSelectListClick5() { OnSelectListClick((int)SelectStarSoulType.PURPLE); }
    public void OnSelectListClick6() { OnSelectListClick((int)SelectStarSoulType.BLUE); }
    public void OnSelectListClick7() { OnSelectListClick((int)SelectStarSoulType.WHITE); }

    Int32 CurrentIndex = 0;
    /// <summary>
    /// Stores the filter value read by UpdateLeftStarSoulItem, applies it, then closes the dropdown
    /// and resets the arrow.
    /// </summary>
    private void OnSelectListClick(Int32 index)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(21042, 1.0f);
        CurrentIndex = index;
        SelectFunction(index);
        m_popListPanel.gameObject.SetActive(false);
        this.m_popListSign.transform.localRotation = Quaternion.Euler(0, 0, 0);
    }


    /// <summary>
    /// Sets the dropdown caption for the chosen quality, rebuilds the grid with chgGrid, and
    /// reselects. Because ChoseBtn gets -1, GetSelectId picks a unit from the filtered set.
    /// </summary>
    private void SelectFunction(Int32 index)
    {
        SelectStarSoulType type = (SelectStarSoulType)index;
        int labelId = -1;
        switch (type)
        {
            case SelectStarSoulType.ALL:
                labelId = 2001040;
                break;
            case SelectStarSoulType.GOLDEN:
                labelId = 2001041;
                break;
            case SelectStarSoulType.RED:
                labelId = 2001042;
                break;
            case SelectStarSoulType.ORANGE:
                labelId = 2001043;
                break;
            case SelectStarSoulType.PURPLE:
                labelId = 2001044;
                break;
            case SelectStarSoulType.BLUE:
                labelId = 2001045;
                break;
            case SelectStarSoulType.WHITE:
                labelId = 2001046;
                break;
        }
        UIManager.SetLabel(m_popListLabel, StrDictionary.GetClientDictionaryString(labelId));
        UpdateLeftStarSoulItem(false, -1, true);
        ChoseBtn();
    }
    /// <summary>
    /// m_ShowBtn appears when this unlocked unit is not the one the main player shows, and
    /// m_ShowBtn2 when it is. At max level, the upgrade and unlock buttons give way to MaxIcon. A
    /// locked unit shows the unlock button unless it uses the default unlock type, and its unlock
    /// effect and red point follow CanStarSoulUnLock.
    /// </summary>
    void UpdateBtn()
    {
        var level = this.StarSoulData.GetStarSoulLevel(CurId);
        bool isLocked = level < 0;
        Shark.FB_StarSoulUnitBase starSoulData = FB_StarSoulUnitBaseProvider.Instance.GetDataById(CurId);
        if (starSoulData == null)
            return;
        bool isMax = level >= starSoulData.MaxLevel;

        if (isLocked)
        {
            m_ShowBtn.gameObject.SetActive(false);
            m_ShowBtn2.gameObject.SetActive(false);
        }
        else
        {
            m_ShowBtn.gameObject.SetActive(CurId != Singleton<ObjManager>.GetInstance().MainPlayer.ShowStarSoulId);
            m_ShowBtn2.gameObject.SetActive(CurId == Singleton<ObjManager>.GetInstance().MainPlayer.ShowStarSoulId);
        }

        if (isMax)
        {
            LevelUpBtn.gameObject.SetActive(false);
            UnLockBtn.gameObject.SetActive(false);
            MaxIcon.gameObject.SetActive(true);
        }
        else
        {
            LevelUpBtn.gameObject.SetActive(!isLocked);
            MaxIcon.gameObject.SetActive(false);
            if (!isLocked)
            {
                LevelUpRedPoint.SetActive(this.StarSoulData.CanStarSoulUnitLevelUp(CurId));
            }
            if (isLocked)
            {
                UnLockBtn.gameObject.SetActive(starSoulData.UnLockType != (int)EUnlockType.Unlock_Default);
                var canUnLock = this.StarSoulData.CanStarSoulUnLock(CurId);
                StarSoulUnLockEffect.SetActive(canUnLock);
                UnLockRedPoint.SetActive(canUnLock);
            }
            else
            {
                UnLockBtn.gameObject.SetActive(false);
            }
        }
    }
    /// <summary>
    /// Creates all MAX_ITEM_SIZE decompose slots once. ShowDecomposePanel fills them in place
    /// rather than creating new ones.
    /// </summary>
    private void InitDecomposePanel()
    {
        var desTran = DecomposeList.transform;
        for (int i = 0; i < MAX_ITEM_SIZE; i++)
        {
            var item = GameObject.Instantiate(DecomposeItemPrefab, desTran);
        }
        UIManager.SetLabel(DecomposeDesc, StrDictionary.GetClientDictionaryString(11810));
    }
    /// <summary>
    /// Fills slots in backpack order with eligible items that have a table entry and a count above
    /// zero, stopping when the slots run out. Items listed in the first unit row's ItemIdList start
    /// selected and are added to DecAdd. Leftover slots are cleared.
    /// </summary>
    private void ShowDecomposePanel()
    {
        UIAnimationUtil.AddPopUIAnimation(AnimationUtil.AniLayer.PRE_WINDOW, DecomposePanel);
        DecAdd = 0;
        Shark.FB_StarSoulUnitBase starSoulData = FB_StarSoulUnitBaseProvider.Instance.ListData.First();
        List<CItem> temp = GameManager.gameManager.PlayerDataPool.BackPack.GetList();//筛选符合的信息
        int selectCount = 0;
        for (int i = 0; i < temp.Count; i++)
        {
            if (selectCount >= DecomposeList.transform.childCount)
                break;
            var item = temp[i];

            if (this.StarSoulData.CanItemDecomposeByStarSoul(item.ItemId) && item.GetCommonItemTab != null && item.ItemCount > 0)
            {
                var ctrlItem = CheckAndAddComp<UIItemCtrl>(DecomposeList.GetChild(selectCount).gameObject);
                if (ctrlItem != null)
                {
                    ctrlItem.ChangeItem(item, m_DecomposeItemCtrlBitNum);
                    // ctrlItem is declared inside the loop, so each lambda captures its own slot.
                    ctrlItem.SetButtonClick(new EventDelegate(() => OnDecomposeItemClick(ctrlItem.gameObject)));
                    var itemIdListArr = hotfix.FB.FBTools.GetListInt(starSoulData.GetItemIdList, starSoulData.ItemIdListLength);
                    if (itemIdListArr.Contains(item.ItemId))
                    {
                        ctrlItem.SetSelect(true);
                        DecAdd += item.GetCommonItemTab.UseParam * item.ItemCount;
                    }

                    selectCount++;
                }
            }
        }
        for (int i = selectCount; i < DecomposeList.transform.childCount; i++)
        {
            var dataItem = CheckAndAddComp<UIItemCtrl>(DecomposeList.GetChild(i).gameObject);
            if (dataItem != null)
            {
                dataItem.ChangeItem(null, m_DecomposeItemCtrlBitNum);
            }
        }
        UIManager.SetLabel(DecomposeSense, GameManager.gameManager.PlayerDataPool.Money.GetMoneyByType((int)EMoneyType.EGameMoney).ToString());
        DecomposeAdd.gameObject.SetActive(DecAdd > 0);
        UIManager.SetLabel(DecomposeAdd, "+" + DecAdd);
    }
    /// <summary>
    /// A levelId of 0 or less refreshes every row's red point; otherwise only the matching row
    /// refreshes.
    /// </summary>
    private void UpdateRedPoint(int levelId = -1)
    {
        var lvlItem = mStarSoulDict.GetEnumerator();
        while (lvlItem.MoveNext())
        {
            var item0 = lvlItem.Current.Value;
            if (levelId <= 0 || item0.GetID() == levelId)
            {
                lvlItem.Current.Value.UpdateRedPoint();
            }
        }
    }

    /// <summary>
    /// Does nothing at max level or when the table row is missing. Otherwise it shows the unlock or
    /// the upgrade red point, depending on whether the unit is locked.
    /// </summary>
    private void UpdateBtnRedPoint()
    {
        int level = this.StarSoulData.GetStarSoulLevel(CurId);
        bool isLocked = level < 0;
        Shark.FB_StarSoulUnitBase starSoulData = FB_StarSoulUnitBaseProvider.Instance.GetDataById(CurId);
        if (starSoulData == null)
            return;
        if (level >= starSoulData.MaxLevel)
            return;
        if (isLocked)
        {
            this.UnLockRedPoint.SetActive(this.StarSoulData.CanStarSoulUnLock(CurId));
        }
        else
        {
            this.LevelUpRedPoint.SetActive(this.StarSoulData.CanStarSoulUnitLevelUp(CurId));
        }
    }

    /// <summary>
    /// Opens the description popup with the unit's name and description string. It does nothing
    /// when CurId has no table row.
    /// </summary>
    private void ShowDescPanel()
    {
        var vData = FB_StarSoulUnitBaseProvider.Instance.GetDataById(CurId);
        if (vData == null)
            return;
        UIAnimationUtil.AddPopUIAnimation(AnimationUtil.AniLayer.PRE_WINDOW, DescPanel);
        UIManager.SetLabel(DescTitle, vData.Name);
        UIManager.SetLabel(DescLabel, StrDictionary.GetClientDictionaryString(vData.DescStrId));

    }

    /// <summary>
    /// Opens the bond panel for the unit currently selected.
    /// </summary>
    void OnOpenYokeInfoPanelBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1.0f);
        UIAnimationUtil.AddPopUIAnimation(AnimationUtil.AniLayer.PRE_WINDOW, this.m_YokeInfoPanel.gameObject);
        m_YokeInfoPanel.OnShow(CurId);
    }
}
