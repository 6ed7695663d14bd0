/*
 * Drives the artifact showcase screen. The player picks an artifact class with the tab buttons,
 * browses that class's artifacts by dragging or with the left and right arrows through a shared
 * camera controller, and opens a detail panel for the selected artifact. Awake binds every widget
 * from the attribute list and registers event handlers. It then calls Start, which decides whether
 * to play the activation showcase for a newly activated artifact, jump to a cached or red-pointed
 * artifact, or open the level-up panel. Camera move callbacks set CurTarget and CurSelectId, and
 * the label and red-point refresh reads both. A per-frame Update also refreshes the blind-box
 * purchase counter and countdown once per server second.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using Shark;

class ArtifactUILogic : ComponentBase
{
    //角色预制物
    private GameObject ArtifactPrefab;

    /// <summary>
    /// One-based artifact class currently shown; tab buttons, titles and red points are indexed by
    /// CurClassId - 1, so class 2 uses slot 1.
    /// </summary>
    private int CurClassId = 2;
    /// <summary>
    /// Artifact id remembered by SetPanel and SetLevelUpPanel for jumping straight into the detail
    /// panel; it keeps its old value when a lookup fails.
    /// </summary>
    private int CacheId = -1;
    /// <summary>
    /// Id of the artifact the camera last settled on, set by SelectArtifact and OnSwitchUnit; every
    /// label refresh and detail panel open reads it.
    /// </summary>
    private int CurSelectId = -1;
    /// <summary>
    /// Id of an artifact waiting to be showcased; any value above zero means Start plays the
    /// activation path instead of the normal browse path.
    /// </summary>
    private int ActiveId = -1;
    /// <summary>
    /// Scratch flag rewritten for each button inside SetButtonUnEnable; it only holds the open
    /// state of the button being processed.
    /// </summary>
    private bool m_isOpenCurBtn = true;

    //移动按钮，上边文字，按钮红点
    private GameObject Left;
    private GameObject Right;
    private GameObject[] TitleList;
    private UIButton[] BtnList;
    private GameObject[] BtnRedPoint;

    //背景动画组件
    private TweenAlpha AlphaStart;

    //文字主界面，背景
    private GameObject MainPanel;
    private GameObject Background;
    private TweenAlpha InfoTween;

    //文字信息界面
    private GameObject UnitInfoPanel;
    private UILabel Title;
    private UILabel SubTitle;
    private UILabel GetPathName;
    private UILabel NameLabel;
    private GameObject CenterLadder;
    private GameObject CenterRedPoint;

    private GameObject LeftPanel;
    private UILabel LeftSubTitle;
    private UILabel LeftGetPathName;
    private UILabel LeftNameLabel;
    private GameObject LeftRedPoint;
    private GameObject LeftLadder;

    private GameObject RightPanel;
    private UILabel RightSubTitle;
    private UILabel RightGetPathName;
    private UILabel RightNameLabel;
    private GameObject RightRedPoint;
    private GameObject RightLadder;

    private GameObject UnitLogicObj;
    private GameObject ActiveEffectPrefab;
    private Transform ActiveEffectParent;

    /// <summary>
    /// Read from the player data pool on every access rather than cached, so it always reflects the
    /// pool's current object.
    /// </summary>
    private ArtifactData ArtifactData
    {
        get
        {
            return GameManager.gameManager.PlayerDataPool.ArtifactData;
        }
    }

    private TweenAlpha MainTween;

    private ArtifactMoveControl CurTarget;

    /// <summary>
    /// Pressed and IsDrag together let OnPress tell a release after a drag (snap the camera) from a
    /// plain tap.
    /// </summary>
    private bool Pressed;
    private bool IsDrag;
    private bool IsCameraMoving;
    /// <summary>
    /// True while the activation showcase runs; CanNotClick, OnPress and SetLevelUpPanel all refuse
    /// input while it is set.
    /// </summary>
    private bool IsActveArtifact;
    /// <summary>
    /// Set between OnMoveStart and OnMoveEnd so buttons and new presses are ignored while the
    /// camera is sliding.
    /// </summary>
    private bool isClicked;

    private ArtifactUnitUILogic UnitLogic;
    private ArtifactUICameraLogic ArtifactCameraLogic;

    private GameObject UnLockEffect;
    private GameObject ActiveEffect;

    private UIPanel BackPanel;

    private UIButton CloseBtn;
    private UIButton CloseUnitBtn;

    /// <summary>
    /// Last server time used for the blind-box refresh; Update compares whole seconds (milliseconds
    /// / 1000), so the refresh runs at most once per second.
    /// </summary>
    private long lThisOldTime = -1;
    private GameObject m_centerCombatRoot;
    private GameObject m_leftCombatRoot;
    private GameObject m_rightCombatRoot;
    private GameObject m_combatPrefab;
    private CombatShow m_centerCombatShow;
    private CombatShow m_leftCombatShow;
    private CombatShow m_rightCombatShow;
    private UILabel m_shenBingBoxLimitDesc;
    private UILabel m_shenBingBoxTiemLimit;
    private GameObject m_buyShenBingBoxGo;
    /// <summary>
    /// Cleared when the purchase limit is reached; the buy button then shows a tip instead of
    /// opening the purchase UI.
    /// </summary>
    private bool m_canShowShenBingBuyPanel = true;
    /// <summary>
    /// Id of the FB_RMB row that UpdateShenBingBoxTime reads for the limit and the mission-data
    /// slot.
    /// </summary>
    private int m_BuyGiftBoxRMBID = 1800;
    //*********************************** Public Function ***************************
    public override void Awake()
    {
        // Must run first: every later step here uses widgets and prefabs that InitAttr pulls out
        // of the attribute list.
        InitAttr();
        IsActveArtifact = false;
        // A positive ShowArtifactId means an artifact was just activated, so the screen opens in
        // showcase mode with input blocked.
        ActiveId = ArtifactData.ShowArtifactId;
        if (ActiveId > 0)
        {
            IsActveArtifact = true;
        }

        Singleton<ArtifactManager>.Instance.InitDic();

        // One effect instance is created up front and only toggled later by ShowActive, ActiveEnd
        // and OnDisable.
        ActiveEffect = GameObject.Instantiate(ActiveEffectPrefab, ActiveEffectParent);
        ActiveEffect.SetActive(false);

        // The first InitPanel also lazily grabs and initialises the scene's artifact camera logic,
        // which Start and the button handlers depend on.
        InitPanel();
        isClicked = false;

        //缓存back按钮的panel组件，方便界面添加特效
        BackPanel = Background.GetComponent<UIPanel>();

        ShowCloseBtn(true);
        //先实例化几个出来
        GameObject centerObj = NGUITools.AddChild(m_centerCombatRoot, m_combatPrefab);
        m_centerCombatShow = this.CheckAndAddComp<CombatShow>(centerObj);
        GameObject leftObj = NGUITools.AddChild(m_leftCombatRoot, m_combatPrefab);
        m_leftCombatShow = this.CheckAndAddComp<CombatShow>(leftObj);
        GameObject rightObj = NGUITools.AddChild(m_rightCombatRoot, m_combatPrefab);
        m_rightCombatShow = this.CheckAndAddComp<CombatShow>(rightObj);

        // Handlers are registered here once, and OnDestroy unregisters the same four, so the two
        // lists must stay in step.
        HandlerOnEnable();
        UpdateShenBingBoxTime();

        // Start is called directly here and is also the handler for Event_SwitchPanel, so it must
        // tolerate running more than once.
        Start();

        CreateUpdateTimer(UpdateTimerType.FRAME);
    }
    //初始化所有属性
    private void InitAttr()
    {
        // Five slots, one per class 1 to 5; the fifth class's title, red point and button come
        // from later attribute indices (37, 38 and 15).
        TitleList = new GameObject[5];
        BtnRedPoint = new GameObject[5];
        BtnList = new UIButton[5];
        AttributeList AttrList = GetAttrList();

        // Every widget is fetched by fixed position in the attribute list, so reordering the list
        // in the prefab silently rebinds these fields.
        ArtifactPrefab = AttrList.m_lstGameObj[0];
        Left = AttrList.m_lstGameObj[1];
        Right = AttrList.m_lstGameObj[2];
        TitleList[0] = AttrList.m_lstGameObj[3];
        TitleList[1] = AttrList.m_lstGameObj[4];
        TitleList[2] = AttrList.m_lstGameObj[5];
        TitleList[3] = AttrList.m_lstGameObj[6];
        TitleList[4] = AttrList.m_lstGameObj[37];

        BtnRedPoint[0]= AttrList.m_lstGameObj[7];
        BtnRedPoint[1]= AttrList.m_lstGameObj[8];
        BtnRedPoint[2]= AttrList.m_lstGameObj[9];
        BtnRedPoint[3]= AttrList.m_lstGameObj[10];
        BtnRedPoint[4] = AttrList.m_lstGameObj[38];

        AlphaStart = AttrList.m_lstGameObj[11].GetComponent<TweenAlpha>();
        MainPanel = AttrList.m_lstGameObj[12];
        MainTween = MainPanel.GetComponent<TweenAlpha>();
        Background = AttrList.m_lstGameObj[14];
        InfoTween = AttrList.m_lstGameObj[16].GetComponent<TweenAlpha>();
        UnitInfoPanel = AttrList.m_lstGameObj[17];
        CenterLadder = AttrList.m_lstGameObj[18];
        CenterRedPoint = AttrList.m_lstGameObj[19];
        LeftPanel= AttrList.m_lstGameObj[20];
        LeftRedPoint = AttrList.m_lstGameObj[21];
        LeftLadder = AttrList.m_lstGameObj[22];
        RightPanel= AttrList.m_lstGameObj[23];
        RightRedPoint = AttrList.m_lstGameObj[24];
        RightLadder = AttrList.m_lstGameObj[25];
        ActiveEffectPrefab = AttrList.m_lstGameObj[26];
        ActiveEffectParent = AttrList.m_lstGameObj[27].transform;
        UnitLogicObj = AttrList.m_lstGameObj[28];
        UnitLogic = CheckAndAddComp<ArtifactUnitUILogic>(UnitLogicObj);
        m_centerCombatRoot = AttrList.m_lstGameObj[32];
        m_leftCombatRoot = AttrList.m_lstGameObj[33];
        m_rightCombatRoot = AttrList.m_lstGameObj[34];
        m_combatPrefab = AttrList.m_lstGameObj[35];
        m_buyShenBingBoxGo = AttrList.m_lstGameObj[36];
        m_buyShenBingBoxGo.SetActive(false);
        Title = AttrList.m_lstLabel[0];
        SubTitle = AttrList.m_lstLabel[1];
        GetPathName = AttrList.m_lstLabel[2];
        LeftSubTitle = AttrList.m_lstLabel[3];
        LeftGetPathName = AttrList.m_lstLabel[4];
        RightSubTitle = AttrList.m_lstLabel[5];
        RightGetPathName = AttrList.m_lstLabel[6];
        NameLabel = AttrList.m_lstLabel[7];
        LeftNameLabel = AttrList.m_lstLabel[8];
        RightNameLabel = AttrList.m_lstLabel[9];
        m_shenBingBoxLimitDesc = AttrList.m_lstLabel[10];
        m_shenBingBoxTiemLimit = AttrList.m_lstLabel[11];

        BtnList[0]= AttrList.m_lstUIButton[0];
        BtnList[1]= AttrList.m_lstUIButton[1];
        BtnList[2]= AttrList.m_lstUIButton[2];
        BtnList[3]= AttrList.m_lstUIButton[3];
        BtnList[4] = AttrList.m_lstUIButton[15];

        // Tab buttons share one handler, which reads the target class from the button GameObject's
        // name.
        for (int i = 0; i < BtnList.Length; ++i)
        {
            UIEventListener.Get(BtnList[i].gameObject).onClick = OnArtifactBtnClick;
        }

        CloseBtn = AttrList.m_lstUIButton[4];
        CloseBtn.onClick.Add(new EventDelegate(OnCloseBtnClick));

        // Buttons 5 and 6 both step left and 7 and 8 both step right; 5, 7 and 12 also receive
        // press and drag below.
        AttrList.m_lstUIButton[5].onClick.Add(new EventDelegate(OnLeftBtnClick));
        AttrList.m_lstUIButton[6].onClick.Add(new EventDelegate(OnLeftBtnClick));
        AttrList.m_lstUIButton[7].onClick.Add(new EventDelegate(OnRightBtnClick));
        AttrList.m_lstUIButton[8].onClick.Add(new EventDelegate(OnRightBtnClick));
        AttrList.m_lstUIButton[9].onClick.Add(new EventDelegate(OnSelectArtifactBtnClick));
        AttrList.m_lstUIButton[10].onClick.Add(new EventDelegate(OnLeftSelectArtifactBtnClick));
        AttrList.m_lstUIButton[11].onClick.Add(new EventDelegate(OnRightSelectArtifactBtnClick));
        AttrList.m_lstUIButton[12].onClick.Add(new EventDelegate(OnArtifactUnitBtnClick));
        AttrList.m_lstUIButton[14].onClick.Add(new EventDelegate(OnClickBuyShenBingBox));

        CloseUnitBtn = AttrList.m_lstUIButton[13];
        CloseUnitBtn.onClick.Add(new EventDelegate(OnCloseUnitPanelBtnClick));

        // Pressing and dragging on these buttons pans the camera, so the browse area still scrolls
        // when the gesture starts on a button.
        UIEventListener DragListener = UIEventListener.Get(AttrList.m_lstUIButton[5].gameObject);
        DragListener.onPress = OnPress;
        DragListener.onDrag = OnDrag;
        
        UIEventListener DragListener2 = UIEventListener.Get(AttrList.m_lstUIButton[7].gameObject);
        DragListener2.onPress = OnPress;
        DragListener2.onDrag = OnDrag;
        
        UIEventListener DragListener3 = UIEventListener.Get(AttrList.m_lstUIButton[12].gameObject);
        DragListener3.onPress = OnPress;
        DragListener3.onDrag = OnDrag;
    }

    public override void OnDestroy()
    {
        // Mirrors HandlerOnEnable so that no handler stays bound to a destroyed component.
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_IntegralItemBtnClick, SetPanel);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_ShowArtifactLevelUpPanel, SetLevelUpPanel);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_SelectArtifact, UpdateUnitInfo);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_SwitchPanel, Start);
        // Called explicitly so the HP effect event fires and the activation effect is hidden even
        // on destroy.
        OnDisable();
        if (ArtifactCameraLogic != null)
        {
            ArtifactCameraLogic.IsActive = false;
            ArtifactCameraLogic.ArtifactObj.SetActive(false);
        }

        if (UnitLogic != null)
        {
            UnitLogic.HideFakeObj(true);
        }

        // Stops a showcase coroutine that may still be running so it cannot touch the camera after
        // the screen is gone.
        RemoveCoroutine(ShowActive());

        // The first close marks the screen as seen and asks the red-point manager to recheck
        // artifact red points, which can depend on that flag.
        if (!ArtifactData.FirstOpenArtifactUI)
        {
            ArtifactData.FirstOpenArtifactUI = true;
            GameManager.gameManager.UpAndRedPointManager.CheckArtifactRedPoint();
        }
    }

    private void Start()
    {
        Background.SetActive(true);
        MainPanel.SetActive(true);
        // With no pending activation, an id cached by UIManager is shown; IsActveArtifact is
        // cleared so ShowActiveEffect jumps the camera instead of animating.
        if (ActiveId <= 0)
        {
            int id = UIManager.GetCacheUIInfo();
            if (id > 0)
            {
                ActiveId = id;
                IsActveArtifact = false;
            }
        }

        if (ActiveId > 0)
        {
            ShowActiveEffect();
        }
        else
        {
            //没有激活的神兵。界面没有打开，主要是处理从外面带神兵ID，这里寻找其他可以显示为红点的神兵
            if (UnitLogic.gameObject.activeSelf == false)
            {
                int id = -1;
                int curClassId = CurClassId;
                List<Shark.FB_ArtifactBase> target = FB_ArtifactBaseProvider.Instance.ListData;
                for (int i = 0; i < target.Count; ++i)
                {
                    if (GameManager.gameManager.PlayerDataPool.ArtifactData.CanShowRedPoint(target[i].Id, false) == true)
                    {
                        id = target[i].Id;
                        curClassId = target[i].Class;
                        break;
                    }
                }
                if (id > 0)
                {
                    CurClassId = curClassId;
                    if (CurClassId == 3)
                    {
                        if (BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (int)FunctionOpenType.Open_ShenBingBox))
                        {
                            m_buyShenBingBoxGo.SetActive(true);
                        }
                    }
                    else
                    {
                        m_buyShenBingBoxGo.SetActive(false);
                    }
                    InitPanel();
                    // Jumps without animation; InitPanel has already pointed the camera at the new
                    // class.
                    ArtifactCameraLogic.QuickMoveTo(id);
                }
            }
        }

        // A pending return id is consumed once and reset to -1 so the level-up panel does not
        // reopen on the next Start.
        int nJumpIdForReturn = Singleton<ArtifactManager>.Instance.JumpIdForReturn;
        if (nJumpIdForReturn > 0)
        {
            SetLevelUpPanel(nJumpIdForReturn);
            Singleton<ArtifactManager>.Instance.JumpIdForReturn = -1;
        }
    }

    //所有监听事件
    public void HandlerOnEnable()
    {
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_IntegralItemBtnClick, SetPanel);
        // The HP effect is hidden while this screen is open; OnDisable fires the matching show
        // event.
        CEventManager.Instance.FireEvent(EEventType.Event_CloseHpEffect);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_ShowArtifactLevelUpPanel, SetLevelUpPanel);
        CEventManager.Instance.RegisterEvent(EEventType.Event_SelectArtifact, UpdateUnitInfo);
        CEventManager.Instance.RegisterEvent(EEventType.Event_SwitchPanel, Start);
    }

    public override void OnDisable()
    {
        // The show event is fired only when a main player exists.
        if (Singleton<ObjManager>.Instance.MainPlayer != null)
        {
            CEventManager.Instance.FireEvent(EEventType.Event_ShowHpEffect);
        }
        ActiveEffect.SetActive(false);
    }

    public override void Update()
    {
        {
            //读取backpanel的文件层级，把层级设成跟panel一致，因为back按钮上移了，还需要添加特效
            if (BackPanel != null)
            {
                // Re-applied every frame because the layer can be changed elsewhere; forcing layer
                // 26 and its sorting layer keeps the back panel with the rest of the screen.
                if (BackPanel.gameObject.layer != 26)
                {
                    BackPanel.gameObject.layer = 26;
                    BackPanel.sortingLayerName = LayerMask.LayerToName(26);
                }
            }
        }
        {
            // Integer division compresses both times to seconds, so a change means a new second
            // has started.
            if ((lThisOldTime / 1000) != (ServerTimeHelper.CurServerTime / 1000))
            {
                lThisOldTime = ServerTimeHelper.CurServerTime;
                UpdateShenBingBoxTime();
            }
        }
    }
    //按钮事件
    //点击神兵按钮，切换神兵类型
    public void OnArtifactBtnClick(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(GD.EResourceDefine.MUSIC_UI_22003, 1f);
        if (CanNotClick() == true)
        {
            return;
        }
        int type = -1;
        // Button names must be plain integers; a button named "3" selects class 3, and any other
        // name is ignored.
        if (int.TryParse(go.name,out type) == false)
        {
            return;
        }
        // Unknown classes are ignored, leaving the current tab unchanged.
        if (Singleton<ArtifactManager>.Instance.HasThisClass(type) == false)
        {
            return;
        }
        // Classes 4, 3 and 5 are each gated by a function-open flag and show a tip when closed;
        // only class 3 shows the blind-box buy button.
        if (type == 4)
        {
            if (BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (int)FunctionOpenType.NewOneAwaken) == false)
            {
                MessageTipManager.ShowTips(2002336);
                return;
            }
            m_buyShenBingBoxGo.SetActive(false);
        }
        else if (type == 3)
        {
            if (BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (int)FunctionOpenType.Open_ShenBingBox) == false)
            {
                MessageTipManager.ShowTips(2459);
                return;
            }
            m_buyShenBingBoxGo.SetActive(true);
        }
        else if (type == 5)
        {
            if (BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (int)FunctionOpenType.Open_CarryHeroArtifact) == false)
            {
                MessageTipManager.ShowTips(2002345);
                return;
            }
            m_buyShenBingBoxGo.SetActive(false);
        }
        else
        {
            m_buyShenBingBoxGo.SetActive(false);
        }
        // The class changes only after every gate passes, and InitPanel then rebuilds tabs, titles
        // and the camera list.
        CurClassId = type;
        InitPanel();
    }

    //移动的时候上边文字消失
    private void OnMoveStart(ArtifactMoveControl target)
    {
        // Fades out the info labels and blocks clicks until the camera reports the move has ended.
        InfoTween.PlayForward();
        isClicked = true;
    }
    //移动结束的时候上边文字刷新
    private void OnMoveEnd(ArtifactMoveControl target)
    {
        // CurTarget is what OnLeftBtnClick and OnRightBtnClick read the current id from, so the
        // arrows work only after at least one move has ended.
        CurTarget = target;
        SelectArtifact(target);
        InfoTween.PlayReverse();
        isClicked = false;
    }

    private void SelectArtifact(ArtifactMoveControl target)
    {
        CurSelectId = target.CurId;
        bool left;
        bool right;
        // The helper decides whether left and right neighbours exist; their active state then
        // drives which side panels UpdateUnitInfo fills.
        Utils.GetArtifactLeftAndRightActive(CurSelectId, false, out left, out right);
        Left.SetActive(left);
        Right.SetActive(right);
        UpdateUnitInfo();
    }
    /// <summary>
    /// 刷新信息
    /// </summary>
    private void UpdateUnitInfo()
    {
        // Also bound to Event_SelectArtifact, so a carry or uncarry result refreshes the arrows
        // and red points.
        Shark.FB_ArtifactBase Data = FB_ArtifactBaseProvider.Instance.GetDataById(CurSelectId);
        if (Data == null)
        {
            return;
        }

        UIManager.SetLabel(Title,Data.Title);
        UIManager.SetLabel(NameLabel, Data.Name);
        UIManager.SetLabel(SubTitle, Data.SubTitle);
        // Class 4 entries hide the acquisition-path label and show the ladder widget instead.
        GetPathName.gameObject.SetActive(Data.Class != 4);
        UIManager.SetLabel(GetPathName, Data.GetpathName);
        CenterRedPoint.SetActive(ArtifactData.CanShowRedPoint(CurSelectId, true));
        CenterLadder.gameObject.SetActive(Data.Class == 4);
        if (Data.Class == 4)
        {
            ResetLadderItem(CenterLadder.transform, m_centerCombatShow, CurSelectId);
        }
        // Reads the arrow visibility that SelectArtifact just set, so SelectArtifact must run
        // before this refresh when the selection changes.
        bool left = Left.activeSelf;
        bool right = Right.activeSelf;
        LeftPanel.SetActive(left);
        if (left)
        {
            Shark.FB_ArtifactBase leftData = GetLeftArtifactData(CurSelectId);
            if (leftData != null)
            {
                UIManager.SetLabel(LeftNameLabel,leftData.Name);
                UIManager.SetLabel(LeftSubTitle,leftData.SubTitle);
                LeftGetPathName.gameObject.SetActive(leftData.Class != 4);
                UIManager.SetLabel(LeftGetPathName,leftData.GetpathName);
                LeftRedPoint.SetActive(ArtifactData.CanShowRedPoint(leftData.Id, true));
                LeftLadder.gameObject.SetActive(Data.Class == 4);
                if (leftData.Class == 4)
                {
                    ResetLadderItem(LeftLadder.transform, m_leftCombatShow, leftData.Id);
                }
            }
        }

        RightPanel.SetActive(right);
        if (right)
        {
            Shark.FB_ArtifactBase rightData = GetRightArtifactData(CurSelectId);
            if (rightData != null)
            {
                UIManager.SetLabel(RightNameLabel,rightData.Name);
                UIManager.SetLabel(RightSubTitle,rightData.SubTitle);
                RightGetPathName.gameObject.SetActive(rightData.Class != 4);
                UIManager.SetLabel(RightGetPathName,rightData.GetpathName);
                RightRedPoint.SetActive(ArtifactData.CanShowRedPoint(rightData.Id, true));
                RightLadder.gameObject.SetActive(Data.Class == 4);
                if (rightData.Class == 4)
                {
                    ResetLadderItem(RightLadder.transform, m_rightCombatShow, rightData.Id);
                }
            }
        }
        // Tab red points are refreshed along with the labels so they match the current data.
        UpdateBtnRedPoint();
    }

    /// <summary>
    /// Returns the entry before nId in its same-type list, or nId's own entry when it is first;
    /// e.g. list [10,11,12] gives 10 for 11 and 10 for 10. Returns null when nId is not in the
    /// list.
    /// </summary>
    private Shark.FB_ArtifactBase GetLeftArtifactData(int nId)
    {
        Shark.FB_ArtifactBase Data = FB_ArtifactBaseProvider.Instance.GetDataById(nId);
        if(Data == null)
        {
            return null;
        }

        int index = -1;
        Shark.FB_ArtifactBase leftData = null;
        List<int> list = Singleton<ArtifactManager>.Instance.GetSameTypeArtifactListById(nId);
        if(list != null)
        {
            for(int i = 0; i < list.Count; i++)
            {
                if(nId == list[i])
                {
                    index = i <= 0 ? 0 : i - 1;
                    leftData = FB_ArtifactBaseProvider.Instance.GetDataById(list[index]);
                    break;
                }
            }
        }

        return leftData;
    }
    /// <summary>
    /// Mirror of GetLeftArtifactData clamped at the end; e.g. list [10,11,12] gives 12 for 11 and
    /// 12 for 12.
    /// </summary>
    private Shark.FB_ArtifactBase GetRightArtifactData(int nId)
    {
        Shark.FB_ArtifactBase Data = FB_ArtifactBaseProvider.Instance.GetDataById(nId);
        if (Data == null)
        {
            return null;
        }

        int index = -1;
        Shark.FB_ArtifactBase rightData = null;
        List<int> list = Singleton<ArtifactManager>.Instance.GetSameTypeArtifactListById(nId);
        if (list != null)
        {
            for (int i = 0; i < list.Count; i++)
            {
                if (nId == list[i])
                {
                     index = i >= (list.Count-1) ? (list.Count - 1) : i + 1;
                     rightData = FB_ArtifactBaseProvider.Instance.GetDataById(list[index]);
                    break;
                }
            }
        }

        return rightData;
    }

    //点击单位界面按钮，单位界面显示和位移。
    public void OnArtifactUnitBtnClick()
    {
        if (CanNotClick() == true)
        {
            return;
        }
        MainTween.gameObject.SetActive(false);
        ShowCloseBtn(false);
        UnitLogic.gameObject.SetActive(true);
        UnitLogic.PlayRightPanelTween();

        // Falls back to class 1 when CurSelectId has no table row.
        int nArtifactClass = 1;
        Shark.FB_ArtifactBase Data = FB_ArtifactBaseProvider.Instance.GetDataById(CurSelectId);
        if (Data != null)
        {
            nArtifactClass = Data.Class;
        }
        UnitLogic.Init(CurSelectId, false, nArtifactClass);

        GameManager.gameManager.SoundManager.PlaySoundEffect(GD.EResourceDefine.MUSIC_UI_22001, 1f);
    }
    //点击切换到上一个等级或种类的神兵，并显示出来
    public void OnLeftBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(GD.EResourceDefine.MUSIC_UI_22021, 1f);
        if (CanNotClick() == true)
        {
            return;
        }
        Shark.FB_ArtifactBase Data = FB_ArtifactBaseProvider.Instance.GetDataById(CurTarget.CurId);
        if(Data == null)
        {
            return;
        }

        int nCacheId = -1;
        List<Shark.FB_ArtifactBase> list = FB_ArtifactBaseProvider.Instance.ListData;
        for(int i = 0; i < list.Count; ++i)
        {
            if (list[i].Class == Data.Class)
            {
                if (list[i].Id < Data.Id)
                {
                    nCacheId = list[i].Id;
                }
                if (list[i].Id == Data.Id)
                {
                    break;
                }
            }
        }

        ArtifactCameraLogic.CameraMoveTo(nCacheId);
    }
    //点击切换到下一个等级的神兵，并显示出来
    public void OnRightBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(GD.EResourceDefine.MUSIC_UI_22021, 1f);
        if (CanNotClick() == true)
        {
            return;
        }
        Shark.FB_ArtifactBase Data = FB_ArtifactBaseProvider.Instance.GetDataById(CurTarget.CurId);
        if(Data == null)
        {
            return;
        }

        Shark.FB_ArtifactBase ArtifactLadderBeginData = Utils.GetLadderBeginData();

        int nCacheId = -1;
        bool bFound = false;
        List<Shark.FB_ArtifactBase> temList = new List<FB_ArtifactBase>();
        List<Shark.FB_ArtifactBase> treatList = FB_ArtifactBaseProvider.Instance.ListData;
        for (int i = 0; i < treatList.Count; ++i)
        {
            // If there is no ladder-begin row, nothing is filtered; other classes are always kept.
            if (ArtifactLadderBeginData == null || ArtifactLadderBeginData.Class != treatList[i].Class || treatList[i].Index <= ArtifactLadderBeginData.Index)
            {
                temList.Add(treatList[i]);
            }
        }

        for (int i = 0; i < temList.Count; ++i)
        {
            if (temList[i].Class == Data.Class)
            {
                if (temList[i].Id == Data.Id)
                {
                    bFound = true;
                }
                else if(bFound == true)
                {
                    nCacheId = temList[i].Id;
                    break;
                }
            }
        }

        // The last artifact of the class has no successor, so the camera stays put.
        if (nCacheId < 0)
        {
            return;
        }

        ArtifactCameraLogic.CameraMoveTo(nCacheId);
    }

    //eventListener外面那个档板
    public void OnCloseBtnClick()
    {
        // Clearing ShowArtifactId ensures reopening the screen does not replay the activation
        // showcase.
        UIManager.CloseUI(230);
        ArtifactData.ShowArtifactId = -1;
        GameManager.gameManager.SoundManager.PlaySoundEffect(GD.EResourceDefine.MUSIC_UI_22002, 1f);
    }
    //点击切换到神兵主界面
    public void OnCloseUnitPanelBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(GD.EResourceDefine.MUSIC_UI_22002, 1f);
        // The detail panel can lock itself, in which case the close button does nothing.
        if (UnitLogic.IsClock == true)
        {
            return;
        }
        ShowCloseBtn(true);
        MainTween.gameObject.SetActive(true);
        UnitLogic.PlayerTween(false);

        // An activation recorded while the detail panel was open is showcased on return; otherwise
        // the camera jumps to whatever the detail panel last showed.
        ActiveId = ArtifactData.ShowArtifactId;
        if (ActiveId > 0)
        {
            GetNewShenbingEffect();
            return;
        }
        ArtifactCameraLogic.QuickMoveTo(UnitLogic.CurShowId);
    }

    public void OnSelectArtifactBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(GD.EResourceDefine.MUSIC_UI_22021, 1f);
        Shark.FB_ArtifactBase data = FB_ArtifactBaseProvider.Instance.GetDataById(CurSelectId);
        if (data != null)
            SelectArtifact(data);
    }


    public void OnLeftSelectArtifactBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(GD.EResourceDefine.MUSIC_UI_22021, 1f);
        Shark.FB_ArtifactBase data = GetLeftArtifactData(CurSelectId);
        SelectArtifact(data);
    }

    public void OnRightSelectArtifactBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(GD.EResourceDefine.MUSIC_UI_22021, 1f);
        Shark.FB_ArtifactBase data = GetRightArtifactData(CurSelectId);
        SelectArtifact(data);
    }

    /// <summary>
    /// Checks run in this order: the two-carry limit applies only when adding, then only activated
    /// class 4 artifacts pass. The request toggles the current carry state, and the view refreshes
    /// when Event_SelectArtifact arrives.
    /// </summary>
    void SelectArtifact(Shark.FB_ArtifactBase data)
    {
        bool isSelect = ArtifactData.IsSelectArtifact(data.Id);
        if (!isSelect)
        {
            if (ArtifactData.SelectList.Count >= 2)
            {//已经选了两个
                MessageTipManager.ShowTips(71017);
                return;
            }
        }

        if (data.Class != 4)
        {//只有高级神兵才可以携带
            return;
        }
        if (!ArtifactData.IsArtifactActivated(data.Id))
        {//未解锁的高级不能选中
            return;
        }

        Shark.CG_SelectArtifact_Ask send = new CG_SelectArtifact_Ask();
        send.Id = data.Id;
        send.IsSelect = !isSelect;
        NetworkSystem.Instance.SendMessage(send);
    }

    //*********************************** Algorithm ***************************
    //*********************************** Event Handle ***************************
    public void OnPress(GameObject go, bool bPress)
    {
        // Presses are ignored during the showcase, and new presses are ignored while a camera
        // slide is in progress.
        if (IsCameraMoving)
        {
            return;
        }

        if (IsActveArtifact)
        {
            return;
        }

        if (this.isClicked && bPress)
            return;

        Pressed = bPress;
        // Releasing after a drag lets the camera snap to the nearest artifact via AutoMoveCamera.
        if (!Pressed && IsDrag)
        {
            ArtifactCameraLogic.AutoMoveCamera();
            IsDrag = false;
        }
    }

    public void OnDrag(GameObject go, Vector2 delta)
    {
        // Dragging is disabled while any guide is active so the guide's target stays in place.
        if (GameManager.gameManager.GuideManager.ActiveGuide != null)
        {
            return;
        }

        if (!Pressed)
        {
            return;
        }

        if (IsCameraMoving)
        {
            return;
        }

        if (ArtifactCameraLogic != null)
        {
            // Only the horizontal delta is used; the camera pans sideways by it.
            ArtifactCameraLogic.SetCameraPosX(delta.x);
            IsDrag = true;
        }
    }
    //*********************************** Local Function ***************************

    //初始化面板内容
    private void InitPanel()
    {
        // InitArtifactList repeats this button update, so tab state is set twice per call.
        SetButtonUnEnable(CurClassId - 1);
        InitArtifactList(CurClassId);
    }

    /// <summary>
    /// 初始化界面神兵列表
    /// </summary>
    /// <param name="nClassId"></param>
    private void InitArtifactList(int nClassId)
    {
        // The camera logic is fetched from the active scene and initialised once; later calls only
        // re-target it at a class.
        if (ArtifactCameraLogic == null)
        {
            ArtifactCameraLogic = GameManager.gameManager.ActiveScene.ArtifactCameraLogic;
            ArtifactCameraLogic.Init(true);
            ArtifactCameraLogic.SetDel(OnMoveStart, OnMoveEnd);
            ArtifactCameraLogic.SetObjActive();
        }
        // Cleared so that the arrow handlers cannot act on an artifact from the previous class
        // before the next move ends.
        CurTarget = null;
        SetButtonUnEnable(nClassId - 1);
        SetTitleTrue(nClassId - 1);
        // The flag tells the camera whether an activation is pending for this class.
        ArtifactCameraLogic.Init(nClassId, ActiveId > 0);
    }

    /// <summary>
    /// 切换按钮
    /// 1.表示剑魂
    /// 2.表示箭魂
    /// 3.表示枪魂
    /// 4.表示魔魂
    /// </summary>
    /// <param name="nIndex"></param>
    private void SetButtonUnEnable(int nIndex)
    {
        // For each tab: the selected one is disabled and shows "Height", the others show "Normal",
        // and "NoOpen" marks tabs whose function flag is off. E.g. nIndex 2 selects class 3, whose
        // "Height" stays hidden if the blind box is closed.
        for (int i = 0; i < BtnList.Length; ++i)
        {
			m_isOpenCurBtn = true;
			int index = i + 1;
			if(index == 3)
			{
				if(!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (int)FunctionOpenType.Open_ShenBingBox))
				{
					m_isOpenCurBtn = false;
				}
			}
			else if(index == 4)
			{
				if(!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (int)FunctionOpenType.NewOneAwaken))
				{
					m_isOpenCurBtn = false;
				}
			}else if(index == 5)
            {
                if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (int)FunctionOpenType.Open_CarryHeroArtifact))
                {
                    m_isOpenCurBtn = false;
                }
            }

            bool normalFlag = !(i == nIndex);
            BtnList[i].isEnabled = normalFlag;
            Transform normal = BtnList[i].transform.Find("Normal");
            if (normal != null)
            {
                normal.gameObject.SetActive(normalFlag);
            }
            normal = BtnList[i].transform.Find("NoOpen");
            if(normal != null)
            {
                normal.gameObject.SetActive(!m_isOpenCurBtn);
            }
			normal = BtnList[i].transform.Find("Height");
			if(normal != null)
			{
				if(m_isOpenCurBtn)
					normal.gameObject.SetActive(!normalFlag);
				else
                    normal.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// 切换按钮中的文字
    /// </summary>
    /// <param name="nIndex"></param>
    private void SetTitleTrue(int nIndex)
    {
        for (int i = 0; i < TitleList.Length; ++i)
        {
            TitleList[i].SetActive(i == nIndex);
        }
    }

    private void SetPanel(int nId)
    {
        // An unknown id keeps the current class and the previous CacheId, which can reopen an
        // older artifact's detail panel.
        Shark.FB_ArtifactBase data = FB_ArtifactBaseProvider.Instance.GetDataById(nId);
        if (data != null)
        {
            CurClassId = data.Class;
            CacheId = nId;
        }

        // The blind-box button follows the same rule as in Start and ActiveEnd: visible only for
        // class 3 with the function open.
        if (CurClassId == 3)
        {
            if (BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (int)FunctionOpenType.Open_ShenBingBox))
            {
                m_buyShenBingBoxGo.SetActive(true);
            }
        }
        else
        {
            m_buyShenBingBoxGo.SetActive(false);
        }
        InitPanel();
        if (CacheId > 0)
        {
            OnSwitchUnit(CacheId);
        }
    }

    /// <summary>
    /// 新获得圣兵时跳转界面等级提升界面
    /// </summary>
    /// <param name="nId"></param>
    private void SetLevelUpPanel(int nId)
    {
        // Ignored during the showcase so it cannot cut into the activation animation.
        if(IsActveArtifact)
        {
            return;
        }
        Shark.FB_ArtifactBase data = FB_ArtifactBaseProvider.Instance.GetDataById(nId);
        if (data != null)
        {
            CurClassId = data.Class;
            CacheId = nId;
        }
        InitPanel();
        if (CacheId > 0)
        {
            OnSwitchUnit(CacheId);

            //新增解锁剑魂数据揭晓后直接打开神器升级界面
            if(data != null && data.Class == 1)
            {
                if(ArtifactData.GetArtifactUnitById(CacheId) != null)
                {
                    UnitLogic.OnLevelUpTabBtnClick();
                }
            }
        }
    }

    /// <summary>
    /// Sets ladder marker states for one artifact: Select when owned, Arrow when also carried,
    /// Begin for the ladder-begin id, and End for unowned entries that are not the begin id.
    /// CombatRoot is always hidden.
    /// </summary>
    private void ResetLadderItem(Transform trans, CombatShow m_CombatShow, int nId)
    {
        Shark.FB_ArtifactBase data = FB_ArtifactBaseProvider.Instance.GetDataById(nId);
        if (data == null)
        {
            return;
        }
        Shark.SMDArtifactUnit curData = ArtifactData.GetArtifactUnitById(nId);
        int nBeginId = ArtifactData.GetLadderBeginArtifactId();

        Transform Select = trans.Find("Select");
        if(Select != null)
        {
            Select.gameObject.SetActive(curData != null);
            if (curData != null)
            {
                Transform Arrow = Select.Find("Arrow");
                if (Arrow != null)
                {
                    Arrow.gameObject.SetActive(ArtifactData.IsSelectArtifact(nId));
                }
            }
        }

        Select = trans.Find("CombatRoot");
        if (Select != null)
        {
            Select.gameObject.SetActive(false);
        }

        Select = trans.Find("Begin");
        if(Select != null)
        {
            Select.gameObject.SetActive(nBeginId == nId);
        }

        Select = trans.Find("End");
        if (Select != null)
        {
            Select.gameObject.SetActive(curData == null && nBeginId != nId);
        }
    }

    /// <summary>
    /// Sets the selection before opening the detail panel because OnArtifactUnitBtnClick reads
    /// CurSelectId.
    /// </summary>
    private void OnSwitchUnit(int nId)
    {
        CurSelectId = nId;
        OnArtifactUnitBtnClick();
    }

    /// <summary>
    /// 禁止正在滑动中的按钮响应
    /// </summary>
    /// <returns></returns>
    private bool CanNotClick()
    {
        // Both states must be clear before any button reacts.
        return isClicked || IsActveArtifact ;
    }

	/// <summary>
	/// 显示激活后的特效
	/// </summary>
	private void ShowActiveEffect()
    {
        // Switches to the activated artifact's class first, then either plays the animated
        // showcase or just jumps the camera when the id came from the UI cache.
        Shark.FB_ArtifactBase data = FB_ArtifactBaseProvider.Instance.GetDataById(ActiveId);
        if (data == null)
        {
            return;
        }
        CurClassId = data.Class;
        InitPanel();
        if (IsActveArtifact)
        {
            AddAndProcessCoroutine(ShowActive());
            return;
        }

        ArtifactCameraLogic.QuickMoveTo(ActiveId);
    }

    /// <summary>
    /// 显示激活后的神兵特效
    /// </summary>
    /// <returns></returns>
    private IEnumerator ShowActive()
	{
        m_buyShenBingBoxGo.SetActive(false);
        AlphaStart.PlayForward();
        AlphaStart.ResetToBeginning();
        ArtifactCameraLogic.SetModelDisappear(ActiveId,true);
        ArtifactCameraLogic.ActiveMoveTo(ActiveId);
        yield return new WaitForSeconds(1f);
        ArtifactCameraLogic.SetModelActive(ActiveId);

        yield return new WaitForSeconds(0.8f);
        if(ActiveEffect != null)
        {
            ActiveEffect.SetActive(true);
        }
        GameManager.gameManager.SoundManager.PlaySoundEffect(GD.EResourceDefine.MUSIC_UI_22020, 1f);

        yield return new WaitForSeconds(1f);
        ArtifactCameraLogic.SetGray(false);
        
        yield return new WaitForSeconds(1f);
        ActiveEnd();
    }

    /// <summary>
    /// Undoes the showcase state and clears ShowArtifactId so the activation plays only once.
    /// </summary>
    private void ActiveEnd()
	{
        ActiveEffect.SetActive(false);
        AlphaStart.PlayReverse();
        AlphaStart.ResetToBeginning();
        ArtifactCameraLogic.SetModelDisappear(ActiveId, false);
        IsActveArtifact = false;
        ActiveId = -1;
        ArtifactData.ShowArtifactId = -1;

        if (CurClassId == 3)
        {
            if (BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (int)FunctionOpenType.Open_ShenBingBox))
            {
                m_buyShenBingBoxGo.SetActive(true);
            }
        }
        else
        {
            m_buyShenBingBoxGo.SetActive(false);
        }
    }

    /// <summary>
    /// 刷新界面上按钮红点
    /// </summary>
    private void UpdateBtnRedPoint()
    {
        // Red point slot i stands for class i + 1, matching the tab order.
        for (int i = 0; i < BtnRedPoint.Length; ++i)
        {
            BtnRedPoint[i].SetActive(ArtifactData.CanClassShowRedPoint(i + 1));
        }
    }
    //static function
    public static void OnOpenUI(bool bSucc, object[] param)
    {
        // param[0] must hold a boxed int artifact id; the event reaches SetPanel only while an
        // instance has it registered.
        CEventManager.Instance.FireEvent(EEventType.Event_IntegralItemBtnClick, (int)param[0]);
    }

    public static void ShowLevelUpPanel(bool bSucc, object[] param)
    {
        // Same contract as OnOpenUI, but it routes to SetLevelUpPanel.
        CEventManager.Instance.FireEvent(EEventType.Event_ShowArtifactLevelUpPanel, (int)param[0]);
    }

    private void GetNewShenbingEffect()
    {
        // Setting the flag first makes ShowActiveEffect take the coroutine path rather than a
        // quick jump.
        IsActveArtifact = true;
        ShowActiveEffect();
    }

    /// <summary>
    /// 显示或隐藏关闭按钮
    /// </summary>
    /// <param name="bShow"></param>
    void ShowCloseBtn(bool bShow)
    {
        // Exactly one close button is visible: the screen close on the main view, the detail close
        // while the detail panel is open.
        CloseBtn.gameObject.SetActive(bShow);
        CloseUnitBtn.gameObject.SetActive(!bShow);
    }

    #region 神兵盲盒
    void OnClickBuyShenBingBox()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(GD.EResourceDefine.MUSIC_UI_22021, 1f);
        // The helper check can stop the purchase before the limit flag is consulted.
        if (Utils.IsInOtherWorld(true))
            return;
        if(m_canShowShenBingBuyPanel)
        {
            UIManager.ShowUI(508);
        }
        else
        {
            MessageTipManager.ShowTips(2002343);
        }
    }
    //刷新神兵盲盒时间
    void UpdateShenBingBoxTime()
    {
        // When the limit is reached, it shows the countdown to the next day and blocks the buy
        // panel; otherwise it shows "bought/limit" with a color tag that depends on whether the
        // limit is reached.
        Shark.FB_RMB vItemData = FB_RMBProvider.Instance.GetDataById(m_BuyGiftBoxRMBID);
        if(vItemData == null)
        {
            return;
        }
        int nMaxNum = -1;
        int nNowNum = -1;
        if (!CanBuyItemByRefresh(vItemData, out nMaxNum, out nNowNum))
        {
            m_canShowShenBingBuyPanel = false;
            m_shenBingBoxTiemLimit.gameObject.SetActive(true);
            m_shenBingBoxLimitDesc.gameObject.SetActive(false);
            // Server time is in milliseconds, so multiplying by TicksPerMillisecond turns it into
            // DateTime ticks.
            DateTime serverTime = new DateTime(ServerTimeHelper.CurServerTime * TimeSpan.TicksPerMillisecond);
            TimeSpan span = serverTime - serverTime;
            span = GetNextDayDate() - serverTime;
            SetTimeByLabel(m_shenBingBoxTiemLimit.GetComponent<UILabel>(), span);
            return;
        }
        else
        {
            m_canShowShenBingBuyPanel = true;
            m_shenBingBoxTiemLimit.gameObject.SetActive(false);
            m_shenBingBoxLimitDesc.gameObject.SetActive(true);
        }
        string sColor = "";
        if(nNowNum < nMaxNum)
        {
            sColor = "[5FFFB9]";
        }
        else
        {
            sColor = "[FF5D6B]";
        }
        m_shenBingBoxLimitDesc.text = StrDictionary.GetClientDictionaryString(2002342, (sColor + nNowNum), nMaxNum);
    }

    /// <summary>
    /// Strips minutes, hours and seconds and adds one day; e.g. 14:25:30 becomes 00:00:00 of the
    /// next day, with any sub-second part kept.
    /// </summary>
    private DateTime GetNextDayDate()
    {
        DateTime serverTime = new DateTime(ServerTimeHelper.CurServerTime * TimeSpan.TicksPerMillisecond);
        serverTime = serverTime.AddMinutes(-serverTime.Minute);
        serverTime = serverTime.AddHours(-serverTime.Hour);
        serverTime = serverTime.AddSeconds(-serverTime.Second);
        return serverTime.AddDays(1);
    }

    private void SetTimeByLabel(UILabel vLabel, TimeSpan vTimeSpan)
    {
        // Spans of a day or more use a dictionary string with the day count; shorter ones print
        // HH:MM:SS, e.g. 5 h 3 min 7 s gives "05:03:07".
        if (vTimeSpan.Days >= 1)
        {
            vLabel.text = StrDictionary.GetClientDictionaryString(64004, vTimeSpan.Days);
        }
        else
        {
            // The builder comes from a shared pool and is returned right after use, so it must not
            // be kept.
            StringBuilder mbr = MyStrBuilder.Get();
            mbr.Append(vTimeSpan.Hours.ToString("00"));
            mbr.Append(":");
            mbr.Append(vTimeSpan.Minutes.ToString("00"));
            mbr.Append(":");
            mbr.Append(vTimeSpan.Seconds.ToString("00"));
            string resultText = mbr.ToString();
            MyStrBuilder.Recycle(mbr);
            vLabel.text = resultText;
        }
    }

    /// <summary>
    /// Returns false with both counts at zero when the row has no mission-data slot. Otherwise
    /// MaxNum is the row limit, and the count is the last two decimal digits of the stored value,
    /// used only when value / 100 equals the current day's refresh stamp.
    /// </summary>
    bool CanBuyItemByRefresh(Shark.FB_RMB vCurRMB, out int MaxNum, out int NowNum)
    {
        int MissionData = -1;
        int LastRefreshTime = -1;
        MaxNum = 0;
        NowNum = 0;
        if (vCurRMB.MDId < 0)
        {
            return false;
        }
        MaxNum = vCurRMB.LimitValue;
        MissionData = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)vCurRMB.MDId);
        LastRefreshTime = TimeCheckHelp.CheckRefreshTime(MissionData / 1000, ERefreshType.Day);

        // E.g. a stored value of 123456789 gives stamp 1234567 and count 89; a stale stamp leaves
        // NowNum at 0 and purchase allowed.
        if (MissionData / 100 == LastRefreshTime)
        {
            NowNum = MissionData % 100;
            if (MissionData % 100 >= vCurRMB.LimitValue)
            {
                return false;
            }
        }

        return true;
    }
    #endregion
}
