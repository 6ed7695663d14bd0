#if (UNITY_IOS || UNITY_ANDROID)
using ILRuntime.CLR.TypeSystem;
using ILRuntime.CLR.Method;
using ILRuntime.Runtime.Enviorment;
using ILRuntime.Runtime.Intepreter;
using ILRuntime.Runtime.Stack;
#endif
using Shark;
using System.Collections;
using System.Collections.Generic;
using Games.Item;
using Games.FakeObject;
using Games.LogicObj;
using UnityEngine;

public partial class FittingMainLogic : ComponentBase
{
    #region data
    private FittingTypeSelect m_FittingTypeSelect;
    private FittingItemSelect m_FittingItemSelect;
    private FittingDyeLogic m_FittingDyeLogic;
    private AvatarSaveTipLogic m_AvatarSaveTipLogic;
    private FittingDesc m_FittingDesc;
    private TweenPosition m_Tween;
    private UISprite m_Arrow;
    private GameObject m_RightPanel;
    private GameObject m_Mask;
    private UILabel m_AvatarLevelLabel;
    private UIProgressBar m_AvatarExpBar;
    private UILabel m_AvatarExpLabel;
    private UILabel m_CombatValue;

    private GameObject LevelUpPanel;
    private GameObject LevelUpRedPoint;
    private UILabel LevelLabel;
    private UIProgressBar LevelExpBar;
    private UISprite LevelExpSp;
    private Transform LevelExpEffectParent;
    private UILabel LevelExpLabel;
    private Transform[] LevelCurAttrList;
    private Transform LevelCurAttrPanel;
    private Transform[] LevelNextAttrList;
    private GameObject LevelNextAttrPanel;
    private UILabel LevelDesc;
    private GameObject LevelUpPanelButtons;
    private GameObject LevelUpPanelMaxSp;
    private GameObject DecomposeRedPoint;
    private GameObject DecomposePanel;
    private UIGrid DecomposeList;
    private Transform DecomposeListTr;
    private UIScrollView DecomposeScrollView;
    private GameObject DecomposeItemPrefab;
    private UILabel DecomposeDesc;
    private UILabel DecomposeExp;
    private GameObject DecomposeEffectPrefab;
    private Transform DecomposeEffectParent;
    private GameObject RideMountBtn;
    private GameObject UnRideMountBtn;

    private GameObject FitPanel;
    private GameObject m_AllSelectSp;
    private UICommonTitle m_ComTitle;
    private FreeViewCameraLogic m_PhotoEffectPanel;
    private GameObject m_FitMainPanel;
    private GameObject m_AvatarPanel;
    private TweenPosition m_AvatarPanelTween;
    private GameObject m_BottomObjs;
    private TweenPosition m_BottomTween;
    private GameObject m_LeftObjs;
    private TweenPosition m_LeftTween;
    private GameObject m_CloseFitMainPanelBtn;
    private TweenPosition m_CloseBtnTween;
    private UIButton m_BtnSave;
    private const float fduration = 0.4f;
    private float m_AddExpSpeed;
    private int m_OldLevel;
    private int m_OldExp;
    private FB_PlayerSkinLevelUp m_LevelUpdata;
    private bool m_IsShowExpEffect;
    private GameObject m_LevelUpExpEffect;
    private Dictionary<EFittingType, List<FittingNode>> m_FittingData = new Dictionary<EFittingType, List<FittingNode>>();
    private TweenRotation m_ArrowTween;
    private float MaxLevelUpOffsetX = -40f;
    private int DecomposeDefaultCount = 50;
    private bool initDecomposePanel;
    private GameObject DecomposeEffect;
    private List<CItem> DecomposeItemList = new List<CItem>();
    //衣服颜色过渡效果
    private const float OutPower = 60f;
    private float m_fOutPower = 60f;
    private float m_fVel;
    private bool bChangeEffect;
    private List<Renderer> m_Renders = new List<Renderer>();
    private GameObject m_rongYaoAwakeRedPoint;
    private UIButton m_KneadFaceBtn;
    private bool m_isAllSelect;
    private Games.FakeObject.FakeObject m_Fakeobj
    {
        get
        {
            return Singleton<FittingManager>.Instance.Fakeobj;
        }
    }
    public FittingNode CurrentFittingNode
    {
        get
        {
            return Singleton<FittingManager>.Instance.CurrentFittingNode;
        }
    }
    private AvatarData AvatarData
    {
        get
        {
            return GameManager.gameManager.PlayerDataPool.AvatarData;
        }
    }
    private Obj_MainPlayer vMainPlayer
    {
        get
        {
            return Singleton<ObjManager>.Instance.MainPlayer;
        }
    }
    #endregion

    #region Init
    public override void Awake()
    {
        CEventManager.Instance.FireEvent(EEventType.Event_CloseBigSkilEffect);
        InitAttr();
        FittingManager.Instance.InitParams(false);
        GameManager.gameManager.PlayerDataPool.AvatarData.AddUnGetAvatar();
        FittingManager.Instance.RefreshTryIds();
        InitFittingDict();

        m_FittingTypeSelect.Init(this);
        InitAvatarLevelPanel();

        DecomposeEffect = Instantiate<GameObject>(DecomposeEffectPrefab, DecomposeEffectParent);
        DecomposeEffect.SetActive(false);
        m_FitMainPanel.SetActive(true);
        m_PhotoEffectPanel.gameObject.SetActive(false);
        ResetRedPoint();

        OnEnable();
        Start();

        CreateUpdateTimer(UpdateTimerType.FRAME);
    }

