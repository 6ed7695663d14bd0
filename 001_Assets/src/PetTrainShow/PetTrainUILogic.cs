/*
 * Runs the mount training screen: it shows the pet's level, experience bar, four attributes with
 * soul-stone bonuses, combat value and a mount model rendered by a fake-object camera, and lets
 * the player feed experience items once or in an automatic loop. Awake binds every widget from
 * AttributeList by index and then calls OnEnable and Start, which register event listeners and
 * fill the view. Feeding sends CG_PetAddExp_Ask, and the server's answers arrive as events:
 * ShowExpEffect queues crits and starts the bar animation, and OnUpdatePetData snaps the view to
 * the new data. OldLevel and OldExp hold the displayed values, which Update advances toward
 * PlayerPetData each frame, firing level-up and attribute effects as each level is crossed. In
 * auto mode Update sends one feed request per call until a step, level, item or money limit ends
 * it, with GetCurCostID choosing bind diamonds before the level's own currency.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Games.FakeObject;
using Games.GlobeDefine;
using Games.Item;
using Games.Pet;
using Lidgren.Network;
using Shark;
using UnityEngine;

// ReSharper disable once CheckNamespace

public class PetTrainUILogic : ComponentBase
{
    #region 界面参数

    /// <summary>
    /// Current value labels for the four pet attributes; index i matches PlayerPetData attribute
    /// index i in every loop below.
    /// </summary>
    private UILabel[] PetCurAttrQualityList = new UILabel[4];

    /// <summary>
    /// Labels showing "+n" gain at the next level; each is hidden when its gain is zero.
    /// </summary>
    private UILabel[] PetNextAttrQualityList = new UILabel[4];

    private UILabel[] PetCurAttrName = new UILabel[4];

    private UISprite PetName;

    private UISprite PetFlag;

    private UITexture FakeTexture;

    private Transform[] AttrEffectParent = new Transform[4];

    private GameObject AttrEffectPrefab;

    private UILabel LevelUpDesc;

    private UILabel PetLevel;

    private GameObject PetExpEffectPrefab;

    private Transform PetExpEffectRoot;

    private UISprite PetCurExp;

    private UIProgressBar ExpBar;

    private UILabel PetExpLabel;

    private UIItemCtrl PetItem;

    private UILabel ItemName;

    private GameObject PetCurAttrQuality;

    private GameObject PetNextAttrQuality;

    private UILabel CurAttrDesc;

    private GameObject MaxLevelSprite;

    private GameObject AddButton;

    private PetSoulStoneUILogic PetSoulStoneLogic;

    private GameObject PetSoulStoneRedPoint;

    private GameObject PetSkillLevelUpRedPoint;

    private GameObject RedPoint;

    private Transform CriticalList;

    private UISprite CriticalSprite;

    /// <summary>
    /// Seconds between two crit sprites popping out in UpdateCritical.
    /// </summary>
    private float Delay = 0.3f;

    private Transform EffectParent;

    private GameObject QuickBtn;

    private GameObject CancleBtn;

    private UIButton AddExpBtn;

    private GameObject LeftBtn;

    private GameObject RightBtn;

    private GameObject UnLockSprite;

    private UILabel m_PetName;

    private UILabel m_PetStep;

    private GameObject m_NameEffect;

    private GameObject m_NameEffectParent;

    private PetSkillUILogic PetSkillPanel;

    private GameObject ClickEffectPrefab;

    private GameObject LevelUpEffectPrefab;

    private UILabel CombatValue;

    private Transform ExpLevelUpEffectParent;

    private GameObject ExpLevelUpEffectPrefab;

    private Transform ItemDelEffectParent;

    private GameObject ItemDelEffectPrefab;

    private GameObject LevelUpPanel;

    private GameObject RightPanel;

    #endregion

    /// <summary>
    /// Table row for OldLevel while the bar animates; its Exp is the bar maximum and sets Speed.
    /// </summary>
    private FB_PetBase PetBaseTable = null;

    /// <summary>
    /// Animated experience points per second, reset to 1.5 times the level's Exp, so a full bar
    /// fills in about two thirds of a second whatever its size.
    /// </summary>
    private float Speed = 700f;

    /// <summary>
    /// Displayed level, which lags PlayerPetData.Level during the animation; -1 until UpdatePetData
    /// first runs.
    /// </summary>
    private int OldLevel = -1;

    /// <summary>
    /// Displayed experience, advanced frame by frame in UpdateExpEffect and reset to the real value
    /// by UpdatePetData.
    /// </summary>
    private int OldExp = -1;

    /// <summary>
    /// True from a server feed result until UpdatePetData snaps the display to the real data.
    /// </summary>
    private bool IsShowExpEffect = false;

    /// <summary>
    /// FIFO of crit ids from feed results, drained one per Delay by UpdateCritical.
    /// </summary>
    private List<int> m_showList = new List<int>();

    /// <summary>
    /// Pool of idle crit sprites; OnPlayTweenFinish returns sprites to it and OnHide rebuilds it
    /// from all children.
    /// </summary>
    private List<UISprite> m_disable = new List<UISprite>();

    /// <summary>
    /// Time before which UpdateCritical shows no further crit sprite.
    /// </summary>
    private float playTime = -1f;

    /// <summary>
    /// Four click effects used as a ring so quick clicks restart different instances.
    /// </summary>
    private GameObject[] ClickEffect = new GameObject[4];

    public FakeObject FakeObj;

    public CombatShow m_CombatShow;

    /// <summary>
    /// Mount just unlocked and awaiting its reveal screen; -1 when none.
    /// </summary>
    private int UnLockId = -1;

    /// <summary>
    /// Mount table id currently displayed; the left and right buttons walk from it.
    /// </summary>
    private int CurShowModelId = -1;

    private GameObject[] AttrEffect = new GameObject[4];

    private float ItemDelSpeed = 0.5f;

    /// <summary>
    /// Earliest time the item-consumed effect may replay during quick feeding.
    /// </summary>
    private float ItemDelEffectTime = -1f;

    private GameObject PetExpEffect;

    private GameObject LevelUpEffect;

    private GameObject ExpLevelUpEffect;

    private GameObject ItemDelEffect;

    /// <summary>
    /// Step cap for item-based auto feeding; when above 0, auto stops once the level's Step exceeds
    /// it.
    /// </summary>
    private int AutoStep = -1;

    /// <summary>
    /// Level cap for money-based auto feeding; when above 0, auto stops once the level exceeds it.
    /// </summary>
    private int AutoLevel = -1;

    private bool IsAutoAddExp = false;

    /// <summary>
    /// Currency chosen by the last GetCurCostID call: a money type, -1 when reset or prompted, -2
    /// when nothing is affordable.
    /// </summary>
    private int lastAutoAddExpId = -1;

    /// <summary>
    /// Currency picked for the pending feed; QuickAddExp reads it to decide which confirmation flag
    /// to write.
    /// </summary>
    private int currentCostId = -1;

    /// <summary>
    /// Index of the last ClickEffect used; -1 makes the next click start at 0.
    /// </summary>
    private int CurLevelUpIndex = -1;

    /// <summary>
    /// Item-display bitmask for the feed item control; Awake replaces this default with the pet
    /// show type value.
    /// </summary>
    private int m_petItemCtrlBitNum = 1048575;

    /// <summary>
    /// Combat value last computed by UpdatePetAttr, kept so Init can show it once a CombatShow is
    /// supplied.
    /// </summary>
    private long m_CombatNum = -1;

    private Games.Pet.PetData PlayerPetData
    {
        get { return GameManager.gameManager.PlayerDataPool.PetData; }
    }

    private PetSoulStoneData PetSoulData
    {
        get { return GameManager.gameManager.PlayerDataPool.PetSoulStoneData; }
    }

    private AttributeList m_attrlist;

    /// <summary>
    /// Binding must come first because every later step uses the bound widgets and prefabs.
    /// </summary>
    public override void Awake()
    {
        InitBind();
        //设置物品显示位图
        m_petItemCtrlBitNum = Utils.GetBitNumOfItemShowTypeList((int)EItemShowTypes.Pet);

        // One shared instance marks the tip of the experience bar; its position is updated with
        // the bar value.
        PetExpEffect = GameObject.Instantiate(PetExpEffectPrefab, PetExpEffectRoot);

        for (int i = 0; i < ClickEffect.Length; i++)
        {
            GameObject game = GameObject.Instantiate(ClickEffectPrefab, EffectParent);
            game.SetActive(false);
            ClickEffect[i] = game;
        }

        LevelUpEffect = GameObject.Instantiate(LevelUpEffectPrefab, EffectParent);
        LevelUpEffect.SetActive(false);

        // Shows the scene's fake-object camera output, so the mount model is seen through this
        // texture.
        FakeTexture.mainTexture = GameManager.gameManager.ActiveScene.FakeObjCam.targetTexture;

        // Crit sprites already placed under CriticalList start as the pool; more are cloned on
        // demand.
        for (int i = 0; i < CriticalList.childCount; i++)
        {
            m_disable.Add(CriticalList.GetChild(i).GetComponent<UISprite>());
        }

        for (int i = 0; i < AttrEffect.Length; i++)
        {
            AttrEffect[i] = GameObject.Instantiate(AttrEffectPrefab, AttrEffectParent[i]);
            AttrEffect[i].SetActive(false);
        }

        ExpLevelUpEffect = GameObject.Instantiate(ExpLevelUpEffectPrefab, ExpLevelUpEffectParent);
        ExpLevelUpEffect.SetActive(false);
        ItemDelEffect = GameObject.Instantiate(ItemDelEffectPrefab, ItemDelEffectParent);
        ItemDelEffect.SetActive(false);

        // Calling OnEnable and Start here registers listeners and fills the view right after
        // binding; the slide-in animation and frame timer follow.
        OnEnable();
        Start();
        UIAnimationUtil.Animation_6(RightPanel, 280f, 0.3f);
        CreateUpdateTimer(UpdateTimerType.FRAME);
    }

    /// <summary>
    /// Fills the four attribute name labels from the attribute ids PetData gives for each index and
    /// adds the full-width colon spacing.
    /// </summary>
    void Start()
    {
        NGUITools.AddChild(m_NameEffectParent, m_NameEffect, false);
        for (int i = 0; i < PetCurAttrName.Length; i++)
        {
            string attrname = StrDictionary.GetClientDictionaryString(PlayerPetData.GetPetAttrId(i));
            UIManager.SetLabel(PetCurAttrName[i], attrname);
            UITool.AdjustLabelXSpace(PetCurAttrName[i], "：");
        }
    }


    /// <summary>
    /// Each registration here has a matching UnRegisterEvent in OnDisable with the same handler, so
    /// both lists must change together.
    /// </summary>
    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdatePetData, OnUpdatePetData);
        CEventManager.Instance.RegisterEvent<List<int>, bool, int>(EEventType.Event_UpdatePetAttr, ShowExpEffect);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateItem, UpdatePetItem);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_PetGetNewMount, OnGetNewMount);
        CEventManager.Instance.RegisterEvent(EEventType.Event_AddPetSoulStone, UpdatePetData);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_PetSkillLevelUp, OnSkillLevelUp);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_JumpZuoJiShouHun, ShowPetStonePanel);

        OnShow();
    }

    /// <summary>
    /// Unregisters the listeners and then clears all transient effects and auto mode through
    /// OnHide.
    /// </summary>
    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdatePetData, OnUpdatePetData);
        CEventManager.Instance.UnRegisterEvent<List<int>, bool, int>(EEventType.Event_UpdatePetAttr, ShowExpEffect);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateItem, UpdatePetItem);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_PetGetNewMount, OnGetNewMount);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_AddPetSoulStone, UpdatePetData);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_PetSkillLevelUp, OnSkillLevelUp);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_JumpZuoJiShouHun, ShowPetStonePanel);

        OnHide();
    }

    /// <summary>
    /// Refreshes the data before choosing the model, then opens any sub-panel requested through the
    /// cached UI info.
    /// </summary>
    public void OnShow()
    {
        UpdatePetData();
        UpdateModel(GetNeedShowModelId());

        OnPetTrainEnable();
    }

    /// <summary>
    /// Returns every crit sprite to the pool, including ones still mid-tween, by hiding all
    /// children of CriticalList and rebuilding m_disable from them.
    /// </summary>
    public void OnHide()
    {
        for (int i = 0; i < ClickEffect.Length; i++)
        {
            ClickEffect[i].SetActive(false);
        }

        CurLevelUpIndex = -1;
        LevelUpEffect.SetActive(false);
        m_disable.Clear();
        for (int i = 0; i < CriticalList.childCount; i++)
        {
            Transform child = CriticalList.GetChild(i);
            child.gameObject.SetActive(false);
            m_disable.Add(child.GetComponent<UISprite>());
        }

        for (int i = 0; i < AttrEffect.Length; i++)
        {
            AttrEffect[i].SetActive(false);
        }

        // Pending crits are dropped and auto feeding stops, so reopening the screen never resumes
        // a loop.
        m_showList.Clear();
        AutoAddExp(false);

        ExpLevelUpEffect.SetActive(false);
        ItemDelEffect.SetActive(false);
    }

    /// <summary>
    /// Indexes into m_lstGameObj and m_lstUIButton follow the prefab's list order; indexes 51 to 54
    /// hold the four attribute name labels, and buttons 0 to 8 map to the handlers below.
    /// </summary>
    private void InitBind()
    {
        m_attrlist = gameObject.GetComponent<AttributeList>();
        PetName = m_attrlist.m_lstGameObj[0].GetComponent<UISprite>();
        PetFlag = m_attrlist.m_lstGameObj[1].GetComponent<UISprite>();
        FakeTexture = m_attrlist.m_lstGameObj[2].GetComponent<UITexture>();
        PetCurAttrQualityList[0] = m_attrlist.m_lstGameObj[3].GetComponent<UILabel>();
        PetCurAttrQualityList[1] = m_attrlist.m_lstGameObj[4].GetComponent<UILabel>();
        PetCurAttrQualityList[2] = m_attrlist.m_lstGameObj[5].GetComponent<UILabel>();
        PetCurAttrQualityList[3] = m_attrlist.m_lstGameObj[6].GetComponent<UILabel>();
        PetNextAttrQualityList[0] = m_attrlist.m_lstGameObj[7].GetComponent<UILabel>();
        PetNextAttrQualityList[1] = m_attrlist.m_lstGameObj[8].GetComponent<UILabel>();
        PetNextAttrQualityList[2] = m_attrlist.m_lstGameObj[9].GetComponent<UILabel>();
        PetNextAttrQualityList[3] = m_attrlist.m_lstGameObj[10].GetComponent<UILabel>();
        AttrEffectParent[0] = m_attrlist.m_lstGameObj[11].transform;
        AttrEffectParent[1] = m_attrlist.m_lstGameObj[12].transform;
        AttrEffectParent[2] = m_attrlist.m_lstGameObj[13].transform;
        AttrEffectParent[3] = m_attrlist.m_lstGameObj[14].transform;
        AttrEffectPrefab = m_attrlist.m_lstGameObj[15];
        LevelUpDesc = m_attrlist.m_lstGameObj[16].GetComponent<UILabel>();
        PetLevel = m_attrlist.m_lstGameObj[17].GetComponent<UILabel>();
        PetExpEffectPrefab = m_attrlist.m_lstGameObj[18];
        PetExpEffectRoot = m_attrlist.m_lstGameObj[19].transform;
        PetCurExp = m_attrlist.m_lstGameObj[20].GetComponent<UISprite>();
        ExpBar = m_attrlist.m_lstGameObj[21].GetComponent<UIProgressBar>();
        PetExpLabel = m_attrlist.m_lstGameObj[22].GetComponent<UILabel>();
        PetItem = this.CheckAndAddComp<UIItemCtrl>(m_attrlist.m_lstGameObj[23]);
        PetCurAttrQuality = m_attrlist.m_lstGameObj[24];
        PetNextAttrQuality = m_attrlist.m_lstGameObj[25];
        CurAttrDesc = m_attrlist.m_lstGameObj[26].GetComponent<UILabel>();
        MaxLevelSprite = m_attrlist.m_lstGameObj[27];
        AddButton = m_attrlist.m_lstGameObj[28];
        PetSoulStoneLogic = this.CheckAndAddComp<PetSoulStoneUILogic>(m_attrlist.m_lstGameObj[29]);
        PetSoulStoneRedPoint = m_attrlist.m_lstGameObj[30];
        PetSkillLevelUpRedPoint = m_attrlist.m_lstGameObj[31];
        RedPoint = m_attrlist.m_lstGameObj[32];
        EffectParent = m_attrlist.m_lstGameObj[33].transform;
        QuickBtn = m_attrlist.m_lstGameObj[34];
        CancleBtn = m_attrlist.m_lstGameObj[35];

        AddExpBtn = m_attrlist.m_lstGameObj[36].GetComponent<UIButton>();
        LeftBtn = m_attrlist.m_lstGameObj[37];
        RightBtn = m_attrlist.m_lstGameObj[38];
        UnLockSprite = m_attrlist.m_lstGameObj[39];
        PetSkillPanel = this.CheckAndAddComp<PetSkillUILogic>(m_attrlist.m_lstGameObj[40], false);
        ClickEffectPrefab = m_attrlist.m_lstGameObj[41];
        LevelUpEffectPrefab = m_attrlist.m_lstGameObj[42];
        ExpLevelUpEffectParent = m_attrlist.m_lstGameObj[43].transform;
        ExpLevelUpEffectPrefab = m_attrlist.m_lstGameObj[44];
        ItemDelEffectParent = m_attrlist.m_lstGameObj[45].transform;
        ItemDelEffectPrefab = m_attrlist.m_lstGameObj[46];
        m_PetName = m_attrlist.m_lstGameObj[47].GetComponent<UILabel>();
        m_PetStep = m_attrlist.m_lstGameObj[48].GetComponent<UILabel>();
        m_NameEffect = m_attrlist.m_lstGameObj[49];
        m_NameEffectParent = m_attrlist.m_lstGameObj[50];
        for (int i = 0; i < PetCurAttrName.Length; i++)
        {
            PetCurAttrName[i] = m_attrlist.m_lstGameObj[i + 51].GetComponent<UILabel>();
        }
        LevelUpPanel = m_attrlist.m_lstGameObj[55];        
        RightPanel = m_attrlist.m_lstGameObj[56];
        CriticalList = m_attrlist.m_lstGameObj[57].transform;
        CriticalSprite = m_attrlist.m_lstGameObj[58].GetComponent<UISprite>();
        
        m_attrlist.m_lstUIButton[0].onClick.Add(new EventDelegate(OnPetSkillBtnClick));
        m_attrlist.m_lstUIButton[1].onClick.Add(new EventDelegate(OnPetSoulStoneBtnClick));
        m_attrlist.m_lstUIButton[2].onClick.Add(new EventDelegate(OnLeftBtnClick));
        m_attrlist.m_lstUIButton[3].onClick.Add(new EventDelegate(OnRightBtnClick));
        m_attrlist.m_lstUIButton[4].onClick.Add(new EventDelegate(OnQuickAddExpBtnClick));
        m_attrlist.m_lstUIButton[5].onClick.Add(new EventDelegate(OnAddExpBtnClick));
        m_attrlist.m_lstUIButton[6].onClick.Add(new EventDelegate(OnCancleAutoBtnClick));
        m_attrlist.m_lstUIButton[7].onClick.Add(new EventDelegate(OnClosePetSoulStonePanel));
        m_attrlist.m_lstUIButton[8].onClick.Add(new EventDelegate(OnClosePetSkillPanel));
    }

    /// <summary>
    /// Called by the owner with the shared fake object and combat display. UpdateModel runs again
    /// because earlier calls returned early while FakeObj was null, and the stored m_CombatNum is
    /// shown because UpdatePetAttr skipped CombatShow before it was set.
    /// </summary>
    public void Init(FakeObject fake, CombatShow combat)
    {
        FakeObj = fake;
        m_CombatShow = combat;
        m_CombatShow.gameObject.SetActive(true);

        UpdateModel(GetNeedShowModelId());
        m_CombatShow.SetCombat(m_CombatNum, false, true, 0);
    }

    /// <summary>
    /// Per frame: advance the bar animation, pop the next crit, then run one auto-feed step.
    /// </summary>
    public override void Update()
    {
        UpdateExpEffect();
        UpdateCritical();
        AutoAddPetExp();
    }

    public override void OnDestroy()
    {
        OnDisable();
    }

    #region 按钮点击事件

    /// <summary>
    /// Opens the help box with module and body strings from the client dictionary.
    /// </summary>
    public void OnShowTipsBtnClick()
    {
        string module = StrDictionary.GetClientDictionaryString(2553);
        string content = StrDictionary.GetClientDictionaryString(2552);
        HelpTipsUI.OpenWaitBox(module, content);
    }

    /// <summary>
    /// If a feed animation is still running, it is finished at once: the level-up effect plays when
    /// the display lags a level, and UpdatePetData snaps to the real values.
    /// </summary>
    public void OnAddExpBtnClick()
    {
        if (IsShowExpEffect)
        {
            if (OldLevel < PlayerPetData.Level)
            {
                ShowLevelUpEffect();
            }
            UpdatePetData();
        }

        // With no items, CanAddExp(false) hands the click to the item control's none-button action
        // and returns false.
        if (!CanAddExp(false))
        {
            return;
        }

        // Sends a single feed with no money type, the server then paying with items only, and any
        // auto loop is stopped.
        GameManager.gameManager.PlayerDataPool.CombatPowerDelayTime = 0.5f;
        CG_PetAddExp_Ask msg = new CG_PetAddExp_Ask();
        NetworkSystem.Instance.SendMessage(msg);
        AutoAddExp(false);
    }

    /// <summary>
    /// Quick feed either spends items in a loop or, with no items, asks whether to pay money; a
    /// missing table row for the current level ends it.
    /// </summary>
    public void OnQuickAddExpBtnClick()
    {
        FB_PetBase dataById = FB_PetBaseProvider.Instance.GetDataById(PlayerPetData.Level);
        if (dataById == null)
        {
            return;
        }

        if (!CanAddExp(true))
        {
            return;
        }

        // Clearing the last choice keeps GetCurCostID from opening its currency-switch prompt on
        // this manual click.
        lastAutoAddExpId = -1;
        if (IsShowExpEffect)
        {
            GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1);
            if (OldLevel < PlayerPetData.Level)
            {
                ShowLevelUpEffect();
            }
            UpdatePetData();
        }

        // The chosen currency decides which confirmation flag and prompt text DoPetCostLogic uses.
        currentCostId = GetCurCostID();
        if (currentCostId == (int)EMotoneyType.BindDiamond)
        {
            DoPetCostLogic(PlayerPetData.BindNotic, 2465);
        }
        else
        {
            DoPetCostLogic(PlayerPetData.Notic, 2554);
        }
    }

    public void OnCancleAutoBtnClick()
    {
        AutoAddExp(false);
    }

    /// <summary>
    /// Sends one auto feed request. The parameter is boxed because this is also the option-box
    /// callback; DoPetCostLogic and AutoAddPetExp pass the negated flag, so the flag is written
    /// back unchanged, while the box's value can flip it.
    /// </summary>
    void QuickAddExp(object param)
    {
        FB_PetBase dataById = FB_PetBaseProvider.Instance.GetDataById(PlayerPetData.Level);
        if (dataById == null)
        {
            return;
        }

        int itemCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(dataById.ItemID);

        bool bNotic = (bool)param;
        if (currentCostId == (int)EMotoneyType.BindDiamond)
        {
            PlayerPetData.BindNotic = !bNotic;
        }
        else if (currentCostId == (int)EMotoneyType.GiftGold)
        {
            PlayerPetData.Notic = !bNotic;
        }

        // Paying with money caps auto mode at the current level: at level 10, AutoLevel is 10 and
        // AutoAddPetExp stops once the level reaches 11.
        if (itemCount <= 0)
        {
            AutoLevel = PlayerPetData.Level;
            AutoAddExp(true);
        }

        // UseMoneyType is 0 while items remain, 2 for bind diamonds and 1 for the gift-gold type.
        byte ucMoneyType = 0;
        if (itemCount <= 0)
        {
            int costId = GetCurCostID();
            if (costId == (int)EMotoneyType.BindDiamond)
            {
                ucMoneyType = 2;
            }
            else if (costId == (int)EMotoneyType.GiftGold)
            {
                ucMoneyType = 1;
                // Money feeding with the gift-gold type is refused inside a solo dungeon: auto
                // stops, a UI opens and nothing is sent.
                if (GameManager.gameManager.MissionManager.Missions.GetMissionFlagById(EMissionFlagId.InSoloDungeon))
                {
                    OnCancleAutoBtnClick();
                    UIManager.ShowUI(491, null);
                    return;
                }
            }
        }

        CG_PetAddExp_Ask msg = new CG_PetAddExp_Ask();

        //是否连续吃丹
        msg.IsAutoAddExp = true;
        msg.UseMoneyType = ucMoneyType;

        NetworkSystem.Instance.SendMessage(msg);
    }

    /// <summary>
    /// Opens the soul-stone panel on the first stone of the mount type that can level up.
    /// </summary>
    public void OnPetSoulStoneBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1);
        int nId = GameManager.gameManager.PlayerDataPool.PetSoulStoneData.GetFirstCanLevelUp((int)EPetSoulStoneType.ZuoJi);
        PetSoulStoneLogic.ShowPanel((int)EPetSoulStoneType.ZuoJi, nId);
    }

    private void OnClosePetSoulStonePanel()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22002, 1);
        PetSoulStoneLogic.ClosePanel();
    }

    /// <summary>
    /// 打开坐骑魂石界面
    /// </summary>
    /// <param name="nId">魂石id，为-1时为打开魂晶总览界面</param>
    private void ShowPetStonePanel(int nId)
    {
        PetSoulStoneLogic.ShowPanel((int)EPetSoulStoneType.ZuoJi, nId);
    }

    /// <summary>
    /// The skill panel is initialized on first open and only shown again afterwards.
    /// </summary>
    public void OnPetSkillBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1);
        UIAnimationUtil.AddPopUIAnimation(2, PetSkillPanel.gameObject);
        if (PetSkillPanel.IsInited)
        {
            PetSkillPanel.SetRootObjActive(true);
        }
        else
        {
            PetSkillPanel.ProcessInit(null);
        }
    }

    private void OnClosePetSkillPanel()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22002, 1);
        PetSkillPanel.SetRootObjActive(false);
    }

    /// <summary>
    /// Checks data, item control and table row first. With zero items a normal click defers to the
    /// item control, while a quick click needs a currency: -2 also opens the not-enough-money UI,
    /// and -1 fails quietly because GetCurCostID has already shown its own prompt or found no table
    /// row.
    /// </summary>
    private bool CanAddExp(bool bQuick)
    {
        if (PlayerPetData == null)
        {
            return false;
        }
        if (PetItem == null)
        {
            return false;
        }
        if (PetItem.Item == null)
        {
            return false;
        }
        FB_PetBase dataById = FB_PetBaseProvider.Instance.GetDataById(PlayerPetData.Level);
        if (dataById == null)
        {
            return false;
        }
        if (PetItem.Item.ItemCount <= 0)
        {
            if (!bQuick)
            {
                PetItem.BtnOnClickNoneBtn();
                return false;
            }
            else
            {
                int costId = GetCurCostID();
                if (costId < 0)
                {
                    if (costId == -2)
                    {
                        //没有足够的金币/绑定钻石
                        UIManager.ShowUI(281, null);
                    }
                    return false;
                }
            }
        }
        return true;
    }

    /// <summary>
    /// Decodes the cached UI info: the last digit is a type, the part from the ten-thousands digit
    /// up picks the target, and the tens to thousands digits give a stone id. For 10120, type 0 and
    /// target 1 open soul stone 12; for 20000 the skill panel opens. Any other type calls
    /// AddCacheUIInfo(0).
    /// </summary>
    private void OnPetTrainEnable()
    {
        int infoType = UIManager.GetCacheUIInfo() % 10;
        int infoId = UIManager.GetCacheUIInfo() / 10000;//2.6层，用万位后的所有数字表示
        if (infoType == 0)
        {
            if (infoId == 1) //进入坐骑魂石界面
            {
                int id = UIManager.GetCacheUIInfo() / 10 % 1000;
                ShowPetStonePanel(id > 0 ? id : -1);
            }
            else if (infoId == 2) //进入坐骑技能界面
            {
                OnPetSkillBtnClick();
            }
        }
        else
        {
            UIManager.AddCacheUIInfo(0);
        }
    }

    /// <summary>
    /// Walks to the previous mount; -1 means none, and the model stays unchanged.
    /// </summary>
    public void OnLeftBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1);
        int leftId = GetLeftId();
        if (leftId < 0)
        {
            return;
        }
        UpdateModel(leftId);
    }

    public void OnRightBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1);
        int rightId = GetRightId();
        if (rightId < 0)
        {
            return;
        }
        UpdateModel(rightId);
    }

    #endregion

    /// <summary>
    /// Returns the last mount before CurShowModelId in table order, skipping rows with UnLockType
    /// 2; -1 when the current mount is the first such row. If the current id is not found, the last
    /// eligible row is returned.
    /// </summary>
    private int GetLeftId()
    {
        int leftId = -1;
        List<FB_PetMount> lstData = FB_PetMountProvider.Instance.ListData;
        for (int i = 0; i < lstData.Count; i++)
        {
            if (lstData[i].UnLockType == 2) //活动所得不可用
            {
                continue;
            }
            if (lstData[i].Id == CurShowModelId)
            {
                break;
            }
            leftId = lstData[i].Id;
        }

        return leftId;
    }

    /// <summary>
    /// Returns the next eligible mount after CurShowModelId, but only when the current one is
    /// active, so browsing reaches at most the first locked mount past the owned ones.
    /// </summary>
    private int GetRightId()
    {
        int rightId = -1;

        if (!PlayerPetData.IsActiveMount(CurShowModelId))
        {
            return rightId;
        }

        bool bGetCur = false;
        List<FB_PetMount> lstData = FB_PetMountProvider.Instance.ListData;
        for (int i = 0; i < lstData.Count; i++)
        {
            if (lstData[i].UnLockType == 2) //活动所得不可用
            {
                continue;
            }
            if (bGetCur)
            {
                rightId = lstData[i].Id;
                break;
            }
            if (lstData[i].Id == CurShowModelId)
            {
                bGetCur = true;
            }
        }

        return rightId;
    }

    /// <summary>
    /// 展示暴击和经验动画
    /// </summary>
    /// <param name="criticalList"></param>
    /// <param name="isQuick">是否快速喂养</param>
    /// <param name="nMoneyCost">本次花费的绑钻/金币</param>
    private void ShowExpEffect(List<int> criticalList, bool isQuick, int nMoneyCost)
    {
        //底部Tips显示本次消耗   
        if (nMoneyCost > 0)
        {
            MessageTipManager.ShowTips(GetCurCostID() == (int)EMotoneyType.BindDiamond ? 2555 : 2466, nMoneyCost);              
        }

        PetBaseTable = FB_PetBaseProvider.Instance.GetDataById(OldLevel);
        if (PetBaseTable == null)
        {
            return;
        }

        IsShowExpEffect = true;
        // A speed of 1.5 times the level's Exp fills a full bar in two thirds of a second.
        Speed = PetBaseTable.Exp * 1.5f;
        m_showList.AddRange(criticalList);
        if (!isQuick)
        {
            ItemDelEffect.SetActive(false);
            ItemDelEffect.SetActive(true);
        }
        else
        {
            // During quick feeding the item-consumed effect plays only when no money was spent,
            // and at most once per ItemDelSpeed seconds.
            if (nMoneyCost <= 0 && ItemDelEffectTime < Time.time)
            {
                ItemDelEffect.SetActive(false);
                ItemDelEffect.SetActive(true);
                ItemDelEffectTime = Time.time + ItemDelSpeed;
            }
        }


        //连续吃丹不显示点击升级特效
        if (!isQuick)
        {
            // The click effect plays only for a single feed that did not level up; the ring index
            // wraps from 3 back to 0, and toggling off then on restarts it.
            if (OldLevel >= PlayerPetData.Level) //没有升级
            {
                CurLevelUpIndex++;
                if (CurLevelUpIndex >= ClickEffect.Length)
                {
                    CurLevelUpIndex = 0;
                }

                ClickEffect[CurLevelUpIndex].SetActive(false);
                ClickEffect[CurLevelUpIndex].SetActive(true);
            }

        }
    }

    /// <summary>
    /// Advances the displayed experience by Speed times deltaTime rounded, at least 1 point per
    /// frame. With Exp 1000 and Speed 1500 at 0.016 s that is 24 points a frame.
    /// </summary>
    private void UpdateExpEffect()
    {
        if (!IsShowExpEffect)
        {
            return;
        }

        if (PetBaseTable == null)
        {
            return;
        }

        GameManager.gameManager.SoundManager.PlaySoundEffect(22023, 1);

        bool isLevelUp = OldLevel < PlayerPetData.Level;

        OldExp += Mathf.Max(1, Convert.ToInt32(Speed * Time.deltaTime));
        int maxExp = PetBaseTable.Exp;
        // Crossing the bar end while the real level is higher rolls over one level: experience
        // resets to 0, effects play, attributes refresh and the next row sets the new maximum and
        // speed.
        if (isLevelUp && OldExp >= maxExp)
        {
            OldExp = 0;
            OldLevel += 1;
            ShowLevelUpEffect();
            UpdatePetAttr();
            UpdatePetCurExp();
            if (OldLevel >= PlayerPetData.Level)
            {
                isLevelUp = false;
            }

            PetBaseTable = FB_PetBaseProvider.Instance.GetDataById(OldLevel);   
            if (PetBaseTable != null)
            {
                Speed = PetBaseTable.Exp * 1.5f;
            }

            ExpLevelUpEffect.SetActive(false);
            ExpLevelUpEffect.SetActive(true);

            // Attribute effects flash only for indexes whose value grew between the row one below
            // the new displayed level and the new row.
            FB_PetBase oldLvBase = FB_PetBaseProvider.Instance.GetDataById(OldLevel - 1);
            if (oldLvBase != null)
            {
                for (int i = 0; i < 4; i++)
                {
                    int oldValue = PlayerPetData.GetPetAttrValueByIndex(i, oldLvBase);
                    if (PlayerPetData.GetPetAttrValueByIndex(i, PetBaseTable) - oldValue > 0)
                    {
                        AttrEffect[i].SetActive(false);
                        AttrEffect[i].SetActive(true);
                    }
                }
            }
        }

        // With no row for the new displayed level the animation cannot continue, so the view snaps
        // to the real data.
        if (PetBaseTable == null)
        {
            UpdatePetData();
            return;
        }

        float value = (float)OldExp / maxExp;
        value = Mathf.Clamp01(value);
        ExpBar.Set(value, true);

        // The label is rebuilt only when the number changed, using the colour tags of the static
        // label.
        if (m_lastExp != OldExp)
        {
            StringBuilder builder = MyStrBuilder.Get();
            builder.Append("[FBFFFF]");
            builder.Append(OldExp);
            builder.Append("[B8D7FF]");
            builder.Append("/");
            builder.Append(PetBaseTable.Exp);
            string result = builder.ToString();
            MyStrBuilder.Recycle(builder);

            UIManager.SetLabel(PetExpLabel, result);
            m_lastExp = OldExp;
        }

        // The bar tip moves from the sprite's minWidth to its full width in proportion to the
        // fill, and hides at zero.
        PetExpEffect.transform.localPosition = new Vector3(PetCurExp.minWidth + (PetCurExp.width - PetCurExp.minWidth) * value, 0, 0f);
        PetExpEffect.SetActive(value > Mathf.Epsilon);
        // Once on the final level and at or past the real experience, the animation ends by
        // snapping to the real data.
        if (!isLevelUp && OldExp >= PlayerPetData.Exp)
        {
            UpdatePetData();
        }
    }

    private void OnSkillLevelUp(int nId)
    {
        UpdateRedPoint();
    }

    /// <summary>
    /// Handles new pet data from the server; when the real level passed the displayed one, it
    /// flashes each attribute that grew between the two levels' rows before snapping the view.
    /// </summary>
    private void OnUpdatePetData()
    {
        int nLevel = PlayerPetData.Level;
        if (nLevel > OldLevel)
        {
            ExpLevelUpEffect.SetActive(false);
            ExpLevelUpEffect.SetActive(true);

            FB_PetBase dataCur = FB_PetBaseProvider.Instance.GetDataById(nLevel);
            FB_PetBase dataOld = FB_PetBaseProvider.Instance.GetDataById(OldLevel);
            if (dataCur != null && dataOld != null)
            {
                for (int i = 0; i < 4; i++)
                {
                    int oldValue = PlayerPetData.GetPetAttrValueByIndex(i, dataOld);
                    if (PlayerPetData.GetPetAttrValueByIndex(i, dataCur) - oldValue > 0)
                    {
                        AttrEffect[i].SetActive(false);
                        AttrEffect[i].SetActive(true);
                    }
                }
            }
        }
        UpdatePetData();
    }

    /// <summary>
    /// Snaps the display to the real level and experience, ends any bar animation, then refreshes
    /// attributes, bar, item and buttons. AutoAddExp is re-applied with the current mode so button
    /// states match.
    /// </summary>
    private void UpdatePetData()
    {
        if (PlayerPetData == null)
        {
            return;
        }

        OldLevel = PlayerPetData.Level;
        OldExp = PlayerPetData.Exp;

        IsShowExpEffect = false;
        FB_PetBase dataById = FB_PetBaseProvider.Instance.GetDataById(PlayerPetData.Level);
        if (dataById == null)
        {
            return;
        }

        UpdatePetAttr();

        UpdatePetCurExp();
        UpdatePetItem();
        AutoAddExp(IsAutoAddExp);
    }

    /// <summary>
    /// Rebuilds the feed item for the current level's item id with the backpack count and a need of
    /// 1, reusing the control's CItem when it has one.
    /// </summary>
    private void UpdatePetItem()
    {
        if (PlayerPetData == null)
        {
            return;
        }

        FB_PetBase dataById = FB_PetBaseProvider.Instance.GetDataById(PlayerPetData.Level);
        if (dataById == null)
        {
            return;
        }

        int dataId = dataById.ItemID;
        int itemCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(dataId);
        CItem item = PetItem.Item;
        if (item == null)
        {
            item = new CItem();
        }
        item.CleanUp();
        item.ItemId = dataId;
        item.ItemCount = itemCount;
        PetItem.SetNeedCount(1, true);
        PetItem.ChangeItem(item, m_petItemCtrlBitNum);
        PetItem.SetBtnOnClickNoneBtn();
        UpdateLevelUpDesc();
        UpdateRedPoint();
    }

    /// <summary>
    /// Three red dots: training level-up, mount soul stones and mount skill level-up.
    /// </summary>
    private void UpdateRedPoint()
    {
        RedPoint.SetActive(PlayerPetData.CanShowLevelUpRedPoint());
        PetSoulStoneRedPoint.SetActive(GameManager.gameManager.PlayerDataPool.PetSoulStoneData.CanShowRedPoint((int)EPetSoulStoneType.ZuoJi));
        PetSkillLevelUpRedPoint.SetActive(GameManager.gameManager.PlayerDataPool.PetData.CanShowSkillLevelUpRedPoint());
    }

    /// <summary>
    /// Draws the bar, label, tip and level text for the displayed level. When no next level exists
    /// the bar is forced full and the number label hidden.
    /// </summary>
    private void UpdatePetCurExp()
    {
        FB_PetBase dataCur = FB_PetBaseProvider.Instance.GetDataById(OldLevel);
        if (dataCur == null)
        {
            return;
        }

        int maxExp = dataCur.Exp;
        int curExp = OldExp;
        float value = (float)curExp / maxExp;
        value = Mathf.Clamp01(value);
        ExpBar.Set(value, true);

        StringBuilder builder = MyStrBuilder.Get();
        builder.Append("[FBFFFF]");
        builder.Append(curExp);
        builder.Append("/");
        builder.Append("[B8D7FF]");
        builder.Append(maxExp);
        string result = builder.ToString();
        MyStrBuilder.Recycle(builder);

        UIManager.SetLabel(PetExpLabel, result);
        PetExpEffect.transform.localPosition = new Vector3(PetCurExp.minWidth + (PetCurExp.width - PetCurExp.minWidth) * value, 0, 0f);
        PetExpEffect.SetActive(value > Mathf.Epsilon);
        UIManager.SetLabel(PetLevel, "Lv." + dataCur.Level);
        UpdateLevelUpDesc();

        FB_PetBase dataNext = FB_PetBaseProvider.Instance.GetDataById(OldLevel + 1);
        if (dataNext == null)
        {
            ExpBar.Set(1, true);
            PetExpEffect.transform.localPosition = new Vector3(PetCurExp.width, 0, 0f);
            PetExpEffect.SetActive(true);
            PetExpLabel.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Each shown value is the level's table value plus the soul-stone bonus; combat is the sum of
    /// value times the attribute's Ratio, truncated. Values 100 and 50 with ratios 2 and 3.5 give
    /// 200 plus 175, so 375.
    /// </summary>
    private void UpdatePetAttr()
    {
        FB_PetBase dataCur = FB_PetBaseProvider.Instance.GetDataById(OldLevel);
        if (dataCur == null)
        {
            return;
        }

        string title = StrDictionary.GetClientDictionaryString(2462);
        float total = 0;
        for (int i = 0; i < PetCurAttrQualityList.Length; i++)
        {
            long Attr = PlayerPetData.GetPetAttrValueByIndex(i, dataCur) + GetPetSoulStoneData(i);
            UIManager.SetLabel(PetCurAttrQualityList[i], Attr.ToString());
            FB_AttrPowerBase dataBase = FB_AttrPowerBaseProvider.Instance.GetDataById(PlayerPetData.GetPetAttrId(i));
            total += Attr * dataBase.Ratio;
        }
        m_CombatNum = (long)total;
        if (m_CombatShow != null)
        {
            m_CombatShow.SetCombat((long)total, false, true, 0);
        }

        // A missing next level, or one whose Step has no mount row, shows the max-level state and
        // hides the feed controls.
        FB_PetBase dataNext = FB_PetBaseProvider.Instance.GetDataById(OldLevel + 1);
        if (dataNext != null)
        {
            if (FB_PetMountProvider.Instance.GetDataById(dataNext.Step) == null)
            {
                PetNextAttrQuality.SetActive(false);
                MaxLevelSprite.SetActive(true);
                AddButton.SetActive(false);
                LevelUpPanel.SetActive(false);
            }
            else
            {
                for (int i = 0; i < 4; i++)
                {
                    int value = PlayerPetData.GetPetAttrValueByIndex(i, dataNext) - PlayerPetData.GetPetAttrValueByIndex(i, dataCur);
                    // When a gain label newly appears, all four bounce tweens are reset to the
                    // start together so the labels move in step instead of a stray one replaying
                    // alone.
                    if (!PetNextAttrQualityList[i].gameObject.activeSelf && value > 0)
                    {
                        PetNextAttrQualityList[i].gameObject.SetActive(true);
                        //材料减少导致其他属性可升级，会出现其他属性特效希望不要播
                        //所以提前设置弹跳动画的值然后再启用弹跳动画
                        for (int j = 0; j < PetNextAttrQualityList.Length; j++)
                        {
                            TweenPosition tweenPos = PetNextAttrQualityList[j].transform.GetChild(0).GetComponent<TweenPosition>();
                            tweenPos.enabled = false;
                            tweenPos.tweenFactor = 0;
                            tweenPos.enabled = true;
                        }
                    }
                    else
                    {
                        PetNextAttrQualityList[i].gameObject.SetActive(value > 0);
                    }
                    if (value > 0)
                    {
                        UIManager.SetLabel(PetNextAttrQualityList[i], "+" + value);
                    }


                }

                if (dataNext.Step > dataCur.Step)
                {
                    string desc = StrDictionary.GetClientDictionaryString(2463);
                }
                LevelUpPanel.SetActive(true);
            }
        }
        else
        {
            PetNextAttrQuality.SetActive(false);
            MaxLevelSprite.SetActive(true);
            AddButton.SetActive(false);
            LevelUpPanel.SetActive(false);
        }
    }

    /// <summary>
    /// 获取魂石数值
    /// </summary>
    private long GetPetSoulStoneData(int nIndex)
    {
        int nAttrId = PlayerPetData.GetPetAttrId(nIndex);
        if (nAttrId < 0)
        {
            return 0;
        }

        long nValue = 0;
        for (int i = 0; i < PetSoulData.PetSoulStoneList.Count; i++)
        {
            SMDPetSoulStoneUnit soulUnit = PetSoulData.PetSoulStoneList[i];
            FB_PetSoulStone pet = FB_PetSoulStoneProvider.Instance.GetDataById(soulUnit.Id);
            if (pet == null || pet.Type != (int)EPetSoulStoneType.ZuoJi)
            {
                continue;
            }

            for (int j = 0; j < pet.AttrIDListLength; j++)
            {
                if (pet.GetAttrIDList(j) != nAttrId)
                {
                    continue;
                }

                nValue += pet.GetAttrList(j) * soulUnit.Level;
            }
        }

        return nValue;
    }

    /// <summary>
    /// 更新升级阶数描述
    /// </summary>
    private void UpdateLevelUpDesc()
    {
        FB_PetBase dataCur = FB_PetBaseProvider.Instance.GetDataById(OldLevel);
        if (dataCur == null)
        {
            return;
        }

        int nLevel = -1;
        int nStepCur = dataCur.Step;
        int nCurLevel = OldLevel + 1;
        while (true)
        {
            FB_PetBase dataBase = FB_PetBaseProvider.Instance.GetDataById(nCurLevel);
            if (dataBase == null)
            {
                break;
            }

            if (dataBase.Step > nStepCur)
            {
                nLevel = nCurLevel;
                break;
            }
            nCurLevel++;
        }

        if (nLevel <= 0)
        {
            LevelUpDesc.gameObject.SetActive(false);
        }
        else
        {
            LevelUpDesc.gameObject.SetActive(true);
            string desc = StrDictionary.GetClientDictionaryString(2461, nLevel - OldLevel);
            UIManager.SetLabel(LevelUpDesc, desc);
        }
    }

    /// <summary>
    /// 获取显示的坐骑模型id
    /// </summary>
    /// <returns></returns>
    private int GetNeedShowModelId()
    {
        int nShowId = -1;
        List<FB_PetMount> lstData = FB_PetMountProvider.Instance.ListData;
        for (int i = 0; i < lstData.Count; i++)
        {
            if (PlayerPetData.IsActiveMount(lstData[i].Id))
            {
                nShowId = lstData[i].Id;
            }
        }
        return nShowId;
    }

    /// <summary>
    /// CurShowModelId is set before the checks, so browsing state advances even when the row or
    /// FakeObj is missing.
    /// </summary>
    private void UpdateModel(int nId)
    {
        CurShowModelId = nId;

        FB_PetMount dataById = FB_PetMountProvider.Instance.GetDataById(nId);
        if (dataById == null)
        {
            return;
        }

        if (FakeObj == null)
        {
            return;
        }

        // The fake model is rebuilt only when none is loaded or it differs from this mount's
        // FakeObjID, so re-selecting the same mount keeps its animation.
        if (FakeObj != null && FakeObj.FakeObjectById == null || FakeObj.FakeObjectById.Id != dataById.FakeObjID)
        {
            FakeObj.initFakeObject(dataById.FakeObjID, GameManager.gameManager.ActiveScene.FakeObjTrans,
                GameDefine_Globe.EFakeObjType.MainPlayer, -1, -1, -1, -1, -1, -1, -1,
                EFakeObjActivityAvatarType.Type_UIShow, null, null, -1, -1);
            FakeObj.PlayLeisureAnim(true);
        }

        UIManager.SetSprite(PetName, dataById.NameSprite);
        UIManager.SetLabel(m_PetName, dataById.Name);
        UIManager.SetLabel(m_PetStep, dataById.UnlockStep);
        // The lock overlay shows for mounts not yet active; arrows show only for neighbour ids
        // above 0.
        UnLockSprite.SetActive(!PlayerPetData.IsActiveMount(CurShowModelId));
        LeftBtn.SetActive(GetLeftId() > 0);
        RightBtn.SetActive(GetRightId() > 0);
    }

    /// <summary>
    /// Stores the new mount so ShowLevelUpEffect can suppress its generic effect and
    /// OnGetNewPetUIClose knows what to select.
    /// </summary>
    private void OnGetNewMount(int nMountId)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(23013, 1);
        UnLockId = nMountId;
        ShowGetNewMountPanel();
    }

    /// <summary>
    /// Opens the reveal UI and, once it is shown, fires the event that fills it with this mount and
    /// the close callback; the displayed model jumps to the newest active mount.
    /// </summary>
    private void ShowGetNewMountPanel()
    {
        if (UnLockId < 0)
        {
            return;
        }

        int nMountId = UnLockId;

        UIManager.ShowUI(335, (b, param) =>
        {
            CEventManager.Instance.FireEvent<int, GetNewModelType, GetNewModelUILogic.VoidDel>(
              EEventType.Event_ShowGetNewModelUI, nMountId, GetNewModelType.NewModel_Mount, OnGetNewPetUIClose);
        });
        UpdateModel(GetNeedShowModelId());
    }

    /// <summary>
    /// When the reveal closes, the new mount is sent to the server as the selected one and the
    /// pending id is cleared.
    /// </summary>
    public void OnGetNewPetUIClose()
    {
        CG_PetSetSelMountIdx_Ask msg = new CG_PetSetSelMountIdx_Ask();
        msg.Index = UnLockId;
        NetworkSystem.Instance.SendMessage(msg);

        UnLockId = -1;
    }

    /// <summary>
    /// Pops at most one crit per Delay seconds, reusing a pooled sprite or cloning the template
    /// named after the child count. Crit id 2 shows the sprite "2Rate".
    /// </summary>
    private void UpdateCritical()
    {
        if (m_showList.Count <= 0)
        {
            return;
        }

        if (playTime > Time.time)
        {
            return;
        }

        UISprite item = null;
        if (m_disable.Count > 0)
        {
            item = m_disable[0];
            m_disable.RemoveAt(0);
        }
        else
        {
            item = GameObject.Instantiate(CriticalSprite.gameObject, CriticalList).GetComponent<UISprite>();
            item.name = CriticalList.childCount.ToString();
        }

        item.gameObject.SetActive(true);
        var tween = item.GetComponent<UIPlayTween>();
        if (tween != null)
        {
            tween.Play(true);
        }
        int showId = m_showList[0];
        UIManager.SetSprite(item, string.Format("{0}Rate", showId));

        playTime = Time.time + Delay;

        m_showList.RemoveAt(0);
    }

    //由UIPlayTween的OnFinished调用
    public void OnPlayTweenFinish(UISprite sprite)
    {
        m_disable.Add(sprite);
        sprite.gameObject.SetActive(false);
    }

    /// <summary>
    /// The sound always plays, but the effect is skipped when the level just reached is the unlock
    /// level of the pending new mount, since the reveal screen covers it.
    /// </summary>
    private void ShowLevelUpEffect()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(23012, 1);

        if (UnLockId >= 0)
        {
            FB_PetMount mount = FB_PetMountProvider.Instance.GetDataById(UnLockId);
            if (mount != null)
            {
                if (mount.UnLockType == 1 && mount.UnLockParam == OldLevel)
                {
                    return;
                }
            }
        }

        LevelUpEffect.SetActive(false);
        LevelUpEffect.SetActive(true);
    }

    /// <summary>
    /// 自动吃丹逻辑
    /// </summary>
    private void AutoAddPetExp()
    {
        if (!IsAutoAddExp)
        {
            return;
        }

        FB_PetBase dataBase = FB_PetBaseProvider.Instance.GetDataById(PlayerPetData.Level);
        if (dataBase == null)
        {
            return;
        }
        if (FB_PetBaseProvider.Instance.GetDataById(PlayerPetData.Level + 1) == null)
        {
            return;
        }

        if (AutoStep > 0 && dataBase.Step > AutoStep)
        {
            AutoAddExp(false);
            return;
        }
        if (AutoLevel > 0 && PlayerPetData.Level > AutoLevel)
        {
            AutoAddExp(false);
            return;
        }

        int nItemCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(dataBase.ItemID);
        if (nItemCount <= 0 && AutoStep > 0)
        {
            AutoAddExp(false);
            return;
        }

        currentCostId = GetCurCostID();
        if (AutoLevel > 0 && currentCostId < 0)
        {
            AutoAddExp(false);
            return;
        }

        if (currentCostId == (int)EMotoneyType.BindDiamond)
        {
            QuickAddExp(!PlayerPetData.BindNotic);
        }
        else
        {
            QuickAddExp(!PlayerPetData.Notic);
        }
    }

    /// <summary>
    /// Auto mode disables the single-feed button and swaps the quick button for cancel; turning it
    /// off clears both caps.
    /// </summary>
    private void AutoAddExp(bool bActive)
    {
        IsAutoAddExp = bActive;
        if (!bActive)
        {
            AutoStep = -1;
            AutoLevel = -1;
        }
        AddExpBtn.isEnabled = !IsAutoAddExp;
        QuickBtn.SetActive(!IsAutoAddExp);
        CancleBtn.SetActive(IsAutoAddExp);
    }

    /// <summary>
    /// 获取消耗的货币
    /// </summary>
    /// <returns></returns>
    private int GetCurCostID()
    {
        FB_PetBase dataBase = FB_PetBaseProvider.Instance.GetDataById(PlayerPetData.Level);
        if (dataBase == null)
        {
            lastAutoAddExpId = -1;
            return -1;
        }
        long price = GameManager.gameManager.PlayerDataPool.Money.GetMoneyByType((int)EMotoneyType.BindDiamond); //价格
        int cost = ShopHelper.GetItemMoneyCost(dataBase.ItemID, (int)EMotoneyType.BindDiamond);
        //绑钻不足
        if (price < cost)
        {
            price = GameManager.gameManager.PlayerDataPool.Money.GetMoneyByType(dataBase.MoneyType);
            cost = ShopHelper.GetItemMoneyCost(dataBase.ItemID, dataBase.MoneyType);
            //绑钻或金币不足
            if (price < cost)
            {
                lastAutoAddExpId = -2;
                return -2;
            }
            else
            {
                //不在询问绑钻优先注入的情况下，上一次(单击升级)选择绑钻优先，消耗绑钻
                if (PlayerPetData.Notic && lastAutoAddExpId == (int)EMotoneyType.BindDiamond)
                {
                    string title = StrDictionary.GetClientDictionaryString(2464);
                    string content = StrDictionary.GetClientDictionaryString(2554);
                    string buttonDesc = StrDictionary.GetClientDictionaryString(2471);
                    currentCostId = dataBase.MoneyType;
                    MessageBoxLogic.OpenOptionOkCancelBox(content, title, QuickAddExp, null, buttonDesc);
                    AutoAddExp(false);
                    lastAutoAddExpId = -1;
                    return -1;
                }
                else
                {
                    lastAutoAddExpId = dataBase.MoneyType;
                    return dataBase.MoneyType;
                }
            }
        }
        else
        {
            lastAutoAddExpId = (int)EMotoneyType.BindDiamond;
            return (int)EMotoneyType.BindDiamond;
        }
    }

    /// <summary>
    /// With the confirmation flag set and no items, the player is asked first and the box callback
    /// sends the feed; otherwise one feed is sent now.
    /// </summary>
    private void DoPetCostLogic(bool notic, int txId)
    {
        FB_PetBase dataBase = FB_PetBaseProvider.Instance.GetDataById(PlayerPetData.Level);
        if (dataBase == null)
        {
            return;
        }

        int nItemCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(dataBase.ItemID);
        //如果勾选确认框&&物品个数为0  开启流程是吃丹
        if (notic && nItemCount <= 0)
        {
            string title = StrDictionary.GetClientDictionaryString(2464);
            string content = StrDictionary.GetClientDictionaryString(txId);
            string buttonDesc = StrDictionary.GetClientDictionaryString(2471);
            MessageBoxLogic.OpenOptionOkCancelBox(content, title, QuickAddExp, null, buttonDesc);
            GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1);
            return;
        }
        else
        {
            GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1);//点击音效在弹框外
        }

        QuickAddExp(!notic);
        // While items remain, auto mode continues within the current step.
        if (nItemCount > 0)//有丹就持续点
        {
            AutoStep = dataBase.Step;
            AutoAddExp(true);
        }
    }

    /// <summary>
    /// Experience last written to the label by UpdateExpEffect, used to skip rebuilding an
    /// unchanged string.
    /// </summary>
    private int m_lastExp = -1;

}
