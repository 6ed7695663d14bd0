/*
 * Runs a free-view photo screen. On wake it binds its UI objects from an attribute list by fixed
 * index, switches the camera into 3D mode, initialises photo effects and slides the edge panels
 * in. While the screen is open, each update eases a zoom slider toward the camera's desired
 * distance, and a press that lands on no UI collider closes the pop-ups. Effect tabs refill a
 * reused grid of PhotoEffectItem children; picking an item applies colour grading, a texture
 * overlay or a character effect, then caches the id in PhotoEffectManager. A capture hides the UI,
 * flashes, blurs the scene and zooms in the result panel, keeping the PNG bytes for saving.
 */
using UnityEngine;
using Shark;
using System;
using Games.GlobeDefine;
using Games.NpcWeightGame;
using System.Collections.Generic;
using MarchingBytes;
using UnityEngine.Rendering.PostProcessing;
using Games.LogicObj;
using Games.FakeObject;
using Framework.Managers;

/// <summary>
/// Nearly every public field below is overwritten in SetAttributes from the attribute list, so
/// inspector values do not survive Awake; itemRoot01 is assigned only when it is still null.
/// </summary>
public class FreeViewCameraLogic : ComponentBase
{
    /// <summary>
    /// Sound ids passed to SoundManager.PlaySoundEffect; almost every handler plays one of these
    /// before doing any of its work.
    /// </summary>
    private const int SOUND_CLOSE_BTN = 22002;                       //关闭按钮音效
    private const int SOUND_TAB_BTN = 22021;                         //页签及开关音效
    private const int SOUND_BTN_CLICK = 22003;                       //普通按钮音效
    private const int SOUND_DRAG = 23030;                            //拖动音效

    /// <summary>
    /// The pre- and post-photo panels work as a pair: PrePhotoInit and ChangeToPrePhotoState show
    /// the first and hide the second, while SnapShotEffectPlayFinished shows the second after
    /// PlaySnapShotEffect(false) has hidden the first.
    /// </summary>
    public UnityEngine.GameObject m_prePhotoPanel;      //拍照前的UI界面
    public UnityEngine.GameObject m_phoneResultPanel; //拍照后的UI界面
    /// <summary>
    /// Its transform is reset to zero position, unit scale and identity rotation before the three
    /// photo tweens restart.
    /// </summary>
    public UnityEngine.GameObject m_phoneResultPanelScale;   //拍照后UI界面，用于放大效果

    public UnityEngine.GameObject m_PhotoEffectMainItem;           //特效主界面按钮
    public UnityEngine.GameObject m_PhotoEffectItem;           //特效界面基础Item按钮

    public UIScrollView m_effectScrollView;           //特效中心
    //特效中心
    public UIGrid m_BaseEffectGrid;            //滚动界面基础组件
    /// <summary>
    /// Cached transform of the effect grid, used to count its children and index them when the grid
    /// is refilled.
    /// </summary>
    public UnityEngine.Transform m_BaseEffectGridTr;   //滚动界面基础组件Tr
    public UnityEngine.GameObject m_effectPanel;                     //滚动界面
    public UnityEngine.GameObject m_showFilterPanel;                 //显示界面

    public UnityEngine.GameObject m_effectBg;                        //滚动界面背景
    public UnityEngine.GameObject m_showFilterBg;                    //显示界面背景
    //显示内容控制按钮
    public UIToggle m_showSelfToggleBtn;                             //主角
    public UIToggle m_showOtherPlayerToggleBtn;                      //其它玩家
    public UIToggle m_showNpcToggleBtn;                              //npc
    public UIToggle m_showNameBoardBtn;                              //名字牌
    public UIToggle m_showPetBtn;                                    //战宠
    public UIToggle m_showShouHuBtn;                                  //战灵

    /// <summary>
    /// Hidden while a capture is in progress and shown again when the flash finishes.
    /// </summary>
    public UISprite m_returnBtn;                                     //返回 按钮

    public UnityEngine.GameObject m_snapShotEffect;                      //截图效果

    public UnityEngine.GameObject m_myInfoPanel;                     //个人信息界面
    public UILabel m_myLevelLabel;                                   //等级
    public UILabel m_myNameLabel;                                    //角色名
    public UILabel m_myServerLabel;                                  //服务器名

    /// <summary>
    /// Its height is recomputed after every capture to match the screen aspect, and its BoxCollider
    /// is resized to match.
    /// </summary>
    public UITexture m_snapShotTexture;                              //显示截图用的Texture
    public TweenAlpha m_snapShotTweenAlpha;                          //截图闪烁效果 的 TweenAlpha组件

    public TweenPosition m_photoTweenPosition;                       //拍照后Panel的TweenPosition组件，用于放大照片时的位移效果
    public TweenScale m_photoTweenScale;                             //拍照后Panel的TweenScale组件，用于放大照片时的缩放效果
    public TweenRotation m_photoTweenRotation;                       //拍照后Panel的TweenRotation组件，用于放大照片时的旋转效果

    /// <summary>
    /// The slider value runs from 0 to 1 and maps linearly onto MIN_DISTANCE..MAX_DISTANCE of
    /// CameraLogic.
    /// </summary>
    public UISlider m_slider;                                        //相机景深控件

    public UnityEngine.GameObject m_sharePanel;                          //分享界面
    public UnityEngine.GameObject m_shareBtn;                            //拍照界面的分享按钮

    
    public UnityEngine.GameObject m_effectBtnSelected;                 //拍照界面特效按钮选中状态
    public UnityEngine.GameObject m_showFilterBtnSelected;             //拍照界面显示界面按钮选中状态
    public UnityEngine.GameObject m_LvJingBtnSelected;                 //拍照界面滤镜按钮选中状态


    public UnityEngine.GameObject m_LvJingBtn;                 //主特效界面滤镜按钮
    public UnityEngine.GameObject effectBtn;                 //主特效界面特效按钮


    public UISprite m_backgroundSprite;         //显示界面的背景sprite。截图之后需要改变该背景的y轴高度
    public UnityEngine.GameObject m_resultBottomContainer;       //显示界面中装 拍照按钮 分享按钮 删除按钮 的容器，截图之后需要改变这个容器的y轴坐标



    //展示截图界面中截图的边框。
    public UISprite m_frameSprite;   //展示截图的显示图的边框

    /// <summary>
    /// Created as an empty child node in SetAttributes when nothing is assigned.
    /// </summary>
    public UnityEngine.GameObject itemRoot01;



    public UIGrid m_MainEffectGrid;           //主特效界面基础组件
    public UITexture TextureEffect;              //文字图片


    public UnityEngine.GameObject m_TopObj;          //需要设置缓动动画的界面部分
    public UnityEngine.GameObject m_RightObj;        //需要设置缓动动画的界面部分
    public UnityEngine.GameObject m_LeftObj;         //需要设置缓动动画的界面部分
    public UnityEngine.GameObject m_BottomObj;       //需要设置缓动动画的界面部分

    public UnityEngine.GameObject m_thumb;


    /// <summary>
    /// Built by InitAllTween from the four edge objects and replayed by PlayAllTween.
    /// </summary>
    private TweenPosition m_TopTween;       //顶部缓动动画脚本组件
    private TweenPosition m_RightTween;     //右侧缓动动画脚本组件
    private TweenPosition m_LeftTween;      //左侧缓动动画脚本组件
    private TweenPosition m_BottomTween;    //底部缓动动画脚本组件

    /// <summary>
    /// The x distance between these two markers sets the width of the effect strip's clip region.
    /// </summary>
    UnityEngine.GameObject m_LeftPos;
    UnityEngine.GameObject m_RightPos;

    /// <summary>
    /// The slider value already turned into camera movement. OnSliderValueChange moves the camera
    /// only by the difference from it, so code that sets the slider must keep it in step.
    /// </summary>
    private float m_lastSliderValue;                                 //用于记录当前景深
    /// <summary>
    /// Taken from m_fDistance in PrePhotoInit and written back to m_fDesiredDistance in BtnOnClick,
    /// except in fitting mode.
    /// </summary>
    private float m_savedCameraDistance;                             //保存的当前相机距离，为了让退出界面之后相机还是之前的位置,不改变运镜效果