	private void InitAttr()
    {
        m_FittingTypeSelect = CheckAndAddComp<FittingTypeSelect>(transform.Find("FitPanel/Left/LeftUE/TypeSelect").gameObject);
        m_FittingDesc = CheckAndAddComp<FittingDesc>(transform.Find("FitPanel/Right/UE/RightPanel/FitPanel/FittingDesc").gameObject);

        m_FittingDesc.InitMainLogic(this);
        m_FittingItemSelect = CheckAndAddComp<FittingItemSelect>(transform.Find("FitPanel/Right/UE/RightPanel/FitPanel/SelectPanel").gameObject);
        m_FittingDyeLogic = CheckAndAddComp<FittingDyeLogic>(transform.Find("FitPanel/Right/UE/RightPanel/DyePanel").gameObject);
        m_Tween = transform.Find("FitPanel/Right/UE").GetComponent<TweenPosition>();
        m_Arrow = transform.Find("FitPanel/Right/UE/ArrowBg/Arrow").GetComponent<UISprite>();

        m_AvatarLevelLabel = transform.Find("FitPanel/TopLeft/AvatarPanel/AvatarLabel/AvatarLevel").GetComponent<UILabel>();
        m_AvatarExpLabel = transform.Find("FitPanel/TopLeft/AvatarPanel/Exp/ExpLabel").GetComponent<UILabel>();
        m_CombatValue = transform.Find("FitPanel/TopLeft/AvatarPanel/AvatarCombat/CombatNum").GetComponent<UILabel>();

        LevelUpPanel = transform.Find("FitPanel/Center/LevelPanel").gameObject;
        LevelUpRedPoint = transform.Find("FitPanel/TopLeft/AvatarPanel/LevelUp/RedPoint").gameObject;
        LevelLabel = transform.Find("FitPanel/Center/LevelPanel/Bg/AvatarLevel/Level").GetComponent<UILabel>();
        LevelExpSp = transform.Find("FitPanel/Center/LevelPanel/Bg/AvatarLevel/Exp/CurExp").GetComponent<UISprite>();
        LevelExpLabel = transform.Find("FitPanel/Center/LevelPanel/Bg/AvatarLevel/Exp/ExpLabel").GetComponent<UILabel>();
        LevelNextAttrPanel = transform.Find("FitPanel/Center/LevelPanel/Bg/AttrPanel/NextAttrList").gameObject;
        LevelDesc = transform.Find("FitPanel/Center/LevelPanel/Bg/Desc").GetComponent<UILabel>();
        DecomposeRedPoint = transform.Find("FitPanel/Center/LevelPanel/Bg/Button/DecomposeBtn/RedPoint").gameObject;
        DecomposePanel = transform.Find("FitPanel/Center/Decompose").gameObject;
        DecomposeList = transform.Find("FitPanel/Center/Decompose/Bg/DecomposeBg/Scroll View/ItemList").GetComponent<UIGrid>();
        DecomposeListTr = DecomposeList.transform;
        DecomposeDesc = transform.Find("FitPanel/Center/Decompose/Bg/DescBg/Desc").GetComponent<UILabel>();
        DecomposeExp = transform.Find("FitPanel/Center/Decompose/Bg/Exp").GetComponent<UILabel>();
        RideMountBtn = transform.Find("FitPanel/Bottom/BottomUE/RideBtn").gameObject;
        UnRideMountBtn = transform.Find("FitPanel/Bottom/BottomUE/UnRideBtn").gameObject;
        FitPanel = transform.Find("FitPanel/Right/UE/RightPanel/FitPanel").gameObject;
        m_AllSelectSp = transform.Find("FitPanel/Center/Decompose/Bg/AllSelectBtn/AllSelectSp").gameObject;

        /***********************换一批摄影***********************/
        m_FitMainPanel = transform.Find("FitPanel").gameObject;
        /////////////////以下部分初始化//////////
        m_AvatarPanel = transform.Find("FitPanel/TopLeft/AvatarPanel").gameObject;
        m_BottomObjs = transform.Find("FitPanel/Bottom/BottomUE").gameObject;
        m_LeftObjs = transform.Find("FitPanel/Left/LeftUE").gameObject;
        m_CloseFitMainPanelBtn = transform.Find("FitPanel/TopRight/CloseButton").gameObject;
        /***********************换一批摄影***********************/

        InitAttribute();
    }

    private void InitAttribute()
    {
        var attrList = GetAttrList();
        m_LevelUpExpEffect = attrList.m_lstGameObj[0];
        LevelCurAttrList = new Transform[3];
        LevelCurAttrList[0] = attrList.m_lstGameObj[1].transform;
        LevelCurAttrList[1] = attrList.m_lstGameObj[2].transform;
        LevelCurAttrList[2] = attrList.m_lstGameObj[3].transform;
        LevelCurAttrPanel = attrList.m_lstGameObj[4].transform;
        LevelNextAttrList = new Transform[3];
        LevelNextAttrList[0] = attrList.m_lstGameObj[5].transform;
        LevelNextAttrList[1] = attrList.m_lstGameObj[6].transform;
        LevelNextAttrList[2] = attrList.m_lstGameObj[7].transform;
        DecomposeScrollView = attrList.m_lstGameObj[8].GetComponent<UIScrollView>();
        DecomposeItemPrefab = attrList.m_lstGameObj[9];
        DecomposeEffectPrefab = attrList.m_lstGameObj[10];
        DecomposeEffectParent = attrList.m_lstGameObj[11].transform;
        m_ComTitle = CheckAndAddComp<UICommonTitle>(attrList.m_lstGameObj[12]);
        m_PhotoEffectPanel = CheckAndAddComp<FreeViewCameraLogic>(attrList.m_lstGameObj[13],false);//换一批摄影
        LevelExpEffectParent = attrList.m_lstGameObj[14].transform;
        m_AvatarSaveTipLogic = CheckAndAddComp<AvatarSaveTipLogic>(attrList.m_lstGameObj[15]);
        m_AvatarExpBar = attrList.m_lstGameObj[16].GetComponent<UIProgressBar>();
        LevelExpBar = attrList.m_lstGameObj[17].GetComponent<UIProgressBar>();
        m_RightPanel = attrList.m_lstGameObj[18];
        m_Mask = attrList.m_lstGameObj[19];
        LevelUpPanelMaxSp = attrList.m_lstGameObj[20];
        LevelUpPanelButtons = attrList.m_lstGameObj[21];
        m_rongYaoAwakeRedPoint = attrList.m_lstGameObj[22];

        m_BtnSave = attrList.m_lstUIButton[0];
        m_BtnSave.onClick.Add(new EventDelegate(OnSaveClick));
        attrList.m_lstUIButton[1].onClick.Add(new EventDelegate(OnSaveColorClick));
        attrList.m_lstUIButton[2].onClick.Clear();
        attrList.m_lstUIButton[2].onClick.Add(new EventDelegate(OnRerurnBtnClick));//返回按钮
        attrList.m_lstUIButton[3].onClick.Add(new EventDelegate(OnResetClick));
        attrList.m_lstUIButton[4].onClick.Add(new EventDelegate(OnCameraShotOnClick));//相机按钮
        attrList.m_lstUIButton[5].onClick.Add(new EventDelegate(OnRideMountBtnClick));
        attrList.m_lstUIButton[6].onClick.Add(new EventDelegate(OnUnRideMountBtnClick));
        attrList.m_lstUIButton[7].onClick.Add(new EventDelegate(OnFittingClose));
        attrList.m_lstUIButton[8].onClick.Add(new EventDelegate(OnShowDecomposeBtnClick));
        attrList.m_lstUIButton[9].onClick.Add(new EventDelegate(OnShopBtnClick));
        attrList.m_lstUIButton[10].onClick.Add(new EventDelegate(OnCloseDecomposePanelBtnClick));
        attrList.m_lstUIButton[11].onClick.Add(new EventDelegate(OnDecomposeBtnClick));
        attrList.m_lstUIButton[12].onClick.Add(new EventDelegate(OnDecomposeAllSelectBtnClick));
        attrList.m_lstUIButton[13].onClick.Add(new EventDelegate(OnLevelUpPanelBtnClick));
        attrList.m_lstUIButton[14].onClick.Add(new EventDelegate(OnGotoKneadFacePanel));
        attrList.m_lstUIButton[15].onClick.Add(new EventDelegate(OnCloseLevelUpPanelBtnClick));
        attrList.m_lstUIButton[16].gameObject.SetActive(BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen,(int)EFunctionOpen.Decoration_Suit_List));
        attrList.m_lstUIButton[16].onClick.Add(new EventDelegate(OnCollectSuitBtnClick));
        attrList.m_lstUIButton[17].gameObject.SetActive(BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (int)EFunctionOpen.Decoration_Awake_List));
        attrList.m_lstUIButton[17].onClick.Add(new EventDelegate(OnRongYaoAwakeBtnClick));
        m_KneadFaceBtn = attrList.m_lstUIButton[14];

        m_Arrow.gameObject.GetComponent<UIButton>().onClick.Add(new EventDelegate(ArrowOnClick));
    }

    private void Start()
    {
        InitAllTween();
    }

    public override void OnEnable()
    {
        OnInit();
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateFittingView, UpdateFittingView);
        CEventManager.Instance.RegisterEvent<int, int>(EEventType.Event_UpdateFittingNode, UpdateFittingNode);
        CEventManager.Instance.RegisterEvent<bool>(EEventType.Event_AddAvatarExp, OnLevelUp);
        CEventManager.Instance.RegisterEvent(EEventType.Event_ShowAvatarDecomposePanel, JumpDecomposePanel);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateAvatarRedPoint, ResetRedPoint);
        CEventManager.Instance.FireEvent(EEventType.Event_CloseHpEffect);
        CEventManager.Instance.FireEvent(EEventType.Event_CloseOrOpenNpcPaoPaoRoot, false);//关闭泡泡
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateFittingView, UpdateFittingView);
        CEventManager.Instance.UnRegisterEvent<int, int>(EEventType.Event_UpdateFittingNode, UpdateFittingNode);
        CEventManager.Instance.UnRegisterEvent<bool>(EEventType.Event_AddAvatarExp, OnLevelUp);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_ShowAvatarDecomposePanel, JumpDecomposePanel);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateAvatarRedPoint, ResetRedPoint);
        CEventManager.Instance.FireEvent(EEventType.Event_CloseOrOpenNpcPaoPaoRoot, true);//打开泡泡
        DecomposeEffect.SetActive(false);
        if (Singleton<ObjManager>.Instance.MainPlayer != null)
        {
            CEventManager.Instance.FireEvent(EEventType.Event_ShowHpEffect);
        }
    }
    #endregion

    #region logic
    public override void Update()
    {
        UpdateExpEffect();
        UpdateChangeEffect();
    }

    public override void OnDestroy()
    {
        OnDisable();
        ResetChangeEffect();
        if (FittingManager.Instance.IsNeedReset)
        {
            FittingManager.Instance.DestroyFakeObj(true);
            FittingManager.Instance.ResetAllState();
        }
        else
        {
            //保留当前形象
            FittingManager.Instance.SetCacheColor(m_FittingDyeLogic.AvatarPart);
            FittingManager.Instance.DestroyFakeObj(false);
        }
        FittingManager.Instance.CloseFittingCamera();

        GameManager.gameManager.UpAndRedPointManager.CheckAvatar();
    }

    public void OnFittingClose()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22002);
        FittingManager.Instance.InitParams(true);
        FittingManager.Instance.HideFittingUI();
        FittingManager.Instance.CloseFittingCamera();
    }

    //根据当前的试衣部位和selection，布置界面显示
    private void OnInit()
    {
        //init 右边的描述界面
        if (CurrentFittingNode != null)
        {
            m_FittingDesc.Init(CurrentFittingNode);
        }
        AddAndProcessCoroutine(SetFittingViewStatusEx(FittingManager.Instance.CurrentFittingViewStatus));
        ResetRideBtn();
    }

    public void OnTypeSelectClick(EFittingType eFittingType)
    {
        if (m_FittingData.ContainsKey(eFittingType))
        {
            ResetChangeEffect();
            Singleton<FittingManager>.Instance.CurrentFittingType = eFittingType;
            SetFittingViewStatus(EFittingViewStatus.Fitting);
        }
    }

    private void InitFittingDict()
    {
        var dataList = FB_FittingBaseProvider.Instance.ListData;
        for (int i = 0; i < dataList.Count; ++i)
        {
            var dataNode = dataList[i];
            if (dataNode == null || FittingTool.IsOccupationLimit(dataNode) || !dataNode.Appearance)
            {
                continue;
            }
            EFittingType type = (EFittingType)dataNode.Type;
            List<FittingNode> nodeData;
            if (m_FittingData.ContainsKey(type))
            {
                nodeData = m_FittingData[type];
            }
            else
            {
                nodeData = new List<FittingNode>();
                m_FittingData[type] = nodeData;
            }
            FittingNode fittingNode = FittingTool.CreateFittingNode(dataNode.Id);
            if (CurrentFittingNode != null && CurrentFittingNode.Id == fittingNode.Id)
            {
                Singleton<FittingManager>.Instance.CurrentFittingNode = fittingNode;
            }
            nodeData.Add(fittingNode);
        }

        foreach (var item in m_FittingData.Values)
        {
            if (item != null)
            {
                item.Sort((x, y) =>
                {
                    return FittingSortComparer(x, y);
                });
            }
        }
    }

    public void OnResetClick()
    {
        GameManager.Instance.SoundManager.PlaySoundEffect(22021);
        FittingManager.Instance.Reset(false);
        UpdateFittingView();
        ResetRideBtn();
    }

    private void UpdateFittingView()
    {
        if (FittingManager.Instance.CurrentFittingViewStatus == EFittingViewStatus.Dye)
        {
            m_FittingDyeLogic.Init(FittingManager.Instance.CurrentDyeType, CurrentFittingNode);
        }
        else if (FittingManager.Instance.CurrentFittingViewStatus == EFittingViewStatus.Fitting)
        {
            m_FittingItemSelect.Init(this, m_FittingData[FittingManager.Instance.CurrentFittingType]);
        }
    }

    private void UpdateFittingNode(int nFittingType,int nFittingId)
    {
        EFittingType eType = (EFittingType)nFittingType;
        if (m_FittingData.ContainsKey(eType))
        {
            List<FittingNode> nodeData = m_FittingData[eType];
            if (nodeData != null && nodeData.Count > 0)
            {
                for (int i = 0; i < nodeData.Count; i++)
                {
                    var item = nodeData[i];
                    if (item != null)
                    {
                        item.IsEquip = false;
                        if (item.Id == nFittingId)
                        {
                            item.IsEquip = true;
                        }
                    }
                }
            }
        }
    }

    public void OnSaveColorClick()
    {
        //染色按钮点击播放音效
        GameManager.Instance.SoundManager.PlaySoundEffect(22021);
        if (!FittingManager.Instance.HasChanged(m_FittingDyeLogic.AvatarPart))
        {
            MessageTipManager.ShowTips(8812);
            return;
        }
        var AvatarPart = m_FittingDyeLogic.AvatarPart;
        if (AvatarPart != null)
        {
            if (!FittingTool.CheckColorUnLocked(AvatarPart.ColorId) && AvatarPart.ColorOpt == EColorOptType.ColorChanged)
            {
                var partNode = FB_PlayerSkinPartProvider.Instance.GetDataById(AvatarPart.PartId);
                if (partNode != null)
                {
                    MessageTipManager.ShowTips(8808, partNode.Name);
                }
                return;
            }
            else if (!m_FittingDyeLogic.IsDyeItemEnough())
            {
                ShowNeedItemTip(m_FittingDyeLogic.m_nCostItemId);
                return;
            }

            if (AvatarPart.ColorOpt == EColorOptType.ColorChanged)
            {
                //如果是任意颜色，则查看是否已经有完全一样的颜色，如果有，则使用该颜色
                for (int cIndex = 0; cIndex < AvatarPart.ColorList.Count; cIndex++)
                {
                    if(AvatarPart.ColorList[cIndex].Color == AvatarPart.Color)
                    {
                        AvatarPart.SelectIndex = cIndex;
                        AvatarPart.ColorOpt = EColorOptType.IndexChanged;
                        SendDyeMsg(AvatarPart, AvatarPart.SelectIndex);
                        return;
                    }
                }

                int nSelectIndex = AvatarPart.GetEmptyColorIndex();
                if (nSelectIndex == -1)
                {
                    ShowColorIndexTip();
                }
                else
                {
                    SendDyeMsg(AvatarPart, nSelectIndex);
                }
            }
            else
            {
                SendDyeMsg(AvatarPart, AvatarPart.SelectIndex);
            }
        }
    }
    public void OnSaveClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);

        //没有任何修改的衣服，没必要存储该衣服
        if (!FittingManager.Instance.HasChanged(m_FittingDyeLogic.AvatarPart))
        {
            MessageTipManager.ShowTips(8812);
            return;
        }

        var node = CurrentFittingNode;
        var data = FB_FittingBaseProvider.Instance.GetDataById(node.Id);
        if (data != null)
        {
            if (node.UnGet)
            {
                MessageTipManager.ShowTips(8809, data.Name);
                return;
            }
            var type = (EFittingType)data.Type;
            switch (type)
            {
                case EFittingType.Dress:// 上装
                case EFittingType.Leg:// 下装
                case EFittingType.Hair:// 发型
                    if (FittingManager.Instance.CurrentFittingViewStatus == EFittingViewStatus.Dye)
                    {
                        var AvatarPart = m_FittingDyeLogic.AvatarPart;
                        if (AvatarPart != null)
                        {
                            if (!FittingTool.CheckColorUnLocked(AvatarPart.ColorId) && AvatarPart.ColorOpt == EColorOptType.ColorChanged)
                            {
                                var partNode = FB_PlayerSkinPartProvider.Instance.GetDataById(AvatarPart.PartId);
                                if (partNode != null)
                                {
                                    MessageTipManager.ShowTips(8808, partNode.Name);
                                }
                                return;
                            }
                            else if (!m_FittingDyeLogic.IsDyeItemEnough())
                            {
                                ShowNeedItemTip(m_FittingDyeLogic.m_nCostItemId);
                                return;
                            }

                            if (AvatarPart.ColorOpt == EColorOptType.ColorChanged)
                            {
                                //如果是任意颜色，则查看是否已经有完全一样的颜色，如果有，则使用该颜色
                                for (int cIndex = 0; cIndex < AvatarPart.ColorList.Count; cIndex++)
                                {
                                    if (AvatarPart.ColorList[cIndex].Color == AvatarPart.Color)
                                    {
                                        AvatarPart.SelectIndex = cIndex;
                                        AvatarPart.ColorOpt = EColorOptType.IndexChanged;
                                        SendDyeMsg(AvatarPart, AvatarPart.SelectIndex);
                                        return;
                                    }
                                }

                                int nSelectIndex = AvatarPart.GetEmptyColorIndex();
                                if (nSelectIndex == -1)
                                {
                                    ShowColorIndexTip();
                                }
                                else
                                {
                                    SendDyeMsg(AvatarPart, nSelectIndex);
                                }
                            }
                            else
                            {
                                SendDyeMsg(AvatarPart, AvatarPart.SelectIndex);
                            }
                        }
                    }
                    else
                    {
                        SendFittingMsg();
                    }
                    break;
                case EFittingType.Ride:
                    var rideData = FB_PetMountProvider.Instance.GetDataById(node.Id);
                    if (rideData != null)
                    {
                        if (vMainPlayer != null && vMainPlayer.IsFlying && !rideData.FlyMount)//主角在飞行,主角坐骑需要下坐骑
                        {
                            vMainPlayer.UnMount();
                        }
                    }
                    SendFittingMountMsg(Singleton<FittingManager>.Instance.TryMountModelId);
                    break;
                default:
                    SendFittingMsg();
                    break;
            }
        }
    }

    private void ShowNeedItemTip(int nItemId)
    {
        var commonitem = FB_CommonItemProvider.Instance.GetDataById(nItemId);
        MessageTipManager.ShowTips(2126, commonitem.Name);
        var itemData = new CItem();
        itemData.ItemId = nItemId;
        itemData.ItemGuid = -1;
        UIRoot.list[0].transform.InverseTransformPoint(m_BtnSave.transform.position);
    }

    public void ShowColorIndexTip()
    {
        m_AvatarSaveTipLogic.Show(m_FittingDyeLogic.AvatarPart, SendDyeMsg);
    }

    private void SendFittingMsg()
    {
        var data = FB_FittingBaseProvider.Instance.GetDataById(CurrentFittingNode.Id);
        if (data != null)
        {
            var req = new CG_SetAvatar_Ask();
            req.FittingType = data.Type;
            req.FittingId = data.Id;
            NetworkSystem.Instance.SendMessage(req);
        }
    }

    private void SendDyeMsg(AvatarPartUnit vPartUnit, int nSelectIndex)
    {
        var data = FB_FittingBaseProvider.Instance.GetDataById(CurrentFittingNode.Id);
        if (data != null)
        {
            var req = new CG_SetAvatar_Ask();
            if (vPartUnit.ColorOpt == EColorOptType.ColorChanged)
            {
                //实际显示颜色和数据颜色不符，此时任意颜色功能使用
                req.AvatarPartUnit = new SMDAvatarPartUnit();
                req.AvatarPartUnit.AvatarId = vPartUnit.AvatarId;
                req.AvatarPartUnit.PartId = vPartUnit.PartId;
                req.AvatarPartUnit.SelectIndex = nSelectIndex;

                var SMDAvatarPartColor = new SMDAvatarPartColor();
                SMDAvatarPartColor.ColorId = vPartUnit.ColorId;
                SMDAvatarPartColor.Color = vPartUnit.Color;
                req.AvatarPartUnit.Colors.Add(SMDAvatarPartColor);
            }
            else if (vPartUnit.ColorOpt == EColorOptType.IndexChanged)
            {
                req.AvatarPartUnit = new SMDAvatarPartUnit();
                req.AvatarPartUnit.AvatarId = vPartUnit.AvatarId;
                req.AvatarPartUnit.PartId = vPartUnit.PartId;
                req.AvatarPartUnit.SelectIndex = vPartUnit.SelectIndex;
            }
            req.FittingType = data.Type;
            req.FittingId = data.Id;
            NetworkSystem.Instance.SendMessage(req);
        }
    }

    private void SendFittingMountMsg(int nTryMountId)
    {
        var data = FB_FittingBaseProvider.Instance.GetDataById(CurrentFittingNode.Id);
        if (data != null && data.Type == (int)EFittingType.Ride)
        {
            var req = new CG_SetAvatar_Ask();
            req.FittingType = data.Type;
            req.FittingId = data.Id;
            req.IsRideMount = nTryMountId > 0;
            NetworkSystem.Instance.SendMessage(req);
        }
    }

    public void OnChangeToFittingClick()
    {
        FittingManager.Instance.CurrentFittingViewStatus = EFittingViewStatus.Fitting;
        SetFittingViewStatus(EFittingViewStatus.Fitting);
    }

    public void OnChangeToDyeClick()
    {
        FittingManager.Instance.CurrentFittingViewStatus = EFittingViewStatus.Dye;
        SetFittingViewStatus(EFittingViewStatus.Dye);
    }

    private void SetFittingViewStatus(EFittingViewStatus eFittingViewStatus)
    {
        FittingManager.Instance.CurrentFittingViewStatus = eFittingViewStatus;
        switch (eFittingViewStatus)
        {
            case EFittingViewStatus.Fitting:
                FitPanel.SetActive(true);
                m_FittingDyeLogic.gameObject.SetActive(false);
                m_FittingItemSelect.Init(this, m_FittingData[FittingManager.Instance.CurrentFittingType]);
                break;
            case EFittingViewStatus.Dye:
                if (CurrentFittingNode != null)
                {
                    FitPanel.SetActive(false);
                    m_FittingDyeLogic.gameObject.SetActive(true);
                    m_FittingDyeLogic.Init(FittingManager.Instance.CurrentDyeType, CurrentFittingNode);
                }
                break;
        }
    }

    private IEnumerator SetFittingViewStatusEx(EFittingViewStatus eFittingViewStatus)
    {
        FittingManager.Instance.CurrentFittingViewStatus = eFittingViewStatus;
        switch (eFittingViewStatus)
        {
            case EFittingViewStatus.Fitting:
                FitPanel.SetActive(true);
                m_FittingDyeLogic.gameObject.SetActive(false);
                yield return 0;
                m_FittingItemSelect.Init(this, m_FittingData[FittingManager.Instance.CurrentFittingType]);
                break;
            case EFittingViewStatus.Dye:
                if (CurrentFittingNode != null)
                {
                    FitPanel.SetActive(false);
                    m_FittingDyeLogic.gameObject.SetActive(true);
                    yield return 0;
                    m_FittingDyeLogic.Init(FittingManager.Instance.CurrentDyeType, CurrentFittingNode);
                }
                break;
        }
    }
    #region 培养
    public void OnLevelUpPanelBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        UIAnimationUtil.AddPopUIAnimation(1, LevelUpPanel, false);
        ShowLevelUpPanel();
    }

    private void OnCloseLevelUpPanelBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        LevelUpPanel.SetActive(false);
    }

    private void InitAvatarLevelPanel()
    {
        m_OldLevel = AvatarData.AvatarLevel;
        m_OldExp = AvatarData.AvatarExp;

        UIManager.SetLabel(m_AvatarLevelLabel, AvatarData.AvatarLevel.ToString());

        var data = FB_PlayerSkinLevelUpProvider.Instance.GetDataById(AvatarData.AvatarLevel);
        if (data == null)
        {
            return;
        }
        int nExp = AvatarData.AvatarExp;
        if (FB_PlayerSkinLevelUpProvider.Instance.GetDataById(AvatarData.AvatarLevel + 1) == null)
        {
            nExp = data.Exp;
        }

        float MaxValue = (float)nExp / (float)data.Exp;
        MaxValue = Mathf.Clamp01(MaxValue);
        m_AvatarExpBar.Set(MaxValue);
        var strBuilder = MyStrBuilder.Get();
        strBuilder.Append(nExp);
        strBuilder.Append("/");
        strBuilder.Append(data.Exp);
        string str = strBuilder.ToString();
        MyStrBuilder.Recycle(strBuilder);
        UIManager.SetLabel(m_AvatarExpLabel, str);
        m_IsShowExpEffect = false;

        ResetCombatValue();
    }

    private void OnLevelUp(bool isDecompose)//false 普通升级，true 分解升级
    {
        m_LevelUpdata = FB_PlayerSkinLevelUpProvider.Instance.GetDataById(AvatarData.AvatarLevel);
        if (m_LevelUpdata == null)
        {
            return;
        }
        m_IsShowExpEffect = true;
        m_AddExpSpeed = m_LevelUpdata.Exp * 2f;
        if (isDecompose)
        {
            DecomposeEffect.SetActive(false);
            DecomposeEffect.SetActive(true);
        }
        SetLevelUpPanel();
    }
    #endregion

    #region 服装过渡
    //更新衣服的染色效果
    private void UpdateChangeEffect()
    {
        if (!bChangeEffect)
        {
            return;
        }
        //试衣界面不在(刚切换场景到试衣间不用过渡)
        if (!Singleton<FittingManager>.Instance.bChangeEffect)
        {
            return;
        }

        m_fOutPower = Mathf.SmoothDamp(m_fOutPower, 0f, ref m_fVel, 0.6f);
        if (Mathf.Abs(m_fOutPower - 0f) < 1f)
        {
            m_fOutPower = 0f;
            bChangeEffect = false;
        }
        FittingTool.PlayChangeEffect(Singleton<FittingManager>.Instance.CurrentFittingType, m_Fakeobj.FakeObjModel, m_fOutPower, m_Renders);
    }

    //是否切换部件
    public bool ChangeItemSelect(int nSelectId)
    {
        var nCurId = -1;
        if (Singleton<FittingManager>.Instance.CurrentFittingNode != null)
        {
            nCurId = Singleton<FittingManager>.Instance.CurrentFittingNode.Id;
        }
        if (nCurId == nSelectId)
        {
            return true;
        }
        var eType = Singleton<FittingManager>.Instance.CurrentFittingType;
        if (eType == EFittingType.Dress ||
            eType == EFittingType.Hair ||
            eType == EFittingType.Leg)
        {
            bChangeEffect = true;
            m_fOutPower = OutPower;
            m_Renders.Clear();
        }
        return false;
    }

    public void ResetChangeEffect()
    {
        if (m_Renders.Count > 0)
        {
            MaterialPropertyBlock pb = new MaterialPropertyBlock();
            for (int i = 0; i < m_Renders.Count; i++)
            {
                if (m_Renders[i] == null)
                {
                    continue;
                }

                m_Renders[i].GetPropertyBlock(pb);
                pb.SetFloat(ShaderProp.OutPower, 0f);
                m_Renders[i].SetPropertyBlock(pb);
            }
            m_Renders.Clear();
        }
        bChangeEffect = false;
        Singleton<FittingManager>.Instance.bChangeEffect = false;
        m_fOutPower = OutPower;
    }
    #endregion

    private void UpdateExpEffect()
    {
        if (!m_IsShowExpEffect)
        {
            return;
        }
        if (m_LevelUpdata == null)
        {
            return;
        }
        GameManager.gameManager.SoundManager.PlaySoundEffect(22023);

        bool isLevelUp = m_OldLevel < AvatarData.AvatarLevel;
        m_OldExp += Mathf.Max(1, System.Convert.ToInt32(m_AddExpSpeed * Time.deltaTime));
        int MaxExp = m_LevelUpdata.Exp;
        if (isLevelUp && m_OldExp >= MaxExp)
        {
            m_OldExp = 0;
            m_OldLevel += 1;
            UIManager.SetLabel(m_AvatarLevelLabel, m_OldLevel.ToString());
            ResetCombatValue();
            if (m_OldLevel >= AvatarData.AvatarLevel)
            {
                isLevelUp = false;
            }
            m_LevelUpdata = FB_PlayerSkinLevelUpProvider.Instance.GetDataById(m_OldLevel);
            if (m_LevelUpdata != null)
            {
                m_AddExpSpeed = m_LevelUpdata.Exp * 2f;
            }
        }
        if (m_LevelUpdata == null)
        {
            InitAvatarLevelPanel();
            return;
        }

        float MaxValue = (float)m_OldExp / (float)MaxExp;
        MaxValue = Mathf.Clamp01(MaxValue);
        m_AvatarExpBar.Set(MaxValue);
        var strBuilder = MyStrBuilder.Get();
        strBuilder.Append(m_OldExp);
        strBuilder.Append("/");
        strBuilder.Append(m_LevelUpdata.Exp);
        string str = strBuilder.ToString();
        MyStrBuilder.Recycle(strBuilder);
        UIManager.SetLabel(m_AvatarExpLabel, str);

        if (!isLevelUp && m_OldExp >= AvatarData.AvatarExp)
        {
            InitAvatarLevelPanel();
        }
    }

    private void ResetCombatValue()
    {
        var data = FB_PlayerSkinLevelUpProvider.Instance.GetDataById(m_OldLevel);
        if (data == null)
        {
            return;
        }
        float totalCombatValue = 0;
        for (int i = 0; i < data.AttrIdListLength; ++i)
        {
            var nAttrId = data.GetAttrIdList(i);
            if (nAttrId >= 0)
            {
                totalCombatValue += data.GetAttrValueList(i) * FB_AttrPowerBaseProvider.Instance.GetDataById(nAttrId).Ratio;
            }
        }
        UIManager.SetLabel(m_CombatValue, ((long)totalCombatValue).ToString());
    }

    #region 分解
    public void OnShopBtnClick()
    {
        FB_ShopClass data = FB_ShopClassProvider.Instance.GetDataById((int)EShowType.ADORN);
        if (data == null)
        {
            return;
        }
        UIManager.ShowUI(UIInfo.ExChangeShopUI, (isSucc, param) =>
        {
            CEventManager.Instance.FireEvent(EEventType.Event_ExShopOpenTab, (int)EItemShopType.Show, data.GetTypeIDList(0));
        });
    }

    public void OnShowDecomposeBtnClick()
    {
        ShowDecomposePanel(true);
    }

    private void ShowLevelUpPanel()
    {
        if (m_ComTitle != null)
        {
            m_ComTitle.SetTitle(StrDictionary.GetClientDictionaryString(2000133));
            m_ComTitle.moreInfo.SetActive(false);
        }

        SetLevelUpPanel();
    }

    private void SetLevelUpPanel()
    {
        UIManager.SetLabel(LevelLabel, AvatarData.AvatarLevel.ToString());

        var data = FB_PlayerSkinLevelUpProvider.Instance.GetDataById(AvatarData.AvatarLevel);
        if (data == null)
        {
            return;
        }
        int nExp = AvatarData.AvatarExp;
        var nextData = FB_PlayerSkinLevelUpProvider.Instance.GetDataById(AvatarData.AvatarLevel + 1);
        if (nextData == null)
        {
            nExp = data.Exp;
            LevelUpPanelButtons.SetActive(false);
            LevelUpPanelMaxSp.SetActive(true);
            var newPos = LevelCurAttrPanel.localPosition;
            newPos.x = MaxLevelUpOffsetX;
            LevelCurAttrPanel.localPosition = newPos;
        }
        else
        {
            LevelUpPanelButtons.SetActive(true);
            LevelUpPanelMaxSp.SetActive(false);
        }
        float MaxValue = (float)nExp / (float)data.Exp;
        MaxValue = Mathf.Clamp01(MaxValue);
        LevelExpBar.Set(MaxValue);
        var strBuilder = MyStrBuilder.Get();
        strBuilder.Append(nExp);
        strBuilder.Append("/");
        strBuilder.Append("[B8D7FF]");
        strBuilder.Append(data.Exp);
        string str = strBuilder.ToString();
        MyStrBuilder.Recycle(strBuilder);
        UIManager.SetLabel(LevelExpLabel, str);
        m_LevelUpExpEffect.transform.localPosition = new Vector3((LevelExpSp.minWidth + (LevelExpSp.width - LevelExpSp.minWidth) * MaxValue), 0, 0);
        m_LevelUpExpEffect.SetActive(MaxValue > float.Epsilon);

        LevelNextAttrPanel.SetActive(nextData != null);
        int nExistCount = 0;
        for (int i = 0; i < data.AttrIdListLength; ++i)
        {
            int nAttrId = data.GetAttrIdList(i);
            if (nAttrId >= 0)
            {
                if (i >= LevelCurAttrList.Length)
                {
                    break;
                }
                nExistCount++;
                Transform tempTr = LevelCurAttrList[i];
                tempTr.gameObject.SetActive(true);
                Transform attrTr = tempTr.Find("AttrId");
                if (attrTr != null)
                {
                    UIManager.SetLabel(attrTr.GetComponent<UILabel>(), StrDictionary.GetClientDictionaryString(nAttrId));
                }
                attrTr = tempTr.Find("AttrValue");
                if (attrTr != null)
                {
                    UIManager.SetLabel(attrTr.GetComponent<UILabel>(), data.GetAttrValueList(i).ToString());
                }
                if (nextData != null)
                {
                    var NextTr = LevelNextAttrList[i];
                    NextTr.gameObject.SetActive(true);
                    attrTr = NextTr.Find("NextValue");
                    if (attrTr != null)
                    {
                        var strBuilder2 = MyStrBuilder.Get();
                        strBuilder2.Append("+");
                        strBuilder2.Append(nextData.GetAttrValueList(i) - data.GetAttrValueList(i));
                        str = strBuilder2.ToString();
                        MyStrBuilder.Recycle(strBuilder2);
                        UIManager.SetLabel(attrTr.GetComponent<UILabel>(), str);
                    }
                }
            }
        }
        for (int i = nExistCount; i < LevelCurAttrList.Length; ++i)
        {
            LevelCurAttrList[i].gameObject.SetActive(false);
            LevelNextAttrList[i].gameObject.SetActive(false);
        }

        UIManager.SetLabel(LevelDesc, ChatTool.SetTextColor("[d8e4e5]", StrDictionary.GetClientDictionaryString(8826)));

        DecomposeRedPoint.SetActive(AvatarData.CanShowDecomposeRedPoint());
    }

    private void ResetRedPoint()
    {
        LevelUpRedPoint.SetActive(AvatarData.CanShowDecomposeRedPoint());
        m_rongYaoAwakeRedPoint.SetActive(GameManager.gameManager.PlayerDataPool.m_AvatarData.CheckRongYaoAwakeRedPoint());
    }

    public void OnDecmposeItemBtnClick(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        var itemCtrl = CheckAndAddComp<UIItemCtrl>(go);
        if (itemCtrl == null)
        {
            return;
        }
        if (itemCtrl.Item == null)
        {
            return;
        }
        itemCtrl.SetSelect(!itemCtrl.IsSelect);
        if (itemCtrl.IsSelect)
        {
            if (!DecomposeItemList.Contains(itemCtrl.Item))
            {
                DecomposeItemList.Add(itemCtrl.Item);
            }
        }
        else
        {
            DecomposeItemList.Remove(itemCtrl.Item);
        }
        UpdateDecomposeExp(false);
    }

    public void OnDecomposeAllSelectBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        m_isAllSelect = !m_isAllSelect;
        m_AllSelectSp.SetActive(m_isAllSelect);
        var itemList = GameManager.gameManager.PlayerDataPool.BackPack.ItemList;
        for (int i = 0; i < itemList.Count; ++i)
        {
            var itemNode = itemList[i];
            if (AvatarData.CanDecomposeItem(itemNode) && !DecomposeItemList.Contains(itemNode))
            {
                DecomposeItemList.Add(itemNode);
            }
        }
        for (int i = 0; i < DecomposeItemList.Count; ++i)
        {
            var itemCtrl = CheckAndAddComp<UIItemCtrl>(DecomposeList.GetChild(i).gameObject);
            if (itemCtrl != null && itemCtrl.Item != null)
            {
                itemCtrl.SetSelect(m_isAllSelect);
            }
        }
        if (!m_isAllSelect)
        {
            if (DecomposeItemList.Count > 0)
            {
                DecomposeItemList.Clear();
            }
        }
        UpdateDecomposeExp(false);
    }

    public void OnDecomposeBtnClick()
    {
        if (DecomposeItemList.Count <= 0)
        {
            MessageTipManager.ShowTips(8829);
            return;
        }
        CG_AvatarDecompose_Ask req = new CG_AvatarDecompose_Ask();
        for (int i = 0; i < DecomposeItemList.Count; ++i)
        {
            req.List.Add(DecomposeItemList[i].ItemGuid);
        }
        NetworkSystem.Instance.SendMessage(req);
        OnCloseDecomposePanelBtnClick();
    }

    public void OnCloseDecomposePanelBtnClick()
    {
        UIAnimationUtil.CommonCloseUI(DecomposePanel, OnDecomposePanelClose);
    }

    private void OnDecomposePanelClose()
    {
        DecomposePanel.SetActive(false);
    }

    private void InitDecomposePanel()
    {
        //generate item
        for (int i = 0; i < DecomposeDefaultCount; ++i)
        {
            if (i < DecomposeListTr.childCount)
            {
                DecomposeListTr.GetChild(i).name = i.ToString();
            }
            else
            {
                Instantiate<GameObject>(DecomposeItemPrefab, DecomposeListTr).name = i.ToString();
            }
        }
    }

    private void JumpDecomposePanel()
    {
        ShowDecomposePanel(false);
    }

    private void ShowDecomposePanel(bool bPlayTween)
    {
        if (!initDecomposePanel)
        {
            InitDecomposePanel();
            initDecomposePanel = true;
        }

        List<CItem> itemDataList = new List<CItem>();
        var backPack = GameManager.gameManager.PlayerDataPool.BackPack;
        for (int i = 0; i < backPack.ItemList.Count; ++i)
        {
            var itemNode = backPack.ItemList[i];
            if (AvatarData.CanDecomposeItem(itemNode))
            {
                itemDataList.Add(itemNode);
            }
        }
        if (itemDataList.Count <= 0)
        {
            MessageTipManager.ShowTips(8828);
            return;
        }
        if (bPlayTween)
        {
            UIAnimationUtil.AddPopUIAnimation(1, DecomposePanel, false);
        }
        else
        {
            DecomposePanel.SetActive(true);
        }
        DecomposeItemList.Clear();

        
        int nMaxCount = Mathf.Max(itemDataList.Count, DecomposeDefaultCount);
       
        //每5个一行，然后下面那行显示剩余的数量
        nMaxCount += nMaxCount % 5 > 0 ? 5 - nMaxCount % 5 : 0;
        
        for (int i = 0; i < nMaxCount; ++i)
        {
            GameObject itemGo = null;
            if (i < DecomposeListTr.childCount)
            {
                itemGo = DecomposeListTr.GetChild(i).gameObject;
            }
            else
            {
                itemGo = Instantiate<GameObject>(DecomposeItemPrefab, DecomposeListTr);
                itemGo.name = i.ToString();
            }
            var itemCtrl = CheckAndAddComp<UIItemCtrl>(itemGo);
            if (itemCtrl != null)
            {
                if (i < itemDataList.Count)
                {
                    var itemData = itemDataList[i];
                    itemCtrl.ChangeItem(itemData, Utils.GetBitNumOfItemShowTypeList((int)EItemShowType.BoxShow));
                    itemGo.GetComponent<UIButton>().onClick.Clear();
                    UIEventListener.Get(itemGo).onClick = OnDecmposeItemBtnClick;
                    if (itemData.GetCommonItemTab.UseLogicId == (int)EffectLogicType.EFFECTLOGICTYPE_AVATAR_LEVEL_UP ||
                        itemData.GetCommonItemTab.UseLogicId == (int)EffectLogicType.EFFECTLOGICTYPE_AVATAR_LEVEL_UP_MULTIPLE)
                    {
                        itemCtrl.SetSelect(false);
                    }
                    else
                    {
                        itemCtrl.SetSelect(true);
                        DecomposeItemList.Add(itemData);
                        m_isAllSelect = true;
                        m_AllSelectSp.SetActive(m_isAllSelect);
                    }
                }
                else
                {
                    itemCtrl.ChangeItem(null);
                    itemCtrl.SetSelect(false);
                }
            }
        }
        DecomposeList.Reposition();
        DecomposeScrollView.ResetPosition();
        UpdateDecomposeExp(true);

        UIManager.SetLabel(DecomposeDesc, StrDictionary.GetClientDictionaryString(8827));
    }

    private void UpdateDecomposeExp(bool bSkipPeiShiOnOpen)
    {
        int nNum = 0;
        for (int i = 0; i < DecomposeItemList.Count; ++i)
        {
            if (DecomposeItemList[i].GetCommonItemTab.UseLogicId == (int)EffectLogicType.EFFECTLOGICTYPE_AVATAR_LEVEL_UP ||
                DecomposeItemList[i].GetCommonItemTab.UseLogicId == (int)EffectLogicType.EFFECTLOGICTYPE_AVATAR_LEVEL_UP_MULTIPLE)
            {
                if (!bSkipPeiShiOnOpen)
                {
                    nNum += DecomposeItemList[i].GetCommonItemTab.UseParamSec * DecomposeItemList[i].ItemCount;
                }
            }
            else
            {
                nNum += DecomposeItemList[i].GetCommonItemTab.UseParamSec * DecomposeItemList[i].ItemCount;
            }
        }
        var strBuilder = MyStrBuilder.Get();
        strBuilder.Append("+");
        strBuilder.Append(nNum);
        string str = strBuilder.ToString();
        MyStrBuilder.Recycle(strBuilder);
        UIManager.SetLabel(DecomposeExp, str);
    }
    #endregion
    /***************************************换一批******************************/
    #region 换一批摄影
    public void OnCameraShotOnClick()//进入摄影系统
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22002);
        m_PhotoEffectPanel.bClearState = false;
        m_PhotoEffectPanel.gameObject.SetActive(true);
        if (!m_PhotoEffectPanel.IsInited)
        {
            m_PhotoEffectPanel.ProcessInit(null);
        }
        else
        {
            UIManager.Instance().ShowNoLimitUI(false);
        }
        CameraLogic.Instance.MIN_3DFit_DISTANCE = 2.5f;
        CameraLogic.Instance.MAX_3DFit_DISTANCE = 5;
        StartCoroutineManager.inst.StartCoroutine(ChangePhotoEffectPanel());
    }

    public void OnRerurnBtnClick()
    {
        CameraLogic.Instance.MIN_3DFit_DISTANCE = 1f;
        CameraLogic.Instance.MAX_3DFit_DISTANCE = 19;
        StartCoroutineManager.inst.StartCoroutine(ChangeFitMainPanel());
        m_PhotoEffectPanel.BtnOnClick();
    }

    private IEnumerator ChangePhotoEffectPanel()
    {
        m_Tween.delay = 0;
        PlayAllTween(true);
        yield return new WaitForSeconds(fduration);
        m_PhotoEffectPanel.PlayAllTween(true);
    }

    private IEnumerator ChangeFitMainPanel()
    {
        m_Tween.delay = 0;
        m_PhotoEffectPanel.PlayAllTween(false);
        yield return new WaitForSeconds(fduration);
        PlayAllTween(false);
    }

    public void ResetRideBtn()
    {
        var state = Singleton<FittingManager>.Instance.Fakeobj.IsOnMount();
        RideMountBtn.SetActive(!state);
        UnRideMountBtn.SetActive(state);
    }

    public void OnRideMountBtnClick()
    {
        if (Singleton<FittingManager>.Instance.Fakeobj.IsOnMount())
        {
            return;
        }
        int nTryId = Singleton<FittingManager>.Instance.GetTryId(EFittingType.Ride);
        if (nTryId < 0)//该值=-1表示,没有试穿过坐骑部分数据而选中骑乘按钮时,使用当前已上坐骑id试穿
        {
            nTryId = GameManager.gameManager.PlayerDataPool.PetData.SelMountIdx;
            Singleton<FittingManager>.Instance.SetTryId(EFittingType.Ride, nTryId);
        }
        Singleton<FittingManager>.Instance.ReloadFittingModel(EFittingType.Ride, nTryId, false);
        Singleton<FittingManager>.Instance.SetFittingCamera(5.0f, false, -0.6f);
        ResetRideBtn();
    }

    public void OnUnRideMountBtnClick()
    {
        if (!Singleton<FittingManager>.Instance.Fakeobj.IsOnMount())
        {
            return;
        }
        Singleton<FittingManager>.Instance.ReloadFittingModel(EFittingType.Ride, -1, false);
        Singleton<FittingManager>.Instance.SetFittingCamera(3.0f, false, -0.6f);
        ResetRideBtn();
    }

    public void ArrowOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        m_Tween.delay = 0;
        PlayRightPanelTween(false);
    }

    /// <summary>
    /// 修改箭头的方向
    /// </summary>
    private void ChangeArrowHor()
    {
        //箭头的方向
        m_ArrowTween.PlayForward();
        m_ArrowTween.ResetToBeginning();
        m_Mask.SetActive(false);
    }

    /// <summary>
    /// 修改箭头的方向
    /// </summary>
    private void ChangeArrowVer()
    {
        //箭头的方向
        m_ArrowTween.PlayReverse();
        m_ArrowTween.ResetToBeginning();
        m_Mask.SetActive(true);
    }

    /// <summary>
    /// 初始化所有的Tween 动画
    /// </summary>
    private void InitAllTween()
    {
        InitArrowTween();
        InitRightPanelTween();
        m_AvatarPanelTween = InitTween(m_AvatarPanel, -308, -1);
        m_BottomTween = InitTween(m_BottomObjs, -1, 140);
        m_LeftTween = InitTween(m_LeftObjs, 445, -1);
        m_CloseBtnTween = InitTween(m_CloseFitMainPanelBtn, -1, 88);
    }

    /// <summary>
    /// 初始化Arrow Tween
    /// </summary>
    private void InitArrowTween()
    {
        m_ArrowTween = m_Arrow.GetComponent<TweenRotation>();
        if (m_ArrowTween == null)
        {
            m_ArrowTween = m_Arrow.gameObject.AddComponent<TweenRotation>();
        }
        m_ArrowTween.to = Vector3.zero;
        m_ArrowTween.from = new Vector3(0f, 0f, 180f);
        m_ArrowTween.duration = 0.2f;
        m_ArrowTween.enabled = false;
    }

    private Vector3 FromPos;
    private Vector3 ToPos = Vector3.zero;

    /// <summary>
    /// 初始化右侧的面板
    /// </summary>
    private void InitRightPanelTween()
    {
        FromPos = m_Tween.from;
        ToPos = m_Tween.to;
        m_Tween.animationCurve = AnimationCurve.Linear(0, 0, 1, 1);
        m_Tween.delay = 0;
        m_Tween.duration = fduration;
        m_Tween.SetOnFinished(new EventDelegate.Callback(ChangeArrowHor));
    }

    private void PlayRightPanelTween(bool isShowCameraPanel)
    {
        if (m_Tween.transform.localPosition == FromPos)
        {
            if (isShowCameraPanel)
            {
                FromPos.x = 360f;
                m_Tween.transform.localPosition = FromPos;
            }
            else
            {
                m_Tween.onFinished.Clear();
                m_Tween.SetOnFinished(new EventDelegate.Callback(ChangeArrowHor));
                m_Tween.PlayForward();
                m_Tween.ResetToBeginning();
            }
        }
        else if (m_Tween.transform.localPosition == ToPos)
        {
            if (isShowCameraPanel)
            {
                FromPos.x = 360f;
            }
            else
            {
                FromPos.x = 153f;
            }
            m_Tween.from = FromPos;
            m_Tween.onFinished.Clear();
            m_Tween.SetOnFinished(new EventDelegate.Callback(ChangeArrowVer));
            m_Tween.PlayReverse();
            m_Tween.ResetToBeginning();
        }
    }

    /// <summary>
    /// 初始化指定物体的Tween 动画
    /// </summary>
    /// <param name="tweenObj">动画物体</param>
    /// <param name="fStartX">如果为-1  则不改变 大于0 改变 用于动画的起始点</param>
    /// <param name="fStartY">如果为-1  则不改变 大于0 改变 用于动画的起始点</param>
    private TweenPosition InitTween(GameObject tweenObj, float fStartX = -1, float fStartY = -1, bool bPlay = true, float duartion = fduration)
    {
        TweenPosition curTween = null;
        var vectorEnd = Vector3.one;
        var vectorOrgin = tweenObj.transform.localPosition;
        Vector3 vectorStart = tweenObj.transform.localPosition;
        if (fStartX != -1f)
        {
            vectorStart.x = fStartX;
        }
        if (fStartY != -1)
        {
            vectorStart.y = fStartY;
        }

        curTween = tweenObj.GetComponent<TweenPosition>();
        if (curTween == null)
        {
            curTween = tweenObj.AddComponent<TweenPosition>();
        }

        if (bPlay)
        {
            PlayTween(false, curTween, true);
        }

        return curTween;
    }

    private void PlayTween(bool isShowCameraPanel, TweenPosition curTween, bool isFirst = false)
    {
        if (!isFirst)
        {
            curTween.animationCurve = AnimationCurve.Linear(0, 0, 1, 1);
            curTween.delay = 0;
            curTween.duration = fduration;
        }
        
        if (isShowCameraPanel)
        {
            curTween.PlayReverse();
            curTween.ResetToBeginning();
        }
        else
        {
            curTween.PlayForward();
            curTween.ResetToBeginning();
        }
    }

    /// <summary>
    /// 播放所有的Tween 动画
    /// </summary>
    /// <param name="isShowCameraPanel"></param>
    private void PlayAllTween(bool isShowCameraPanel)
    {
        PlayRightPanelTween(isShowCameraPanel);
        PlayTween(isShowCameraPanel, m_BottomTween);
        PlayTween(isShowCameraPanel, m_AvatarPanelTween);
        PlayTween(isShowCameraPanel, m_LeftTween);
        PlayTween(isShowCameraPanel, m_CloseBtnTween);
    }

    #endregion
    private void OnGotoKneadFacePanel()
    {
        if(GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(103003258) < 1)
        {
            MessageTipManager.ShowTips(8854);
        }
            
        GameManager.Instance.SoundManager.PlaySoundEffect(22002);
        GameManager.gameManager.PlayerDataPool.KneadFaceData.m_LoginScene = false;
        UIManager.ShowUI(UIInfo.KneadFaceUI);
    }

    public int FittingSortComparer(FittingNode x, FittingNode y)
    {
        if (x == null)
        {
            return 1;
        }
        if (y == null)
        {
            return -1;
        }
        if (x.UnGet != y.UnGet)
        {
            if (!x.UnGet)
            {
                return -1;
            }
            else
            {
                return 1;
            }
        }
        var longerData = FB_FittingBaseProvider.Instance.GetDataById(x.Id);
        var yongerData = FB_FittingBaseProvider.Instance.GetDataById(y.Id);
        if (longerData == null || yongerData == null)
        {
            if (longerData != null)
            {
                return -1;
            }
            return 1;
        }
        if (longerData.SortId != yongerData.SortId)
        {
            if (longerData.SortId <= yongerData.SortId)
            {
                return -1;
            }
            return 1;
        }
        return 0;
    }

    private void OnCollectSuitBtnClick()
    {
        GameManager.Instance.SoundManager.PlaySoundEffect(22021);
        UIManager.ShowUI(UIInfo.SuitCollectUI);
    }

    private void OnRongYaoAwakeBtnClick()
    {
        GameManager.Instance.SoundManager.PlaySoundEffect(22021);
        UIManager.ShowUI(UIInfo.RongYaoAwakeJJC);
    }
    #endregion
}