    /// <summary>
    /// False until the effect panel is first opened. ClearTakePhotoState and DestroyEffectGridItem
    /// clear it, so the next open refills the grid.
    /// </summary>
    private bool m_bInitedEffectGrid;                                //是否初始化了特效中心的滚动界面基础组件

    /// <summary>
    /// Set by SnapShotFinished and passed to SaveToAlbum. The share handlers return early while it
    /// is null, and ClearTakePhotoState nulls it.
    /// </summary>
    private byte[] m_snapShotPngBytes;                               //截图（png图）的二进制数据
    private byte[] m_snapShotRawBytes;                               //截图(RGBA32图)的二进制数据
    /// <summary>
    /// Only the first OnSliderValueChange skips the drag sound. The distance step in that method
    /// still runs unless the slider equals m_lastSliderValue.
    /// </summary>
    private bool m_CanDrag;                                          // slider改变的回调执行的时候，调整相机距离是否有效。主要用于屏蔽初次进相机调焦界面时slider改变回调执行调焦的情况
    private bool m_isTakePhoto;                                      //是否在拍照状态
    /// <summary>
    /// Recorded in PrePhotoInit before any capture resizes the texture. It is the baseline for the
    /// offsets applied in SnapShotFinished.
    /// </summary>
    private int m_orgTextHeight;                                     //截图区域的原始高度
    /// <summary>
    /// The main tab currently selected. A repeat click on it does not rebuild the grid in
    /// EffectMainTabOnClick, and SpecialEffectBtnOnClick closes the panel instead.
    /// </summary>
    private UIButton curButton;                                //当前选中的按钮
    /// <summary>
    /// The grid item currently selected. EffectBaseTabOnClick deselects it before selecting a new
    /// one.
    /// </summary>
    private PhotoEffectItem curEffectItem;                     //当前选中的按钮
    /// <summary>
    /// Taken in Awake before 3D is forced on, and restored in BtnOnClick outside fitting mode.
    /// </summary>
    private bool m_Cached3D;                                //用于记录3D开关
    /// <summary>
    /// Makes ClearTakePhotoState run only once, because BtnOnClick and OnDestroy both call it.
    /// </summary>
    public bool bClearState;                                                        //Clear需要

    /// <summary>
    /// 是否在截图状态
    /// </summary>
    public bool IsTakePhoto
    {
        get
        {
            // Set true in PrePhotoInit and false in ClearTakePhotoState.
            return m_isTakePhoto;
        }
        set
        {
            m_isTakePhoto = value;
        }
    }

    /// <summary>
    /// 转换到截图前的状态.改变物体屏幕空间的y值
    /// </summary>
    private void ChangeToPrePhotoState()
    {
        // Only swaps the two panels. RePhotoBtnOnClick hides the share panel and removes the blur
        // before calling this.
        m_prePhotoPanel.SetActive(true);
        m_phoneResultPanel.SetActive(false);
    }

    /// <summary>
    /// State is cleared first. Outside fitting mode the panel then closes and the camera distance
    /// and 3D mode are restored; in fitting mode the panel stays open and the camera is left as it
    /// is.
    /// </summary>
    public void BtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(SOUND_CLOSE_BTN);

        ClearTakePhotoState();
        // 自由拍照不用开关UI，但是是否关闭UI取决于服编的功能,服编需要关闭UI.
        if (!FittingManager.Instance.IsFitting)
        {
            UIManager.CloseUI(EGameUIBuildInfo.FreeViewCameraPanel);
            CameraLogic.Instance.m_fDesiredDistance = m_savedCameraDistance;

            CameraLogic.Is3DMode = m_Cached3D;
        }
       
    }

    /// <summary>
    /// SetAttributes must run first, because PrePhotoInit and every later call read the fields it
    /// fills. The 3D flag is cached before being forced on, so BtnOnClick can restore it.
    /// </summary>
    public override void Awake()
    {
        SetAttributes();
        m_Cached3D = CameraLogic.Is3DMode;
        CameraLogic.Is3DMode = true;
        PhotoEffectManager.Instance.Init();

        PrePhotoInit();

        // Paired with ShowNoLimitUI(true) in ClearTakePhotoState.
        UIManager.Instance().ShowNoLimitUI(false);
        //至关重要， 注册一下函数事件
        OnEnable();
        CreateUpdateTimer(UpdateTimerType.FRAME);
    }

    public override void OnEnable()
    {
        // Passing true plays the white flash; passing false hides the controls and shows the
        // player info panel.
        CEventManager.Instance.RegisterEvent<bool>(EEventType.Event_PlaySnapShotEffect, PlaySnapShotEffect);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<bool>(EEventType.Event_PlaySnapShotEffect, PlaySnapShotEffect);
    }

    /// <summary>
    /// 初始化界面属性
    /// </summary>
    void SetAttributes()
    {
        // Each index below is tied to the order of the prefab's attribute list, so reordering that
        // list breaks the matching binding.
        AttributeList attrList = GetAttrList();

        //截图前的功能按钮界面
        m_prePhotoPanel = attrList.m_lstGameObj[0];

        //截图后的功能按钮界面
        m_phoneResultPanel = attrList.m_lstGameObj[1];

        //截图的第二个界面，带有图片效果的界面
        m_phoneResultPanelScale = attrList.m_lstGameObj[2];


        //初始化主特效界面基本组件
        m_PhotoEffectMainItem = attrList.m_lstGameObj[3];
        m_PhotoEffectItem = attrList.m_lstGameObj[4];

        //初始化滚动界面基础组件
        m_effectScrollView = attrList.m_lstGameObj[5].GetComponent<UIScrollView>();
        m_BaseEffectGrid = attrList.m_lstGameObj[6].GetComponent<UIGrid>();
        m_BaseEffectGridTr = m_BaseEffectGrid.transform;

        //初始化滚动界面和显示界面
        m_effectBg = attrList.m_lstGameObj[7];
        m_showFilterBg = attrList.m_lstGameObj[8];
        m_effectPanel = attrList.m_lstGameObj[9];
        m_showFilterPanel = attrList.m_lstGameObj[11];

        //初始化一些功能按钮
        m_showSelfToggleBtn = attrList.m_lstGameObj[12].GetComponent<UIToggle>();
        m_showOtherPlayerToggleBtn = attrList.m_lstGameObj[13].GetComponent<UIToggle>();
        m_showNpcToggleBtn = attrList.m_lstGameObj[14].GetComponent<UIToggle>();
        m_showNameBoardBtn = attrList.m_lstGameObj[15].GetComponent<UIToggle>();
        m_showPetBtn = attrList.m_lstGameObj[16].GetComponent<UIToggle>();
        m_showShouHuBtn = attrList.m_lstGameObj[17].GetComponent<UIToggle>();

        //主界面上的小X号 点击会返回主界面的按钮
        m_returnBtn = attrList.m_lstGameObj[18].GetComponent<UISprite>();

        //截图效果的gameobject,用来播放截图的，闪烁的白色框框UI

        m_snapShotEffect = attrList.m_lstGameObj[19];

        //需要隐藏掉的，截图之后需要提现出来的一个显示个人信息的界面
        m_myInfoPanel = attrList.m_lstGameObj[20];
        m_myLevelLabel = attrList.m_lstGameObj[21].GetComponent<UILabel>();
        m_myNameLabel = attrList.m_lstGameObj[22].GetComponent<UILabel>();
        m_myServerLabel = attrList.m_lstGameObj[23].GetComponent<UILabel>();

        //截图之后需要显示的texture
        m_snapShotTexture = attrList.m_lstGameObj[24].GetComponent<UITexture>();

        //截图效果UI的动画控制组件
        m_snapShotTweenAlpha = attrList.m_lstGameObj[25].GetComponent<TweenAlpha>();


        //放大截图效果的动画效果组件
        m_photoTweenPosition = attrList.m_lstGameObj[26].GetComponent<TweenPosition>();
        m_photoTweenScale = attrList.m_lstGameObj[27].GetComponent<TweenScale>();
        m_photoTweenRotation = attrList.m_lstGameObj[28].GetComponent<TweenRotation>();


        //相机景深控件
        m_slider = attrList.m_lstGameObj[29].GetComponent<UISlider>();

        //分享界面
        m_sharePanel = attrList.m_lstGameObj[30];
        m_shareBtn = attrList.m_lstGameObj[31];

        m_effectBtnSelected = attrList.m_lstGameObj[32];
        m_showFilterBtnSelected = attrList.m_lstGameObj[33];

        //用于调整显示截图界面的背景高度
        m_backgroundSprite = attrList.m_lstGameObj[34].GetComponent<UISprite>();

        //用于调整拍照后底部按钮界面的Y轴坐标
        m_resultBottomContainer = attrList.m_lstGameObj[35];

        //截图部分的边框
        m_frameSprite = attrList.m_lstGameObj[36].GetComponent<UISprite>();

        //展示截图界面的特效按钮
        effectBtn = attrList.m_lstGameObj[37];

        //展示截图界面的滤镜按钮
        m_LvJingBtnSelected = attrList.m_lstGameObj[38];

        // Object 39 is bound below to ShowFilterBtnOnClick, so it opens the show/hide panel.
        UnityEngine.GameObject m_LvJingBtnObj = attrList.m_lstGameObj[39];

        //各界面位置
        m_LeftPos = attrList.m_lstGameObj[59];
        m_RightPos = attrList.m_lstGameObj[60];

        // In fitting mode object 39 is hidden and the effect button moves into its place.
        if (FittingManager.Instance.IsFitting)
        {
            m_LvJingBtnObj.SetActive(false);
            effectBtn.transform.localPosition = m_LvJingBtnObj.transform.localPosition;
        }

        //主界面上的按钮
        UIEventListener.Get(effectBtn).onClick = SpecialEffectBtnOnClick;
     
        //主特效界面滤镜按钮
        m_LvJingBtn = attrList.m_lstGameObj[57];
        UIEventListener.Get(m_LvJingBtn).onClick = SpecialEffectBtnOnClick;

        //隐藏内容界面按钮功能绑定
        m_LvJingBtnObj.GetComponent<UIButton>().onClick.Add(new EventDelegate(this.ShowFilterBtnOnClick));

        //截图按钮
        attrList.m_lstGameObj[40].GetComponent<UIButton>().onClick.Add(new EventDelegate(this.TakePhotoBtnClick));

        //重新截图
        attrList.m_lstGameObj[41].GetComponent<UIButton>().onClick.Add(new EventDelegate(this.RePhotoBtnOnClick));
        // Objects 41 and 42 both return to the pre-photo state.
        attrList.m_lstGameObj[42].GetComponent<UIButton>().onClick.Add(new EventDelegate(this.RePhotoBtnOnClick));

        //保存截图按钮绑定
        attrList.m_lstGameObj[43].GetComponent<UIButton>().onClick.Add(new EventDelegate(this.SavePhotoBtnOnClick));

        //遮罩绑定
        attrList.m_lstGameObj[44].GetComponent<UIButton>().onClick.Add(new EventDelegate(this.PopPanelMaskOnClick));
        // Objects 44 and 46 both close the pop-up panels.
        attrList.m_lstGameObj[46].GetComponent<UIButton>().onClick.Add(new EventDelegate(this.PopPanelMaskOnClick));

        //分享界面按钮绑定
        attrList.m_lstGameObj[47].GetComponent<UIButton>().onClick.Add(new EventDelegate(this.ShareToWeiXinFriends));
        attrList.m_lstGameObj[48].GetComponent<UIButton>().onClick.Add(new EventDelegate(this.ShareToWeiXinMoments));

        //X号界面的点击按钮事件
        m_returnBtn.gameObject.GetComponent<UIButton>().onClick.Add(new EventDelegate(this.BtnOnClick));
       
        //分享按钮绑定
        m_shareBtn.GetComponent<UIButton>().onClick.Add(new EventDelegate(this.ShareBtnOnClick));

        //slider控件的事件绑定
        m_slider.onChange.Add(new EventDelegate(this.OnSliderValueChange));
        m_showSelfToggleBtn.onChange.Add(new EventDelegate(this.OnShowSelfBtnValueChange));
        m_showOtherPlayerToggleBtn.onChange.Add(new EventDelegate(this.OnShowOtherPlayerBtnValueChange));
        m_showNpcToggleBtn.onChange.Add(new EventDelegate(this.OnShowNpcBtnValueChange));
        m_showNameBoardBtn.onChange.Add(new EventDelegate(this.OnShowNameBoardBtnValueChange));
        m_showPetBtn.onChange.Add(new EventDelegate(this.OnShowPetBtnValueChange));
        m_showShouHuBtn.onChange.Add(new EventDelegate(this.OnShowShouHuBtnValueChange));

        //主特效界面基本组件
        m_MainEffectGrid = attrList.m_lstGameObj[49].GetComponent<UIGrid>();
        TextureEffect = attrList.m_lstGameObj[50].GetComponent<UITexture>();

        //放大缩小按钮事件绑定
        attrList.m_lstGameObj[51].GetComponent<UIButton>().onClick.Add(new EventDelegate(this.OnAddBtnOnClick));
        attrList.m_lstGameObj[52].GetComponent<UIButton>().onClick.Add(new EventDelegate(this.OnSubBtnOnClick));

        //需要设置缓动动画界面的组件
        m_TopObj = attrList.m_lstGameObj[53];
        m_RightObj = attrList.m_lstGameObj[54];
        m_LeftObj = attrList.m_lstGameObj[55];
        m_BottomObj = attrList.m_lstGameObj[56];


        if (itemRoot01 == null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(gameObject);
        }

        //关闭分享界面
        attrList.m_lstUIButton[0].onClick.Add(new EventDelegate(CloseSharePanel));
    }

    /// <summary>
    /// 主特效UI界面
    /// </summary>
    /// <param name="go"></param>
    public void SpecialEffectBtnOnClick(UnityEngine.GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(SOUND_TAB_BTN);

        if (m_effectPanel.activeSelf && go.GetComponent<UIButton>() == curButton)
        {
            m_effectPanel.SetActive(false);
            m_effectBg.SetActive(false);
            m_effectBtnSelected.SetActive(false);
            m_LvJingBtnSelected.SetActive(false);
            return;
        }

        //打开特效滚动界面和背景
        SetPanelState(true, false);

        // The effect type comes from the name of go. If the name does not parse as an int, the
        // type stays Invalid_Type and CurEffectType keeps its old value.
        EffectMainTabOnClick(go);

        m_showFilterBtnSelected.SetActive(false);

        if (go == m_LvJingBtn)
        {
            m_LvJingBtnSelected.SetActive(true);
        }
        else if (go == effectBtn)
        {
            m_effectBtnSelected.SetActive(true);
        }

        //用于特效横向滚动界面的初始化
        if(!m_bInitedEffectGrid)
        {
            m_bInitedEffectGrid = true;
            FillEffectScrollView();
        }
    }

    
    /// <summary>
    /// 用于 slider物体 设置相机距离
    /// </summary>
    public override void Update()
    {
        // The slider sync runs before the outside-press check on every update.
        CheckSliderValue();
        CheckToClose();
    }

    /// <summary>
    /// The last desired distance seen from CameraLogic. Its starting value of -1 forces a sync the
    /// first time, and the manual zoom paths copy the distance back here so their own change does
    /// not start an ease.
    /// </summary>
    float m_fCacheDetaDis = -1f;
    // 缓动 detaValue
    float detaValue = -1f;
    private bool bChangeDis = false;
    /// <summary>
    /// When the desired distance changes elsewhere, for example by a pinch, it is mapped to 0..1:
    /// with MIN 2, MAX 12 and a distance of 7, the target is 0.5. Each call then spring-lerps the
    /// slider toward the target with strength 10 and snaps it once the gap is under 0.01.
    /// </summary>
    void CheckSliderValue()
    {

        float fCurDis = CameraLogic.Instance.m_fDesiredDistance;
        if (m_fCacheDetaDis != fCurDis)
        {
            m_fCacheDetaDis = fCurDis;
            float detaValueTemp = (fCurDis - CameraLogic.Instance.MIN_DISTANCE) /
                                 (CameraLogic.Instance.MAX_DISTANCE - CameraLogic.Instance.MIN_DISTANCE);
            detaValue = Mathf.Clamp01(detaValueTemp);
            bChangeDis = true;
        }

        if (bChangeDis)
        {
            float lastestValue = NGUIMath.SpringLerp(m_slider.value, detaValue, 10f, RealTime.deltaTime);
            if (Mathf.Abs(lastestValue - detaValue) < 0.01f)
            {
                lastestValue = detaValue;
                bChangeDis = false;
            }
            // Updated before the slider is set. If setting the slider raises onChange,
            // OnSliderValueChange then sees no difference and does not move the camera a second
            // time.
            m_lastSliderValue = lastestValue;
            m_slider.value = lastestValue;
        }
    }

    /// <summary>
    /// 填充滚动界面内容
    /// </summary>
    void FillEffectScrollView()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(SOUND_BTN_CLICK);

        InitEffectMainTab();
    }


    /// <summary>
    /// 初始化特效中心主特效界面
    /// </summary>
    void InitEffectMainTab()
    {
        // Acts only when no tab is current. It finds the main-grid child named after the int value
        // of LvJing_Type, resets that type's cached id to InvaildID and selects the child.
        if (curButton == null)
        {
            UnityEngine.GameObject maintabObj = m_MainEffectGrid.transform.Find(((int)PhotoEffectType.LvJing_Type).ToString()).gameObject;
            PhotoEffectManager.Instance.SetCaheEffectID(PhotoEffectType.LvJing_Type, PhotoEffectManager.InvaildID);
            EffectMainTabOnClick(maintabObj);
        }       
    }

    /// <summary>
    /// 主特效界面点击事件
    /// </summary>
    /// <param name="go"></param>
    void EffectMainTabOnClick(UnityEngine.GameObject go)
    {
        PhotoEffectType effectType = PhotoEffectType.Invalid_Type;
        int intName = -1;
        if (int.TryParse(go.name, out intName))
        {
            effectType = (PhotoEffectType)intName;
            CurEffectType = effectType;
        }
        UIButton curBtn = go.GetComponent<UIButton>();
        // The early return comes after CurEffectType is updated, so a repeat click still records
        // the type but leaves the grid as it is.
        if (curButton == curBtn)
        {
            return;
        }

        curButton = curBtn;

        List<int> effectID = new List<int>();
        effectID = PhotoEffectManager.Instance.GetEffectListId(effectType);
        // Sorts the returned list in place, ascending by SortId, through PhotoEffectSortComparer.
        effectID.Sort((int x, int y) => { return this.PhotoEffectSortComparer(x, y); });

        // A cached id of -1 is replaced with InvaildID. ShowLvJingEffect turns grading off only
        // when the cache is not -1.
        if (PhotoEffectManager.Instance.GetCaheEffectID(effectType) == -1)
        {
            PhotoEffectManager.Instance.SetCaheEffectID(effectType, PhotoEffectManager.InvaildID);
        }

        PhotoEffectItem effectItem = null;
        // If no item reports BSelect after Init, curEffectItem stays null and the next item click
        // selects without deselecting.
        curEffectItem = null; //重置

        //刷新基础页面Item
        if (effectID.Count > m_BaseEffectGridTr.childCount)
        {
            int gridChildCount = m_BaseEffectGridTr.childCount;
            for (int i = 0; i < gridChildCount; i++)
            {
                UnityEngine.GameObject childObj = m_BaseEffectGrid.GetChild(i).gameObject;
                childObj.SetActive(true);
                effectItem = CheckAndAddComp<PhotoEffectItem>(childObj);
                effectItem.Init(effectType, effectID[i]);
                if (effectItem.BSelect)
                {
                    curEffectItem = effectItem;
                }
            }

            for (int i = gridChildCount; i < effectID.Count; i++)
            {
                UnityEngine.GameObject effectGo = NGUITools.AddChild(m_BaseEffectGrid.gameObject, m_PhotoEffectItem, false);
                effectItem = CheckAndAddComp<PhotoEffectItem>(effectGo);
                UIEventListener.Get(effectItem.gameObject).onClick = EffectBaseTabOnClick;
                effectItem.Init(effectType, effectID[i]);
                effectGo.AddComponent<UIDragScrollView>().scrollView = m_effectScrollView;
                if (effectItem.BSelect)
                {
                    curEffectItem = effectItem;
                }
            }
        }
        else
        {
            int effectIDCount = effectID.Count;
            for (int i = 0; i < effectIDCount; i++)
            {
                UnityEngine.GameObject childObj = m_BaseEffectGrid.GetChild(i).gameObject;
                childObj.SetActive(true);
                effectItem = CheckAndAddComp<PhotoEffectItem>(childObj);
                effectItem.Init(effectType, effectID[i]);
                if (effectItem.BSelect)
                {
                    curEffectItem = effectItem;
                }
            }
            for (int i = effectIDCount; i < m_BaseEffectGridTr.childCount; i++)
            {
                m_BaseEffectGrid.GetChild(i).gameObject.SetActive(false);
            }
        }

        //重置UIGrid            
        float regionValueX = m_RightPos.transform.localPosition.x - m_LeftPos.transform.localPosition.x;
        UnityEngine.Vector4 value = new UnityEngine.Vector4();
        value.x = 0;
        value.y = 0;
        value.z = regionValueX;
        value.w = 85.0f;

        UIPanel m_Panel = m_effectScrollView.GetComponent<UIPanel>();
        m_Panel.baseClipRegion = value;
        //计算可见的UITexture数量
        int childNub = 0;
        for (int i = 0; i < m_BaseEffectGridTr.childCount; i++)
        {
            if (m_BaseEffectGridTr.GetChild(i).gameObject.activeSelf)
            {
                childNub++;
            }
        }

        // Each item is counted as 140 units wide. At a width of 700, six items (840) get drag
        // components and can scroll; five items (700, not greater) lose them, so a strip that fits
        // cannot be dragged.
        if (childNub * 140 > regionValueX)
        {
            //重置特效UI的绑定事件
            for (int i = 0; i < m_BaseEffectGridTr.childCount; i++)
            {
                Transform childTr = m_BaseEffectGridTr.GetChild(i);
                if (childTr.gameObject.GetComponent<UIDragScrollView>() == null)
                {
                    NGUITools.GetAndAddComponent<UIDragScrollView>(childTr.gameObject).scrollView = m_effectScrollView;
                }
            }
        }
        else
        {
            for (int i = 0; i < m_BaseEffectGridTr.childCount; i++)
            {
                Transform childTr = m_BaseEffectGridTr.GetChild(i);
                if (childTr.gameObject.GetComponent<UIDragScrollView>() != null)
                {
                    GameObject.Destroy(childTr.gameObject.GetComponent<UIDragScrollView>());
                }
            }
        }

        // The clip offset and scroll position are zeroed before Reposition and ResetPosition, so
        // the refilled strip starts from its first item.
        m_Panel.clipOffset = UnityEngine.Vector2.zero;
        m_effectScrollView.transform.localPosition = UnityEngine.Vector3.zero;

        m_BaseEffectGrid.Reposition();
        m_effectScrollView.ResetPosition();
    }


    /// <summary>
    /// 用于检查是否点击了界面之外进而关闭拍照界面
    /// </summary>
    void CheckToClose() {


        if (EnvUtils.IsUnity_Editor() || EnvUtils.IsUNITY_STANDALONE())
        {
            // In the editor and standalone builds, only the frame the left mouse button goes down
            // is checked.
            if (Input.GetMouseButtonDown(0)) {
                bool isMaskClick = true;        //初始状态检测任何UI包含教学按钮，导致不用折腾直接退出界面
                UnityEngine.Vector3 vec = Input.mousePosition;
                Ray ray = UICamera.mainCamera.ScreenPointToRay(vec);
                RaycastHit[] raycastHits = Physics.RaycastAll(ray);
                foreach (RaycastHit hit in raycastHits)
                {
                    if (hit.collider.gameObject.GetComponent<BoxCollider>() != null && hit.collider.gameObject.name != "Mask" && hit.collider.gameObject.layer != (int)Layers.UIRaderMask)
                    {
                        isMaskClick = false;
                        break;
                    }
                }
                if (isMaskClick) {
                    PopPanelMaskOnClick();
                    RePhotoBtnOnClick();
                }
            }
        }else if (Input.touchCount > 0)
        {
            bool isMaskClick = true;

            for (int i = 0; i < Input.touchCount; ++i)
            {
                // only newly touched fingers are checked
                UnityEngine.Touch finger = Input.GetTouch(i);
                
                // Any finger in Moved, Ended or Stationary cancels the check. Only presses where
                // every finger is in another phase, such as Began, can close the panels.
                if (finger.phase == TouchPhase.Moved || finger.phase == TouchPhase.Ended || finger.phase == TouchPhase.Stationary)
                {
                    isMaskClick = false;
                    break;
                }

                UnityEngine.Vector3 vec = finger.position;
                Ray ray = UICamera.mainCamera.ScreenPointToRay(vec);
                RaycastHit[] raycastHits = Physics.RaycastAll(ray);
                foreach (RaycastHit hit in raycastHits)
                {
                    if (hit.collider.gameObject.GetComponent<BoxCollider>() != null && hit.collider.gameObject.name != "Mask" && hit.collider.gameObject.layer != (int)Layers.UIRaderMask)
                    {
                        isMaskClick = false;
                        break;
                    }
                }
                if (!isMaskClick) { break; }
            }
            if (isMaskClick)
            {
                PopPanelMaskOnClick();
                RePhotoBtnOnClick();
            }
        }



        
    }

    /// <summary>
    /// 用于特效ID排序的函数
    /// </summary>
    /// <param name="x"></param>
    /// <param name="y"></param>
    /// <returns></returns>
    private int PhotoEffectSortComparer(int x, int y)
    {
        FB_PhotoEffect aData = FB_PhotoEffectProvider.Instance.GetDataById(x);
        FB_PhotoEffect bData = FB_PhotoEffectProvider.Instance.GetDataById(y);
        if (aData == null || bData == null)
        {
            if (aData != null) { return -1; }
            else { return 1; }
        }
        else
        {
            if (aData.SortId != bData.SortId)
            {
                if (aData.SortId > bData.SortId)
                {
                    return 1;
                }
                else
                {
                    return -1;
                }
            }
        }
        return 0;
    }

    /// <summary>
    /// 特效基础Item界面
    /// </summary>
    /// <param name="go"></param>
    void EffectBaseTabOnClick(UnityEngine.GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(SOUND_TAB_BTN);

        if (go == null) { return; }
        if (FittingManager.Instance.IsFitting)
        {
            if (!FittingManager.Instance.Fakeobj.bShowFakeObj)
            {
                if(CurEffectType ==  PhotoEffectType.LvJing_Type)
                {
                    MessageTipManager.ShowTips ((int)GameText.Photo_Tips_1);
                }
                else
                {
                    MessageTipManager.ShowTips ((int)GameText.Photo_Tips_2);
                }
                return;
            }
        }
        else
        {
            if (!MainPlayer.IsVisibleChar() || MainPlayer.IsInTeamShipCanNotMove())
            {
                if (CurEffectType == PhotoEffectType.LvJing_Type)
                {
                    MessageTipManager.ShowTips((int)GameText.Photo_Tips_1);
                }
                else
                {
                    MessageTipManager.ShowTips((int)GameText.Photo_Tips_2);
                }
                return;
            }
        }

        PhotoEffectItem preComp = CheckAndAddComp<PhotoEffectItem>(go);

        // Clicking the item that is already selected changes nothing and does not re-apply its
        // effect.
        if (curEffectItem == preComp)
        {
            return;
        }

        if (curEffectItem != null)
        {
            curEffectItem.SetSelect(false);
        }

        curEffectItem = preComp;
        curEffectItem.SetSelect(true);

        int curEffectId = preComp.CurEffectId;

        switch (preComp.EffectType)
        {
            case PhotoEffectType.LvJing_Type:
                {
                    ShowLvJingEffect(curEffectId);
                    break;
                }
            case PhotoEffectType.BianKuang_Type:
                {
                    ShowBianKuangEffect(curEffectId);
                    break;
                }
            case PhotoEffectType.TeXiao_Type:
                {
                    ShowTeXiaoEffect(curEffectId);
                    break;
                }
            case PhotoEffectType.WenZi_Type:
                {
                    ShowWenZiEffect(curEffectId);
                    break;
                }
        }
        // Cached after the effect is applied, because ShowTeXiaoEffect reads the previous cached
        // id to stop the old character effect.
        PhotoEffectManager.Instance.SetCaheEffectID(preComp.EffectType, curEffectId);
    }

    /// <summary>
    /// 清除掉所有正在播放的特效
    /// </summary>
    void ClearAllEffect()
    {
        // Passing -1 hides the texture overlay, disables colour grading when a filter was cached,
        // and stops the cached character effect.
        ShowLvJingEffect(-1);
        ShowBianKuangEffect(-1);
        ShowTeXiaoEffect(-1);
        ShowWenZiEffect(-1);
    }

    /// <summary>
    /// 播放滤镜效果
    /// </summary>
    /// <param name="effectId"></param>
    void ShowLvJingEffect(int effectId)
    {
        // Ids -1 and InvaildID mean off. Grading is switched off only when the cache is not -1 and
        // a main camera exists.
        if (effectId == -1 || effectId == PhotoEffectManager.InvaildID)
        {
            if (PhotoEffectManager.Instance.GetCaheEffectID(PhotoEffectType.LvJing_Type) != -1)
            {
                if (Camera.main)
                {
                    // Reads the ColorGrading layer from the PostProcessVolume on the active
                    // scene's post-process object. Nothing happens when the profile has no such
                    // layer.
                    PostProcessProfile profile = GameManager.gameManager.ActiveScene.PostProcess.GetComponent<PostProcessVolume>().profile;
                    ColorGrading colorGradingLayer = null;
                    if (profile.TryGetSettings(out colorGradingLayer))
                    {
                        colorGradingLayer.active = false;
                    }
                }
            }
            return;
        }

        FB_PhotoEffect dataEffect = FB_PhotoEffectProvider.Instance.GetDataById(effectId);

        if (dataEffect != null)
        {
            if (Camera.main)
            {
                //开启后处理
                GameManager.gameManager.ActiveScene.ShowPostPrccess();
                PostProcessProfile profile = GameManager.gameManager.ActiveScene.PostProcess.GetComponent<PostProcessVolume>().profile;
                ColorGrading colorGradingLayer = null;
                if (profile.TryGetSettings(out colorGradingLayer))
                {
                    colorGradingLayer.active = true;
                    colorGradingLayer.temperature.value = dataEffect.Temperature;
                    colorGradingLayer.tint.value = dataEffect.Tint;
                    colorGradingLayer.hueShift.value = dataEffect.HueShift;
                    colorGradingLayer.saturation.value = dataEffect.Saturation;
                    colorGradingLayer.brightness.value = dataEffect.Brightness;
                    colorGradingLayer.contrast.value = dataEffect.Contrast;
                    // The filter colour comes from a string in the table row, converted by
                    // Utils.GetColorByString.
                    colorGradingLayer.colorFilter.value = Utils.GetColorByString(dataEffect.PhotoEffectFilterColor);
                }
            }
        }
    }

    /// <summary>
    /// 播放边框效果
    /// </summary>
    /// <param name="effectId"></param>
    void ShowBianKuangEffect(int effectId)
    {
        // Frames and text overlays share TextureEffect, so selecting one replaces the other. An
        // off id hides the texture; a valid id queues a load of PhotoEffectName into it.
        TextureEffect.gameObject.SetActive(true);
        if (effectId == -1 || effectId == PhotoEffectManager.InvaildID)
        {
            TextureEffect.gameObject.SetActive(false);
            return;
        }

        FB_PhotoEffect dataEffect = FB_PhotoEffectProvider.Instance.GetDataById(effectId);
        if (dataEffect != null)
        {
            GameManager.gameManager.ABManager.AddLoadTask(new TexutrueLoadTask(dataEffect.PhotoEffectName, TextureEffect));
        }
    }

    /// <summary>
    /// 播放特效
    /// </summary>
    /// <param name="effectId"></param>
    void ShowTeXiaoEffect(int effectId)
    {
        // The effect in the cache is stopped first, on the fitting model or on the main player.
        // Then the new row's effect is played on the same target.
        int oldEffectId = PhotoEffectManager.Instance.GetCaheEffectID(PhotoEffectType.TeXiao_Type);

        FB_PhotoEffect cacheDataEffect = FB_PhotoEffectProvider.Instance.GetDataById(oldEffectId);
        if (oldEffectId != -1 && cacheDataEffect != null)
        {
            if (FittingManager.Instance.IsFitting)
            {
                // In fitting mode nothing is stopped or played while FakeObj is null.
                if (FakeObj != null)
                {
                    FakeObj.ObjAnim.m_EffectLogic.StopEffect(cacheDataEffect.EffectID, true, false);
                }
            }
            else
            {
                MainPlayer.StopEffect(cacheDataEffect.EffectID, true);
            }
        }

        FB_PhotoEffect dataEffect = FB_PhotoEffectProvider.Instance.GetDataById(effectId);
        if (dataEffect != null)
        {

            if (FittingManager.Instance.IsFitting)
            {
                if (FakeObj != null)
                {
                    FakeObj.ObjAnim.m_EffectLogic.PlayEffect(dataEffect.EffectID);
                }
            }
            else
            {
                MainPlayer.PlayEffect(dataEffect.EffectID);
            }
        }
    }

    /// <summary>
    /// 播放文字效果
    /// </summary>
    /// <param name="effectId"></param>
    void ShowWenZiEffect(int effectId)
    {
        // Same pattern as ShowBianKuangEffect, on the same shared TextureEffect.
        TextureEffect.gameObject.SetActive(true);
        if (effectId == -1 || effectId == PhotoEffectManager.InvaildID)
        {
            TextureEffect.gameObject.SetActive(false);
            return;
        }

        FB_PhotoEffect dataEffect = FB_PhotoEffectProvider.Instance.GetDataById(effectId);
        if (dataEffect != null)
        {
            GameManager.gameManager.ABManager.AddLoadTask(new TexutrueLoadTask(dataEffect.PhotoEffectName, TextureEffect));
        }
    }

    /// <summary>
    /// Only clears the flag. The grid children stay in place and are reused on the next fill.
    /// </summary>
    void DestroyEffectGridItem()
    {
        m_bInitedEffectGrid = false;
    }

    /// <summary>
    /// 显示界面 按钮点击事件
    /// </summary>
    public void ShowFilterBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(SOUND_BTN_CLICK);

        if (m_showFilterPanel.activeSelf)
        {
            m_showFilterPanel.SetActive(false);
            m_showFilterBtnSelected.SetActive(false);
            return;
        }

        //打开特效显示界面和背景
        SetPanelState(false, true);
        m_showFilterBtnSelected.SetActive(true);
    }

    /// <summary>
    /// 拍摄后进行各种赋值操作以及效果播放
    /// </summary>
    /// <param name="rawBytes"></param>
    /// <param name="pngBytes"></param>
    /// <param name="vTexture"></param>
    void SnapShotFinished(byte[] rawBytes, byte[] pngBytes, Texture2D vTexture)
    {
        UIManager.Instance().ClickEffect.SetActive(true);
        //指定要显示的texture
        m_snapShotTexture.mainTexture = vTexture;

        m_snapShotTexture.enabled = false;
        m_snapShotTexture.enabled = true;
        //以宽度为基准缩小图片高度，比例为屏幕高宽比。在NGUI5.2的情况下不能直接通过MakePixelPerfect函数处理。
        m_snapShotTexture.height = (int)(((float)Screen.height * 1.0f / (float)Screen.width) * m_snapShotTexture.width);

        //重置拍照界面触摸区域大小
        m_snapShotTexture.GetComponent<BoxCollider>().size = new Vector3(m_snapShotTexture.width, m_snapShotTexture.height, 0.0f);
        // The collider centre sits half a height below the origin, so the touch area spans from y
        // 0 down to -height.
        m_snapShotTexture.GetComponent<BoxCollider>().center = new Vector3(m_snapShotTexture.GetComponent<BoxCollider>().center.x, -(m_snapShotTexture.height / 2), 0.0f);

        //调整展示图片的背景
        m_backgroundSprite.height = m_snapShotTexture.height + 24;
        //调整截图后的按钮位置
        m_resultBottomContainer.transform.localPosition = new Vector3(0.0f, m_orgTextHeight - m_snapShotTexture.height);
        //整体Y坐标调整
        m_phoneResultPanel.transform.localPosition = new Vector3(0.0f, (m_snapShotTexture.height - m_orgTextHeight) / 2);



        // Kept for saving and sharing until ClearTakePhotoState.
        m_snapShotPngBytes = pngBytes;
        m_snapShotRawBytes = rawBytes;

        //恢复显示公告
        CEventManager.Instance.FireEvent<bool>(EEventType.Event_ShowHideGongGao, true);
    }

    /// <summary>
    /// 播放截图效果
    /// </summary>
    /// <param name="bPlay"></param>
    public void PlaySnapShotEffect(bool bPlay)
    {
        // The sprite alpha is reset to 1 and the tween rewound, so each capture replays the full
        // flash; its end calls SnapShotEffectPlayFinished.
        if (bPlay)
        {
            m_snapShotEffect.SetActive(true);
            m_snapShotEffect.GetComponent<UISprite>().alpha = 1.0f;

            m_snapShotTweenAlpha.ResetToBeginning();
            m_snapShotTweenAlpha.PlayForward();
            m_snapShotTweenAlpha.SetOnFinished(SnapShotEffectPlayFinished);
        }
        else
        {

            // Hides the photo controls and shows the player info panel. SnapShotEffectPlayFinished
            // reverses this.
            m_returnBtn.gameObject.SetActive(false);
            m_prePhotoPanel.SetActive(false);

            m_myInfoPanel.SetActive(true);

        }

    }

    /// <summary>
    /// Blurs the scene at strength 8, removes the flash, restores the return button and hides the
    /// info panel. It shows the result panel with the share button hidden, then resets the scale
    /// panel's transform and tweens and replays the zoom-in from its start.
    /// </summary>
    void SnapShotEffectPlayFinished()
    {
        //显示模糊效果
        if (CameraEffectManager.instance != null)
        {
            CameraEffectManager.instance.ShowBoxBlur(8);
        }
        m_snapShotEffect.SetActive(false);

        m_returnBtn.gameObject.SetActive(true);
        m_myInfoPanel.SetActive(false);
        m_phoneResultPanel.SetActive(true);
        m_shareBtn.SetActive(false);

        var temTr = m_phoneResultPanelScale.transform;
        temTr.localPosition = Vector3.zero;
        temTr.localScale = Vector3.one;
        temTr.localRotation = Quaternion.identity;
        m_photoTweenRotation.ResetToBeginning();
        m_photoTweenPosition.ResetToBeginning();
        m_photoTweenScale.ResetToBeginning();
        m_phoneResultPanelScale.SetActive(true);
        //开启放大效果
        m_photoTweenScale.PlayForward();
        m_photoTweenPosition.PlayForward();
        m_photoTweenRotation.PlayForward();
    }


    /// <summary>
    /// 恢复初始状态
    /// </summary>
    public void RecoverPrePhotoUI()
    {
    }

    /// <summary>
    /// 拍照界面的截图按钮点击事件
    /// </summary>
    public void TakePhotoBtnClick()
    {
        // Pop-ups, the click effect and announcements are hidden before the capture starts;
        // SnapShotFinished shows the click effect and announcements again.
        GameManager.gameManager.SoundManager.PlaySoundEffect(SOUND_BTN_CLICK);

        //隐藏掉分享界面，遮罩
        m_sharePanel.SetActive(false);
        SetPanelState();
        UIManager.Instance().ClickEffect.SetActive(false);
        CEventManager.Instance.FireEvent<bool>(EEventType.Event_ShowHideGongGao, false);
        TakePhotoConnector.Instance.SnapShot(SnapShotFinished);
    }

    /// <summary>
    /// 主角显示开关
    /// </summary>
    public void OnShowSelfBtnValueChange()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(SOUND_TAB_BTN);

        if (FittingManager.Instance.IsFitting)
        {
            FittingManager.Instance.Fakeobj.ShowFakeObjModel(m_showSelfToggleBtn.value);
        }
        else
        {
            if (MainPlayer.IsInTeamShipCanNotMove())
            {
                if (m_showSelfToggleBtn.value == true)
                {
                    m_showSelfToggleBtn.value = false;
                }

                MessageTipManager.ShowTips( (int)GameText.Photo_Tips_3);
            }
            else
            {
                Singleton<ObjManager>.Instance.SetHideMask(GameDefine_Globe.HideMask.MainPlayer, !m_showSelfToggleBtn.value);
            }
        }
    }

    /// <summary>
    /// 景深滑动条改变事件
    /// </summary>
    public void OnSliderValueChange()
    {
        if (m_CanDrag)
        {
            GameManager.gameManager.SoundManager.PlaySoundEffect(SOUND_DRAG);
        }
        else
        {
            m_CanDrag = true;
        }

        if (CameraLogic.Instance == null) { return; }
        if (m_lastSliderValue == m_slider.value)
        {
            return;
        }

        float tempMaxMIDist = -1.0f;
        tempMaxMIDist = CameraLogic.Instance.MAX_DISTANCE - CameraLogic.Instance.MIN_DISTANCE;
        float dltaDistance = (m_slider.value - m_lastSliderValue) * tempMaxMIDist;
        m_lastSliderValue = m_slider.value;

        CameraLogic.Instance.updateDistanceByPinch(dltaDistance);

        m_fCacheDetaDis = CameraLogic.Instance.m_fDesiredDistance;
    }

    /// <summary>
    /// Raises the slider by 0.1, toward MAX_DISTANCE, unless it is already at 1. From 0.5 with a
    /// range of 10, that is a step of +1.
    /// </summary>
    public void OnSubBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(SOUND_BTN_CLICK);

        if (CameraLogic.Instance == null) { return; }
        if (m_slider.value >= 1.0f)
        {
            return;
        }
        m_slider.value += 0.1f;

        float tempMaxMIDist = -1.0f;
        tempMaxMIDist = CameraLogic.Instance.MAX_DISTANCE - CameraLogic.Instance.MIN_DISTANCE;
        float dltaDistance = (m_slider.value - m_lastSliderValue) * tempMaxMIDist;
        m_lastSliderValue = m_slider.value;

        CameraLogic.Instance.updateDistanceByPinch(dltaDistance);

        m_fCacheDetaDis = CameraLogic.Instance.m_fDesiredDistance;
    }

    /// <summary>
    /// Lowers the slider by 0.1, toward MIN_DISTANCE, unless it is already at 0. From 0.5 with a
    /// range of 10, that is a step of -1.
    /// </summary>
    public void OnAddBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(SOUND_BTN_CLICK);

        if (CameraLogic.Instance == null) { return; }
        if (m_slider.value <= 0.0f)
        {
            return;
        }
        m_slider.value -= 0.1f;

        float tempMaxMIDist = -1.0f;
        tempMaxMIDist = CameraLogic.Instance.MAX_DISTANCE - CameraLogic.Instance.MIN_DISTANCE;
        float dltaDistance = (m_slider.value - m_lastSliderValue) * tempMaxMIDist;
        m_lastSliderValue = m_slider.value;

        CameraLogic.Instance.updateDistanceByPinch(dltaDistance);

        m_fCacheDetaDis = CameraLogic.Instance.m_fDesiredDistance;
    }

    /// <summary>
    /// 其它玩家的显示开关
    /// </summary>
    public void OnShowOtherPlayerBtnValueChange()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(SOUND_TAB_BTN);

        Singleton<ObjManager>.Instance.SetHideMask(GameDefine_Globe.HideMask.OtherPlayer, !m_showOtherPlayerToggleBtn.value);
    }


    /// <summary>
    /// Npc的显示开关
    /// </summary>
    public void OnShowNpcBtnValueChange()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(SOUND_TAB_BTN);

        Singleton<ObjManager>.Instance.SetHideMask(GameDefine_Globe.HideMask.NPC, !m_showNpcToggleBtn.value);
    }

    /// <summary>
    /// 名字的显示开关
    /// </summary>
    public void OnShowNameBoardBtnValueChange()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(SOUND_TAB_BTN);

        Singleton<ObjManager>.Instance.SetHideMask(GameDefine_Globe.HideMask.NameBoard, !m_showNameBoardBtn.value);
    }

    /// <summary>
    /// 战宠的显示开关
    /// </summary>
    public void OnShowPetBtnValueChange()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(SOUND_TAB_BTN);

        if (FittingManager.Instance.IsFitting)
        {
            if (m_showSelfToggleBtn.value == false)
            {
                MessageTipManager.ShowTips ( (int)GameText.Photo_Tips_4);
            }
        }
        else
        {
            Singleton<ObjManager>.Instance.SetHideMask(GameDefine_Globe.HideMask.WarPet, !m_showPetBtn.value);
            Singleton<ObjManager>.Instance.SetHideMask(GameDefine_Globe.HideMask.StarSoul, !m_showPetBtn.value);
        }
    }

    /// <summary>
    /// 战灵的显示开关
    /// </summary>
    public void OnShowShouHuBtnValueChange()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(SOUND_TAB_BTN);
        if (FittingManager.Instance.IsFitting)
        {
            if (m_showSelfToggleBtn.value == false)
            {
                MessageTipManager.ShowTips ( (int)GameText.Photo_Tips_5);
            }
        }
        else
        {
            Singleton<ObjManager>.Instance.SetHideMask(GameDefine_Globe.HideMask.ShouHu, !m_showShouHuBtn.value);
            if (MainPlayer!=null && !MainPlayer.ModelNode.activeSelf)
            {
                MessageTipManager.ShowTips ( (int)GameText.Photo_Tips_5);
            }
        }
    }

    /// <summary>
    /// 关闭拍照界面的面板之类
    /// </summary>
    public void ClosePopUpPanel()
    {
        SetPanelState();

        GameManager.gameManager.SoundManager.PlaySoundEffect(SOUND_BTN_CLICK);
    }

    /// <summary>
    /// 重拍按钮的点击事件
    /// </summary>
    public void RePhotoBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(SOUND_BTN_CLICK);

        if (m_sharePanel.activeSelf)
        {
            m_sharePanel.SetActive(false);
        }

        //做模糊效果检测
        if (CameraEffectManager.instance != null)
        {
            CameraEffectManager.instance.HideBoxBlur();
        }

        ChangeToPrePhotoState();
    }



    /// <summary>
    /// 保存按钮的点击事件
    /// </summary>
    public void SavePhotoBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(SOUND_BTN_CLICK);

        if (m_sharePanel.activeSelf)
        {
            m_sharePanel.SetActive(false);
        }

        //开启使用外部文件权限
        ChanConnector.requestPermission("android.permission.WRITE_EXTERNAL_STORAGE");
        TakePhotoConnector.Instance.SaveToAlbum(m_snapShotPngBytes);
    }

    /// <summary>
    /// 分享按钮的点击事件
    /// </summary>
    public void ShareBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(SOUND_BTN_CLICK);

        if (m_sharePanel.activeSelf)
        {
            m_sharePanel.SetActive(false);
            return;
        }
        m_sharePanel.SetActive(true);
    }

    void CloseSharePanel()
    {
        m_sharePanel.SetActive(false);
    }

    /// <summary>
    /// 分享到微信朋友
    /// </summary>
    public void ShareToWeiXinFriends()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(SOUND_BTN_CLICK);

        // Returns when no capture exists; otherwise it only hides the share panel.
        if (m_snapShotPngBytes == null) { return; }
        
        //隐藏分享界面
        m_sharePanel.SetActive(false);
    }

    /// <summary>
    /// 分享到微信朋友圈
    /// </summary>
    public void ShareToWeiXinMoments()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(SOUND_BTN_CLICK);

        if (m_snapShotPngBytes == null) { return; }

        //隐藏分享界面
        m_sharePanel.SetActive(false);
    }

    /// <summary>
    /// 关闭界面的遮罩界面事件
    /// </summary>
    public void PopPanelMaskOnClick()
    {
        ClosePopUpPanel();
    }

    /// <summary>
    /// 截图界面的遮罩事件响应
    /// </summary>
    public void MaskOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(SOUND_BTN_CLICK);

        if (m_sharePanel.activeSelf)
        {
            m_sharePanel.SetActive(false);
        }
    }

    /// <summary>
    /// 进行拍照前界面需要的各种状态初始化
    /// </summary>
    void PrePhotoInit()
    {
        InitAllTween();

        //设置为截图状态
        IsTakePhoto = true;
        //把拍照后的Panel界面，重置归零状态。放着等需要的时候，播放动画把它激活拿出来
        m_phoneResultPanel.SetActive(false);
        m_phoneResultPanelScale.SetActive(false);
        //重置为拍照前的界面
        m_prePhotoPanel.SetActive(true);
        //关闭显示个人信息面板
        m_myInfoPanel.SetActive(false);
        //设置顶部菜单界面关闭
        SetPanelState();
        //关闭截图闪烁效果
        m_snapShotEffect.SetActive(false);
        //初始化各种显示开关的选中状态
        if (MainPlayer.IsInTeamShipCanNotMove())
        {
            m_showSelfToggleBtn.value = false;
        }
        else
        {
            m_showSelfToggleBtn.value = true;
        }
        m_showOtherPlayerToggleBtn.value = true;
        m_showNpcToggleBtn.value = true;
        m_showNameBoardBtn.value = true;
        m_showPetBtn.value = true;
        m_showShouHuBtn.value = true;

        //记录截图界面的原始高度
        m_orgTextHeight = m_snapShotTexture.height;

        //显示个人信息界面上的信息
        m_myNameLabel.text = MainPlayer.BaseAttr.RoleName;
        m_myLevelLabel.text = Utils.GetLvlString(GameManager.gameManager.PlayerDataPool.AttrData.Level, true) + Utils.Ji;
        m_myServerLabel.text = GameManager.gameManager.LoginInfo.AccData.m_strServerName;

        //初始化相机景深滑动条的值
        if (CameraLogic.Instance != null)
        {
            this.m_savedCameraDistance = CameraLogic.Instance.m_fDistance;

            float tempvalue = (CameraLogic.Instance.m_fDistance - CameraLogic.Instance.MIN_DISTANCE) / (CameraLogic.Instance.MAX_DISTANCE - CameraLogic.Instance.MIN_DISTANCE);
            if (tempvalue < 0.0f)
            {
                tempvalue = 0.0f;
            }
            if (tempvalue > 1.0f)
            {
                tempvalue = 1.0f;
            }

            m_lastSliderValue = tempvalue;
            m_slider.value = tempvalue;
            m_fCacheDetaDis = CameraLogic.Instance.m_fDesiredDistance;
        }
    }

    /// <summary>
    /// Looked up from the ObjManager singleton on each access, so it can be null; the ShouHu
    /// handler checks for that.
    /// </summary>
    public Games.LogicObj.Obj_MainPlayer MainPlayer
    {
        get { return Singleton<ObjManager>.Instance.MainPlayer; }
    }

    public Games.FakeObject.FakeObject FakeObj
    {
        get { return Singleton<FittingManager>.Instance.Fakeobj; }
    }
    /// <summary>
    /// Clears all three tab markers and then sets both pop-ups. Callers that open a panel set their
    /// marker after this call.
    /// </summary>
    void SetPanelState(bool bShowEffect = false, bool bShowFilter = false)
    {
        if (m_showFilterBtnSelected.activeSelf)
        {
            m_showFilterBtnSelected.SetActive(false);
        }
        if (m_LvJingBtnSelected.activeSelf)
        {
            m_LvJingBtnSelected.SetActive(false);
        }

        if (m_effectBtnSelected.activeSelf)
        {
            m_effectBtnSelected.SetActive(false);
        }

        this.m_effectPanel.SetActive(bShowEffect);
        m_effectBg.SetActive(bShowEffect);

        this.m_showFilterPanel.SetActive(bShowFilter);
        m_showFilterBg.SetActive(bShowFilter);

    }


    /// <summary>
    /// Set only when a tab name parses as an int. It chooses which tip EffectBaseTabOnClick shows.
    /// </summary>
    private PhotoEffectType CurEffectType;
    /// <summary>
    /// Runs once, guarded by bClearState. The blur is removed only when the result panel is
    /// showing. Toggles return to their defaults, with self off for a team-ship-locked player.
    /// ClearAllEffect runs before PhotoEffectManager.Reset because it reads the cached ids to stop
    /// effects.
    /// </summary>
    void ClearTakePhotoState()
    {

        if (bClearState )
        {
            return;
        }

        UIManager.Instance().ShowNoLimitUI(true);

        bClearState = true;

        curButton = null;
        curEffectItem = null;
        if (m_phoneResultPanel.activeSelf && CameraEffectManager.instance != null)
        {
            CameraEffectManager.instance.HideBoxBlur();
        }
        m_phoneResultPanel.SetActive(false);

        IsTakePhoto = false;
        m_bInitedEffectGrid = false;
        m_myInfoPanel.SetActive(false);
        m_snapShotEffect.SetActive(false);
        SetPanelState();
        if (MainPlayer.IsInTeamShipCanNotMove())
        {
            m_showSelfToggleBtn.value = false;
        }
        else
        {
            m_showSelfToggleBtn.value = true;
        }
        m_showOtherPlayerToggleBtn.value = true;
        m_showNpcToggleBtn.value = true;
        m_showNameBoardBtn.value = true;
        m_showPetBtn.value = true;
        m_showShouHuBtn.value = true;
        DestroyEffectGridItem();

        m_snapShotPngBytes = null;

        ClearAllEffect();
        PhotoEffectManager.Instance.Reset();

    }
    /// <summary>
    /// Unregisters the event, shows announcements again and clears state; the clear does nothing if
    /// BtnOnClick already ran it.
    /// </summary>
    public override void OnDestroy()
    {
        OnDisable();


        CEventManager.Instance.FireEvent<bool>(EEventType.Event_ShowHideGongGao, true);

        ClearTakePhotoState();

        
     }

    /// <summary>
    /// 初始化UI缓动界面
    /// </summary>
    void InitAllTween() {
        m_TopTween = InitTween(m_TopObj, -1, 110);
        m_LeftTween = InitTween(m_LeftObj, -230, -1);
        m_RightTween = InitTween(m_RightObj, 230, -1);
        m_BottomTween = InitTween(m_BottomObj, -1, -128);
    }

    /// <summary>
    /// 设置ui缓动界面
    /// </summary>
    /// <param name="tweenObj"></param>
    /// <param name="fStartX"></param>
    /// <param name="fStartY"></param>
    /// <returns></returns>
    TweenPosition InitTween(UnityEngine.GameObject tweenObj, float fStartX = -1, float fStartY = -1, float duartion = .2f) {
        TweenPosition tweenPosition = null;
        UnityEngine.Vector3 vStartPos;
        UnityEngine.Vector3 vEndPos = Vector3.one;
        float fDuration = duartion;
        vEndPos = tweenObj.transform.localPosition;
        vStartPos = tweenObj.transform.localPosition;
        if (fStartX != -1) {
            vStartPos.x = fStartX;
        }
        if (fStartY != -1) {
            vStartPos.y = fStartY;
        }
        tweenObj.transform.localPosition = vStartPos;
        tweenPosition = tweenObj.GetComponent<TweenPosition>();
        if (tweenPosition == null) {
            tweenPosition = tweenObj.AddComponent<TweenPosition>();
        }
        tweenPosition.from = vStartPos;
        tweenPosition.to = vEndPos;
        tweenPosition.duration = fDuration;
        tweenPosition.enabled = false;
        if (!FittingManager.Instance.IsFitting )
        {
            PlayTween(true, tweenPosition);
        }
        return tweenPosition;
    }

    /// <summary>
    /// 播放缓动特效
    /// </summary>
    /// <param name="isShowCameraPanel"></param>
    /// <param name="curTween"></param>
    void PlayTween(bool isShowCameraPanel, TweenPosition curTween) {
        // Play sets the direction and enables the tween; ResetToBeginning then rewinds it to the
        // start of that direction, so the slide always runs in full.
        if (isShowCameraPanel) {
            curTween.PlayForward();
            curTween.ResetToBeginning();
        } else {
            curTween.PlayReverse();
            curTween.ResetToBeginning();
        }
    }

    // 播放缓动特效
    public void PlayAllTween(bool isShowCameraPanel) {
        PlayTween(isShowCameraPanel, m_TopTween);
        PlayTween(isShowCameraPanel, m_LeftTween);
        PlayTween(isShowCameraPanel, m_RightTween);
        PlayTween(isShowCameraPanel, m_BottomTween);
    }
}
