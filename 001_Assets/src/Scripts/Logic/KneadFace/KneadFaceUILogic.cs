/*
 * Runs the character face-customisation screen: it pulls its widgets from an AttributeList, shows
 * preset, face, hair and makeup tabs, and fills each tab with selectable items or sliders from the
 * KneadFaceData pool and the FB_KneadFaceOfPrefab table. OnEnable either sets up the login-scene
 * camera path, which renders Camera.main into a 2560x1440 render texture, or spawns a FakeObject
 * preview, and it registers the event handlers that the other item controllers fire. OnDisable
 * undoes the camera, render texture and event changes. Confirming validates the typed name, turns
 * the face sliders into rounded integers and sends the role to the server. A once-per-second
 * countdown auto-confirms when it reaches zero, and any button press restarts it.
 */
using System;
using System.Collections.Generic;
using GameClient;
using Games.FakeObject;
using Games.GlobeDefine;
using Shark;
using UnityEngine;

/// <summary>
/// Screen controller for face customisation. Awake must run first, because every other method reads
/// the widget references it pulls out of the AttributeList. OnEnable and OnDisable are written as a
/// pair and share the camera, event and render-texture state.
/// </summary>
public class KneadFaceUILogic : ComponentBase
{

    #region Root

    // Prefab
    private GameObject m_PrefabPrefab;
    // Face
    private GameObject m_FaceEye;
    private GameObject m_FaceBrow;
    private GameObject m_FaceMouth;
    private GameObject m_FaceNose;
    private GameObject m_FaceFace;
    // Hair
    private GameObject m_HairHair;
    // MakeUp
    private GameObject m_MakeUpPupilColor;
    private GameObject m_MakeUpEye;
    private GameObject m_MakeUpBrow;
    private GameObject m_MakeUpMouth;
    private GameObject m_MakeUpTattoo;
    #endregion

    #region BtnRoot
    /// <summary>
    /// Each tab has a root panel and a select marker. RootHideAll clears all of them, and
    /// SetSelectRootOfKneadFaceRootType then turns one pair back on.
    /// </summary>
    private GameObject m_PrefabRoot;
    private GameObject m_PrefabSelectObj;

    private GameObject m_FaceRoot;
    private GameObject m_FaceSelectObj;

    private GameObject m_HairRoot;
    private GameObject m_HairSelectObj;

    private GameObject m_MakeUpRoot;
    private GameObject m_MakeUpSelectObj;
    #endregion

    #region TabRoot
    /// <summary>
    /// Parents of the second-level tab buttons (the *TabRoot fields) and of the item lists (the
    /// *TabContent fields). Init walks the direct children of the first group, and InitTabContent
    /// walks the children of the second.
    /// </summary>
    private GameObject m_PrefabTabRoot;

    private GameObject m_FaceTabRoot;
    private GameObject m_HairTabRoot;

    private GameObject m_MakeUpTabUpRoot;
    private GameObject m_PrefabTabContent;
    private GameObject m_FaceTabContent;
    private GameObject m_HairTabContent;
    private GameObject m_MakeUpTabContent;
    #endregion

    private GameObject m_KneadFaceItemOKObj;
    private GameObject m_KneadFaceItemBackObj;

    private GameObject m_BackObj;
    private GameObject m_NameObj;
    private GameObject m_OKObj;

    /// <summary>
    /// Optional widget that OKBtnOnClick turns on when UITool.CanUseName rejects the name. It stays
    /// null when AttributeList has no entry 35.
    /// </summary>
    private GameObject m_MessageTips1;
    //画质倒计时
    private const float ShowTime = 30;
    // 是否正在显示画质选择面板
    public static bool IsShowingQualitySetPanel;
    /// <summary>
    /// Time.time at which the quality panel was opened or last auto-confirmed. Update compares it
    /// against ShowTime.
    /// </summary>
    float NextShowTime;

    private GameObject m_QualitySetPanel;
    /// <summary>
    /// Sign objects mark the device's default quality. Select objects mark the current choice.
    /// Entries 1 to 4 map to Low, Medium, High and VeryHigh.
    /// </summary>
    private GameObject m_QualitySetSign_1 = null;
    private GameObject m_QualitySetSelect_1 = null;

    private GameObject m_QualitySetSign_2 = null;
    private GameObject m_QualitySetSelect_2 = null;

    private GameObject m_QualitySetSign_3 = null;
    private GameObject m_QualitySetSelect_3 = null;

    private GameObject m_QualitySetSign_4 = null;
    private GameObject m_QualitySetSelect_4 = null;
    #region 参数配置
    /// <summary>
    /// Inspector-filled lists of objects, textures, labels, buttons and fonts. Awake reads them by
    /// fixed index, so the prefab's list order is part of this class's contract.
    /// </summary>
    private AttributeList attrilist;

    /// <summary>
    /// Camera near and far poses come from the FB_CreatePlayer row in OnEnable. MoveCamera
    /// interpolates Y and pitch between them based on Z.
    /// </summary>
    private Vector3 m_StartMainCameraPos = Vector3.zero;
    private Vector3 m_CameraNearPos = Vector3.zero;
    private Vector3 m_CameraNearRotate = Vector3.zero;
    private Vector3 m_CameraFarPos = Vector3.zero;
    private Vector3 m_CameraFarRotate = Vector3.zero;

    // scrolls
    private UIScrollView m_PrefabScrView;
    private UIScrollView m_FaceScrView;
    private UIScrollView m_HairScrView;
    private UIScrollView m_MakeUpScrView;
    // labs
    private UILabel m_TitleNameLab;
    // inputs
    private UIInput m_NameInput;
    private Font m_NameFont;
    // buttons
    private UIButton m_TabPrefabBtn;
    private TweenPosition m_PrefabTweenPos;
    private TweenAlpha m_PrefabTweenAlpha;

    private UIButton m_TabFaceBtn;
    private TweenPosition m_FaceTweenPos;
    private TweenAlpha m_FaceTweenAlpha;

    private UIButton m_TabHairBtn;
    private TweenPosition m_HairTweenPos;
    private TweenAlpha m_HairTweenAlpha;

    private UIButton m_TabMakeUpBtn;
    private TweenPosition m_MakeupTweenPos;
    private TweenAlpha m_MakeupTweenAlpha;

    private UIButton m_BackBtn;

    // textures
    private UITexture m_FakeTex;
    #endregion

    private SelectRoleUILogic m_SelectRoleUILogic;
    /// <summary>
    /// Row id in FB_CreatePlayer. It is copied from KneadFaceData only on the login-scene path, and
    /// RandomName and StopPreSound read it.
    /// </summary>
    private int CurCreatePlayerId;
    private int m_Sex = 1;
    Texture2D tex;
    /// <summary>
    /// Owned by this component. It is created in OnEnable and freed only through
    /// ReleaseKneadRenderTex.
    /// </summary>
    private RenderTexture m_KneadRenderTex;
    private RotateSelectRoleCamera m_RotateLogic;
    /// <summary>
    /// Speed of SelectRoleUILogic saved before OnEnable overrides it with 5, so that OnDisable can
    /// put it back.
    /// </summary>
    private float m_SelectRotateSpeed;
    private FakeObject m_FakeObj;
    /// <summary>
    /// Touch positions saved when a second finger starts a pinch in UpdateDistance.
    /// </summary>
    private Touch m_OldTouch1;
    private Touch m_OldTouch2;
    /// <summary>
    /// Filled once with the preset items, the first time InitTabContent builds the Prefab tab while
    /// this list is empty. ClearPrefabItemSelectIcon uses it to drop their highlight, and OnDisable
    /// empties it.
    /// </summary>
    private List<KneadFaceSelectItemCtr> m_PrefabCacheItemList = new List<KneadFaceSelectItemCtr>();
    /// <summary>
    /// Preset number last received through Event_KneadFaceSetPrefab. SetPrefab passes it to
    /// InitTabContent as Value.
    /// </summary>
    private int m_PrefabValue = 0;

    private GameObject m_BtnObj;
    private GameObject m_TabObj;
    private GameObject m_TopLeft;
    /// <summary>
    /// Tweens of AttributeList object 40. SetSelectRootOfKneadFaceRootType replays them whenever
    /// the face or makeup tab opens.
    /// </summary>
    private TweenPosition m_BackBtnTweenPos;
    private TweenAlpha m_BackBtnTweenAlpha;

    public override void Awake()
    {
        // The AttributeList must sit on the same GameObject. Every later line of Awake
        // dereferences it.
        attrilist = transform.GetComponent<AttributeList>();

        // Objects 0 to 11 are the content panels (one preset, five face, one hair, five makeup),
        // in the order ContentHideAll hides them.
        m_PrefabPrefab = attrilist.m_lstGameObj[0];

        m_FaceEye = attrilist.m_lstGameObj[1];
        m_FaceBrow = attrilist.m_lstGameObj[2];
        m_FaceMouth = attrilist.m_lstGameObj[3];
        m_FaceNose = attrilist.m_lstGameObj[4];
        m_FaceFace = attrilist.m_lstGameObj[5];

        m_HairHair = attrilist.m_lstGameObj[6];

        m_MakeUpPupilColor = attrilist.m_lstGameObj[7];
        m_MakeUpEye = attrilist.m_lstGameObj[8];
        m_MakeUpBrow = attrilist.m_lstGameObj[9];
        m_MakeUpMouth = attrilist.m_lstGameObj[10];
        m_MakeUpTattoo = attrilist.m_lstGameObj[11];

        m_PrefabRoot = attrilist.m_lstGameObj[12];
        m_PrefabSelectObj = attrilist.m_lstGameObj[13];
        m_FaceRoot = attrilist.m_lstGameObj[14];
        m_FaceSelectObj = attrilist.m_lstGameObj[15];
        m_HairRoot = attrilist.m_lstGameObj[16];
        m_HairSelectObj = attrilist.m_lstGameObj[17];
        m_MakeUpRoot = attrilist.m_lstGameObj[18];
        m_MakeUpSelectObj = attrilist.m_lstGameObj[19];

        m_PrefabTabRoot = attrilist.m_lstGameObj[20];

        m_FaceTabRoot = attrilist.m_lstGameObj[21];
        // m_KneadFaceItemCtrList is created by its field initializer before Awake runs. It gathers
        // a controller for every child of the face, hair and makeup tab roots, so OnEnable can
        // reset their IsFrist flag.
        for (int i = 0; i < m_FaceTabRoot.transform.childCount; i++)
        {
            m_KneadFaceItemCtrList.Add(CheckAndAddComp<KneadFaceItemCtr>(m_FaceTabRoot.transform.GetChild(i).gameObject));
        }
        m_HairTabRoot = attrilist.m_lstGameObj[22];
        for (int i = 0; i < m_HairTabRoot.transform.childCount; i++)
        {
            m_KneadFaceItemCtrList.Add(CheckAndAddComp<KneadFaceItemCtr>(m_HairTabRoot.transform.GetChild(i).gameObject));
        }
        m_MakeUpTabUpRoot = attrilist.m_lstGameObj[23];
        for (int i = 0; i < m_MakeUpTabUpRoot.transform.childCount; i++)
        {
            m_KneadFaceItemCtrList.Add(CheckAndAddComp<KneadFaceItemCtr>(m_MakeUpTabUpRoot.transform.GetChild(i).gameObject));
        }
        m_NameInput = attrilist.m_lstGameObj[24].GetComponent<UIInput>();
        m_PrefabTabContent = attrilist.m_lstGameObj[25];
        m_PrefabScrView = m_PrefabTabContent.GetComponent<UIScrollView>();

        m_HairTabContent = attrilist.m_lstGameObj[26];
        m_HairScrView = m_HairTabContent.GetComponent<UIScrollView>();

        m_MakeUpTabContent = attrilist.m_lstGameObj[27];
        m_MakeUpScrView = m_MakeUpTabContent.GetComponent<UIScrollView>();

        m_FaceTabContent = attrilist.m_lstGameObj[28];
        m_FaceScrView = m_FaceTabContent.GetComponent<UIScrollView>();

        m_KneadFaceItemOKObj = attrilist.m_lstGameObj[29];
        m_KneadFaceItemBackObj = attrilist.m_lstGameObj[30];

        m_BackObj = attrilist.m_lstGameObj[31];
        m_NameObj = attrilist.m_lstGameObj[32];
        m_OKObj = attrilist.m_lstGameObj[33];

        // Objects 34 and 35 are optional and read only when the list is long enough. Without 34,
        // m_RotateLogic and m_SelectRoleUILogic stay null, and OnEnable takes the FakeObject
        // branch.
        if (attrilist.m_lstGameObj.Count > 34 && attrilist.m_lstGameObj[34] != null)
        {
            GameObject cameraObj = attrilist.m_lstGameObj[34];
            m_RotateLogic = ComponentFactory.Inst.GetComponent<RotateSelectRoleCamera>(cameraObj);
            m_SelectRoleUILogic = ComponentFactory.Inst.GetComponent<SelectRoleUILogic>(cameraObj);

        }
        if (attrilist.m_lstGameObj.Count > 35 && attrilist.m_lstGameObj[35] != null)
        {
            //名字已被使用提示语
            m_MessageTips1 = attrilist.m_lstGameObj[35];
        }

        // Index 36 is not read. Objects 37 to 40 are read without a length check, so the list must
        // hold at least 51 entries once index 50 is counted.
        m_BtnObj = attrilist.m_lstGameObj[37];
        m_TabObj = attrilist.m_lstGameObj[38];
        m_TopLeft = attrilist.m_lstGameObj[39];
        m_BackBtnTweenPos = attrilist.m_lstGameObj[40].GetComponent<TweenPosition>();
        m_BackBtnTweenAlpha = attrilist.m_lstGameObj[40].GetComponent<TweenAlpha>();

        // Object 41 is the quality panel. Objects 42 to 45 are the default-quality signs and 46 to
        // 49 are the current-choice marks, each group ordered Low to VeryHigh.
        m_QualitySetPanel = attrilist.m_lstGameObj[41];
        m_QualitySetSign_1 = attrilist.m_lstGameObj[42];
        m_QualitySetSelect_1 = attrilist.m_lstGameObj[46];

        m_QualitySetSign_2 = attrilist.m_lstGameObj[43];
        m_QualitySetSelect_2 = attrilist.m_lstGameObj[47];

        m_QualitySetSign_3 = attrilist.m_lstGameObj[44];
        m_QualitySetSelect_3 = attrilist.m_lstGameObj[48];

        m_QualitySetSign_4 = attrilist.m_lstGameObj[45];
        m_QualitySetSelect_4 = attrilist.m_lstGameObj[49];

        m_CDTimeLab = attrilist.m_lstGameObj[50].GetComponent<UILabel>();

        m_FakeTex = attrilist.m_lstTexture[0];

        m_TitleNameLab = attrilist.m_lstLabel[0];

        // Buttons 0 to 3 are the four tabs. Their TweenPosition and TweenAlpha are cached so
        // PlayerTweenPos can replay the slide-in.
        m_TabPrefabBtn = attrilist.m_lstUIButton[0];
        m_PrefabTweenPos = m_TabPrefabBtn.GetComponent<TweenPosition>();
        m_PrefabTweenAlpha = m_TabPrefabBtn.GetComponent<TweenAlpha>();
        m_TabPrefabBtn.onClick.Add(new EventDelegate(TabPrefabBtnOnClick));

        m_TabFaceBtn = attrilist.m_lstUIButton[1];
        m_FaceTweenPos = m_TabFaceBtn.GetComponent<TweenPosition>();
        m_FaceTweenAlpha = m_TabFaceBtn.GetComponent<TweenAlpha>();
        m_TabFaceBtn.onClick.Add(new EventDelegate(TabFaceBtnOnClick));

        m_TabHairBtn = attrilist.m_lstUIButton[2];
        m_HairTweenPos = m_TabHairBtn.GetComponent<TweenPosition>();
        m_HairTweenAlpha = m_TabHairBtn.GetComponent<TweenAlpha>();
        m_TabHairBtn.onClick.Add(new EventDelegate(TabHairBtnOnClick));

        m_TabMakeUpBtn = attrilist.m_lstUIButton[3];
        m_MakeupTweenPos = m_TabMakeUpBtn.GetComponent<TweenPosition>();
        m_MakeupTweenAlpha = m_TabMakeUpBtn.GetComponent<TweenAlpha>();
        m_TabMakeUpBtn.onClick.Add(new EventDelegate(TabMakeUpBtnOnClick));

        // Buttons 4 to 11 are reset, confirm, random name, back, randomise all, item back, item OK
        // and back-to-tabs. Buttons 12 to 18 belong to the quality panel, and 17 and 18 both close
        // it.
        attrilist.m_lstUIButton[4].onClick.Add(new EventDelegate(ResetBtnOnClick));

        attrilist.m_lstUIButton[5].onClick.Add(new EventDelegate(OKBtnOnClick));

        attrilist.m_lstUIButton[6].onClick.Add(new EventDelegate(NameRandomBtnOnClick));

        m_BackBtn = attrilist.m_lstUIButton[7];
        m_BackBtn.onClick.Add(new EventDelegate(BackBtnOnClick));

        attrilist.m_lstUIButton[8].onClick.Add(new EventDelegate(RandomBtnOnClick));
        attrilist.m_lstUIButton[9].onClick.Add(new EventDelegate(ItemBackBtnOnClick));
        attrilist.m_lstUIButton[10].onClick.Add(new EventDelegate(ItemOKBtnOnClick));
        attrilist.m_lstUIButton[11].onClick.Add(new EventDelegate(BackToTabBtnOnClick));
        attrilist.m_lstUIButton[12].onClick.Add(new EventDelegate(QualitySet_1));
        attrilist.m_lstUIButton[13].onClick.Add(new EventDelegate(QualitySet_2));
        attrilist.m_lstUIButton[14].onClick.Add(new EventDelegate(QualitySet_3));
        attrilist.m_lstUIButton[15].onClick.Add(new EventDelegate(QualitySet_4));
        attrilist.m_lstUIButton[16].onClick.Add(new EventDelegate(QualitySetOkBtn));
        attrilist.m_lstUIButton[17].onClick.Add(new EventDelegate(QualitySetCloseBtn));
        attrilist.m_lstUIButton[18].onClick.Add(new EventDelegate(QualitySetCloseBtn));
        // 代码生成时没有字体
        if (attrilist.m_lstFont.Count > 0 && attrilist.m_lstFont[0] != null)
        {
            m_NameFont = attrilist.m_lstFont[0];
        }
        // Awake calls OnEnable directly, so the event registration and the camera or preview setup
        // are in place as soon as the widget references are.
        OnEnable();

        CreateUpdateTimer(UpdateTimerType.FRAME);
        QKDot.Instance.RecordDot("KneakFaceUI");

        // Config row 40103, when present, replaces the 120-second default for both the reset value
        // and the running countdown.
        Shark.FB_ClientConfig clientConfig = FB_ClientConfigProvider.Instance.GetDataById(40103);
        if (clientConfig != null)
        {
            m_CurTime = m_DefalutTime = clientConfig.Param;
        }
       // Starts the countdown with a 1-second interval. The id is kept so that OnDisable can
       // remove it and RestTimer can tell it is gone.
       m_TimerId =  CreateAndAddTimer(0f, 1f, -1, false, CountDown);
    }
    /// <summary>
    /// Recreates the countdown timer only after OnDisable has set m_TimerId to -1. OnEnable does
    /// not restart it, so this call is needed to resume counting after a re-enable.
    /// </summary>
    public void RestTimer()
    {
         if ( m_TimerId < 0)
        {
            m_TimerId = CreateAndAddTimer(0f, 1f, -1, false, CountDown);
        }
    }
    /// <summary>
    /// While the quality panel is open, this presses its OK for the player every ShowTime (30)
    /// seconds. It also moves NextShowTime forward so the next auto-press waits another 30 seconds.
    /// </summary>
    public override void Update()
    {
        if (IsShowingQualitySetPanel)
        {
            if ((Time.time - NextShowTime) >= ShowTime)
            {
                QualitySetOkBtn();
                NextShowTime = Time.time;
            }
        }
    }

    /// <summary>
    /// Replays the tab slide-in first, then hooks up the events. It then picks one of two display
    /// paths and finally builds the preset tab and selects it.
    /// </summary>
    public override void OnEnable()
    {
        PlayerTweenPos();
        // 注册事件
        CEventManager.Instance.RegisterEvent<int, bool, int>(EEventType.Event_SelectKneadFaceItem, SelectContentOfKneadFaceType);
        CEventManager.Instance.RegisterEvent<string>(EEventType.Event_ChangeKneadFaceTitleText, ChangeTitleLabData);
        CEventManager.Instance.RegisterEvent(EEventType.Event_KneadFaceItem, InitKneadFaceRootForItem);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_KneadFaceSetPrefab, SavePrefabValue);
        CEventManager.Instance.RegisterEvent(EEventType.Event_LoadedFaceModel, SetPrefab);
        CEventManager.Instance.RegisterEvent(EEventType.Event_CloseQualitySetPanel, QualitySetCloseBtn);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateKneadFaceKeyDown, UpdateKneadFaceKeyDown);

        GameManager.gameManager.PlayerDataPool.KneadFaceData.m_IsKneadFace = true;
        GameManager.gameManager.PlayerDataPool.KneadFaceData.m_ShowKneadFaceModel = true;
        GfxLogicBrige.Instance.SetIsDynamicBone(false);
        // Marking every item as first-shown makes Init click the first child of each group again,
        // instead of restoring a previous selection through AnthorShow.
        for (int idx = 0; idx < m_KneadFaceItemCtrList.Count; idx++)
        {
            if (m_KneadFaceItemCtrList[idx] != null)
            {
                m_KneadFaceItemCtrList[idx].IsFrist = true;
            }
        }
        // Login-scene path. It needs both camera helpers from AttributeList object 34; otherwise
        // the FakeObject preview is used.
        if (GameManager.gameManager.PlayerDataPool.KneadFaceData.m_LoginScene
            && m_SelectRoleUILogic != null && m_RotateLogic != null)
        {
            CurCreatePlayerId = GameManager.gameManager.PlayerDataPool.KneadFaceData.CurCreatePlayerId;

            // A missing row leaves the method early, which also skips the preset tab setup at the
            // end.
            FB_CreatePlayer item = Shark.FB_CreatePlayerProvider.Instance.GetDataById(CurCreatePlayerId);

            if (item == null)
            {
                return;
            }

            // Fills the name box with a generated name as soon as the screen opens.
            NameRandomBtnOnClick();

            // The camera row id is MenPai * 10 + ID of the create row. For example, MenPai 3 with
            // ID 2 reads row 32.
            FB_CreatePlayer cam = Shark.FB_CreatePlayerProvider.Instance.GetDataById(item.MenPai * 10 + item.ID);
            if (cam == null)
            {
                return;
            }
            // Layers 21 and 29 are dropped from the culling mask and HDR is turned off for this
            // screen. OnDisable reverses each of these changes.
            Camera.main.clearFlags = CameraClearFlags.SolidColor;
            Camera.main.cullingMask &= ~(1 << 21);
            Camera.main.cullingMask &= ~(1 << 29);
            Camera.main.allowHDR = false;
            // Frees any texture left from an earlier enable before a new one is allocated and
            // assigned as the camera target.
            ReleaseKneadRenderTex();
            m_KneadRenderTex = new RenderTexture(2560, 1440, 1);
            Camera.main.targetTexture = m_KneadRenderTex;
            Camera.main.transform.localRotation = new Quaternion(.1f, 0, 0, 1);
            // The saved speed is restored in OnDisable. Camera rotation by RotateSelectRoleCamera
            // is switched off so that MoveCamera alone places the camera.
            m_SelectRotateSpeed = m_SelectRoleUILogic.Speed;
            m_SelectRoleUILogic.Speed = 5f;
            m_RotateLogic.IsRotateCamera = false;
            m_RotateLogic.SetCaneraFOV(7, 0.01f, 1000);
            // The UI texture shows what Camera.main renders into m_KneadRenderTex.
            m_FakeTex.mainTexture = Camera.main.targetTexture;

            m_KneadFaceItemOKObj.SetActive(false);
            m_KneadFaceItemBackObj.SetActive(false);
           
            m_BackObj.SetActive(true);
            m_NameObj.SetActive(true);
            m_OKObj.SetActive(true);

            // Only Y, Z and X rotation come from the table. X position and Y/Z rotation stay zero.
            m_CameraNearPos = new Vector3(0, cam.KFCameraNearPosY, cam.KFCameraNearPosZ);
            m_CameraNearRotate = new Vector3(cam.KFCameraNearRotateX, 0, 0);
            m_CameraFarPos = new Vector3(0, cam.KFCameraFarPosY, cam.KFCameraFarPosZ);
            m_CameraFarRotate = new Vector3(cam.KFCameraFarRotateX, 0, 0);
            m_StartMainCameraPos = m_CameraNearPos;
            // Places the camera at the fraction KneadfaceUIPosIndex along the line from near to
            // far. For example, with 0.5, near Z -1 and far Z -3, the camera ends at Z -2.
            Camera.main.transform.localPosition = (m_CameraFarPos - m_CameraNearPos) * cam.KneadfaceUIPosIndex + m_CameraNearPos;
            // A zero step keeps that Z and recomputes Y, pitch and near clip from it. This
            // overrides the Y and the rotation set just above.
            MoveCamera(0);
        }
        else
        {
            // Preview path: the item OK and back buttons are shown in place of the back, name and
            // confirm widgets.
            m_KneadFaceItemOKObj.SetActive(true);
            m_KneadFaceItemBackObj.SetActive(true);
            m_BackObj.SetActive(false);
            m_NameObj.SetActive(false);
            m_OKObj.SetActive(false);

            GameManager.Instance.PlayerDataPool.KneadFaceData.SetDefaultLimitCount();
            m_FakeObj = new FakeObject();
            m_FakeTex.mainTexture = GameManager.gameManager.ActiveScene.FakeObjRoot.GetComponent<Camera>().targetTexture;
            // The preview id is MenPai * 100 + (Sex - 1) * 100. For example, MenPai 2 and Sex 2
            // give 300.
            m_FakeObj.initFakeObject(GameManager.gameManager.PlayerDataPool.AttrData.MenPai * 100 + (GameManager.gameManager.PlayerDataPool.AttrData.Sex - 1) * 100, GameManager.gameManager.ActiveScene.FakeObjTrans,
                GameDefine_Globe.EFakeObjType.MainPlayer, -1, -1, GameManager.gameManager.PlayerDataPool.AttrData.MenPai, -1, -1, -1, -1, EFakeObjActivityAvatarType.Type_MainPlayer, null, null);
            CEventManager.Instance.FireEvent(EEventType.Event_KneadFaceItemSaveStartState);
        }
        // Value 1 selects the first preset. The tab click that follows calls Init, which shows the
        // preset content panel.
        InitTabContent(KneadFaceDataType.Prefab, m_PrefabTabContent, false, 1);
        TabPrefabBtnOnClick();
    }

    /// <summary>
    /// Tears down what OnEnable set up. It also sets m_LoginScene back to true, so the next
    /// OnEnable takes the login-scene path unless something clears the flag first.
    /// </summary>
    public override void OnDisable()
    {
        // Asks the server to check the mesh data only while the knead model is shown. That flag is
        // cleared further down, so a second call in a row sends nothing.
        if (GameManager.gameManager.PlayerDataPool.KneadFaceData.m_ShowKneadFaceModel == true)
        {
            Shark.CG_CheckKneadFaceMeshData cmdData = new Shark.CG_CheckKneadFaceMeshData();
            Shark.NetworkSystem.Instance.SendMessage(cmdData);
        }

        // Restores the camera settings changed in OnEnable. The null check covers the case where
        // the scene's main camera is already gone.
        if (GameManager.gameManager.PlayerDataPool.KneadFaceData.m_LoginScene &&
           m_SelectRoleUILogic != null && m_RotateLogic != null)
        {
            if (Camera.main != null)
            {
                Camera.main.clearFlags = CameraClearFlags.Skybox;
                Camera.main.cullingMask |= 1 << 21;
                Camera.main.cullingMask |= 1 << 29;
                m_RotateLogic.SetCaneraFOV(30f, 0.01f, 1000);
                Camera.main.allowHDR = true;
                Camera.main.targetTexture = null;
            }
            m_SelectRoleUILogic.Speed = m_SelectRotateSpeed;
            m_RotateLogic.IsRotateCamera = true;
        }
        // Runs on both paths. When no texture exists it returns at once.
        ReleaseKneadRenderTex();

        if (m_FakeObj != null)
        {
            m_FakeObj.HideFakeObj();
        }
        GfxLogicBrige.Instance.SetIsDynamicBone(true);
        GameManager.gameManager.PlayerDataPool.KneadFaceData.m_IsKneadFace = false;
        GameManager.gameManager.PlayerDataPool.KneadFaceData.m_LoginScene = true;
        GameManager.gameManager.PlayerDataPool.KneadFaceData.m_ShowKneadFaceModel = false;
        // 注销事件
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_KneadFaceItem, InitKneadFaceRootForItem);
        CEventManager.Instance.UnRegisterEvent<int, bool, int>(EEventType.Event_SelectKneadFaceItem, SelectContentOfKneadFaceType);
        CEventManager.Instance.UnRegisterEvent<string>(EEventType.Event_ChangeKneadFaceTitleText, ChangeTitleLabData);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_KneadFaceSetPrefab, SavePrefabValue);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_LoadedFaceModel, SetPrefab);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_CloseQualitySetPanel, QualitySetCloseBtn);
        // Lets the item controllers roll back to the start state that the preview path saved
        // through Event_KneadFaceItemSaveStartState.
        CEventManager.Instance.FireEvent(EEventType.Event_KneadFaceItemResetStartState);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateKneadFaceKeyDown, UpdateKneadFaceKeyDown);

        // Emptying the cache lets the next preset build refill it with the current item instances.
        m_PrefabCacheItemList.Clear();
        m_CDTimeLab.text = "";
        // Setting m_TimerId to -1 is what lets RestTimer create a new countdown later.
        RemoveTimer(m_TimerId);
        m_TimerId = -1;
    }

    /// <summary>
    /// The item list is cleared before OnDisable runs, so OnDisable does not touch the item
    /// controllers through it.
    /// </summary>
    public override void OnDestroy()
    {
        m_KneadFaceItemCtrList.Clear();
        OnDisable();
    }

    /// <summary>
    /// Detaches the texture from Camera.main only if the camera still targets it. It then releases
    /// the GPU memory, destroys the object and nulls the field so a second call does nothing.
    /// </summary>
    private void ReleaseKneadRenderTex()
    {
        if (m_KneadRenderTex == null)
        {
            return;
        }
        if (Camera.main != null && Camera.main.targetTexture == m_KneadRenderTex)
        {
            Camera.main.targetTexture = null;
        }
        m_KneadRenderTex.Release();
        UnityEngine.Object.Destroy(m_KneadRenderTex);
        m_KneadRenderTex = null;
    }

    #region 初始化

    private void InitKneadFaceRootForItem()
    {

    }

    /// <summary>
    /// 上面的按钮选择初始化数据属性
    /// </summary>
    /// <param name="type">Type.</param>
    /// <param name="root">Root.</param>
    private void Init(KneadFaceType type, GameObject root)
    {
        // Preset tab: no controllers are set up. It only switches the content panel through the
        // same handler that Event_SelectKneadFaceItem uses.
        if (type == KneadFaceType.Prefab)
        {
            SelectContentOfKneadFaceType((int)KneadFaceType.Prefab_Prefab, true, -1);
        }
        else
        {
            for (int i = 0; i < root.transform.childCount; i++)
            {
                KneadFaceItemCtr item = CheckAndAddComp<KneadFaceItemCtr>(root.transform.GetChild(i).gameObject);
                // Each child's type is the tab base plus its 1-based position. For example, the
                // third child of a root gets type + 3.
                int nId = (int)type + (i + 1);
                if (null != item)
                {
                    item.KneadFaceTypeID = (KneadFaceType)nId;
                    // The first show of a group clicks child 0 and deselects the rest. Later shows
                    // call AnthorShow on each child instead.
                    if (item.IsFrist)
                    {
                        if (i == 0)
                        {
                            item.BtnOnClick();
                        }
                        else
                        {
                            item.SelectItem(false);
                        }
                    }
                    else
                    {
                        item.AnthorShow();
                    }

                }
            }
        }
    }

    /// <summary>
    /// 初始化数据
    /// </summary>
    /// <param name="type">Type.</param>
    private void InitTabContent(KneadFaceDataType type, GameObject tabContentObj, bool isRandom = false, int Value = 1)
    {
        // Preset row id = Value + MenPai * 100 + (Sex - 1) * 100. For example, Value 2, MenPai 1
        // and Sex 2 give row 202. MenPai comes from KneadFaceData but Sex comes from AttrData.
        int PrefabID = Value + GameManager.gameManager.PlayerDataPool.KneadFaceData.MenPai * 100 + (GameManager.gameManager.PlayerDataPool.AttrData.Sex - 1) * 100;
        FB_KneadFaceOfPrefab kneadFaceofPrefab = FB_KneadFaceOfPrefabProvider.Instance.GetDataById(PrefabID);
        // Without a row, only a random fill can go on. A preset fill logs the error and changes
        // nothing.
        if (!isRandom && kneadFaceofPrefab == null)
        {
            Debug.LogErrorFormat("FB_KneadFaceOfPrefab {0} is null", PrefabID);
            return;
        }
        // 获取预设数据
        if (type == KneadFaceDataType.Prefab || type == KneadFaceDataType.Hair)
        {
            // Preset and hair lists sit in the first child of the tab content. Children at or
            // beyond the data count are hidden.
            int dataCount = GameManager.gameManager.PlayerDataPool.KneadFaceData.GetCount(type, 0);
            int index = UnityEngine.Random.Range(0, dataCount);
            // Random.Range with ints excludes the upper bound, so this matches only when dataCount
            // is 0. Index 0 then becomes -1 and no item is clicked.
            if (index == dataCount)
            {
                index = index - 1;
            }
            Transform scrollViewTransform = tabContentObj.transform.GetChild(0);
            // Items are cached only on the first preset build after the cache was emptied, so the
            // list never gets the same item twice.
            bool isPrefabCache = false;
            if (type == KneadFaceDataType.Prefab && m_PrefabCacheItemList.Count == 0)
            {
                isPrefabCache = true;
            }
            for (int i = 0; i < scrollViewTransform.childCount; i++)
            {
                if (i < dataCount)
                {
                    KneadFaceSelectItemCtr kneadFaceCtr = CheckAndAddComp<KneadFaceSelectItemCtr>(scrollViewTransform.GetChild(i).gameObject);
                    kneadFaceCtr.Init((KneadFaceDataType)((int)type + i + 1), GameManager.gameManager.PlayerDataPool.KneadFaceData.MenPai);
                    // For a preset fill, hair uses the row's HairValue as a 0-based index and the
                    // preset tab uses Value - 1. For example, Value 1 clicks item 0.
                    if (!isRandom)
                    {
                        if (type == KneadFaceDataType.Hair)
                        {
                            index = kneadFaceofPrefab.HairValue;
                        }
                        else
                            index = Value - 1;
                    }
                    // Clicking the chosen item lets that item's own controller apply the choice.
                    if (i == index)
                    {
                        kneadFaceCtr.BtnOnClick();
                    }
                    kneadFaceCtr.gameObject.SetActive(true);
                    // Resets the local flag once the loop ends. The next build decides afresh from
                    // the cache count.
                    if (isPrefabCache)
                    {
                        m_PrefabCacheItemList.Add(kneadFaceCtr);
                    }
                }
                else
                {
                    scrollViewTransform.GetChild(i).gameObject.SetActive(false);
                }
            }
            isPrefabCache = false;
        }
        else if (type == KneadFaceDataType.MakeUp)
        {
            for (int i = 0; i < tabContentObj.transform.childCount; i++)
            {
                // Each makeup category i has its own list as the i-th child. Its type is base + (i
                // + 1) * 50, and each item adds its 1-based position. For example, category 1,
                // item 0 gives base + 101.
                KneadFaceDataType tmpType = (KneadFaceDataType)((int)type + ((i + 1) * 50));
                int dataCount = GameManager.gameManager.PlayerDataPool.KneadFaceData.GetCount(type, i);
                Transform scrollViewTransform = tabContentObj.transform.GetChild(i);
                int index = UnityEngine.Random.Range(0, dataCount);
                if (index == dataCount)
                {
                    index = index - 1;
                }
                for (int j = 0; j < scrollViewTransform.childCount; j++)
                {
                    if (j < dataCount)
                    {
                        KneadFaceSelectItemCtr kneadFaceCtr = CheckAndAddComp<KneadFaceSelectItemCtr>(scrollViewTransform.transform.GetChild(j).gameObject);
                        kneadFaceCtr.Init((KneadFaceDataType)((int)tmpType + j + 1), GameManager.gameManager.PlayerDataPool.KneadFaceData.MenPai);
                        if (!isRandom)
                        {
                            // Preset fills take the 0-based item index for category i from the
                            // row. This replaces the random index drawn for the category.
                            index = kneadFaceofPrefab.GetMakeUpValueList(i);
                        }
                        if (j == index)
                        {
                            kneadFaceCtr.BtnOnClick();
                        }
                        kneadFaceCtr.gameObject.SetActive(true);
                    }
                    else
                    {
                        scrollViewTransform.transform.GetChild(j).gameObject.SetActive(false);
                    }
                }
            }
        }
        else if (type == KneadFaceDataType.Face)
        {
            int count = 0;
            for (int i = 0; i < tabContentObj.transform.childCount; i++)
            {
                // Face groups step the type by 20 per group and 1 per slider. For example, group
                // 1, slider 2 gives base + 43.
                KneadFaceDataType tmpType = (KneadFaceDataType)((int)type + ((i + 1) * 20));
                Transform scrollViewTransform = tabContentObj.transform.GetChild(i);
                for (int j = 0; j < scrollViewTransform.childCount; j++)
                {
                    KneadFaceChangeItemCtr kneadFaceCtr = CheckAndAddComp<KneadFaceChangeItemCtr>(scrollViewTransform.transform.GetChild(j).gameObject);
                    kneadFaceCtr.DataType = (KneadFaceDataType)((int)tmpType + j + 1);
                    UIScrollBar scrView = kneadFaceCtr.gameObject.GetComponentInChildren<UIScrollBar>();
                    // Random slider values stay within 0.25 to 0.75 of the bar. After scaling in
                    // CreatePlayer that is -7.5 to 7.5, which rounds to at most 8 either way.
                    float setValue = UnityEngine.Random.Range(0.25f, 0.75f);
                    if (!isRandom)
                    {
                        // count runs across all groups, so the row's face list is read as one flat
                        // list in group-then-slider order. Items without a UIScrollBar still use
                        // up an entry.
                        setValue = kneadFaceofPrefab.GetFaceValueList(count);
                        if (scrView != null)
                        {
                            kneadFaceCtr.SetData(setValue);
                        }
                    }
                    else
                    {
                        if (scrView != null)
                        {
                            kneadFaceCtr.SetRandomData(setValue);
                        }
                    }
                    count++;
                }
            }
        }

    }
    #endregion
    #region 方法
    /// <summary>
    /// 根节点移动隐藏
    /// </summary>
    private void RootHideAll()
    {
        m_PrefabRoot.SetActive(false);
        m_PrefabSelectObj.SetActive(false);
        m_FaceRoot.SetActive(false);
        m_FaceSelectObj.SetActive(false);
        m_HairRoot.SetActive(false);
        m_HairSelectObj.SetActive(false);
        m_MakeUpRoot.SetActive(false);
        m_MakeUpSelectObj.SetActive(false);
    }
    /// <summary>
    /// 所有内容看板隐藏
    /// </summary>
    private void ContentHideAll()
    {
        m_PrefabPrefab.SetActive(false);
        m_FaceEye.SetActive(false);
        m_FaceBrow.SetActive(false);
        m_FaceMouth.SetActive(false);
        m_FaceNose.SetActive(false);
        m_FaceFace.SetActive(false);
        m_HairHair.SetActive(false);
        m_MakeUpPupilColor.SetActive(false);
        m_MakeUpEye.SetActive(false);
        m_MakeUpBrow.SetActive(false);
        m_MakeUpMouth.SetActive(false);
        m_MakeUpTattoo.SetActive(false);
    }
    /// <summary>
    /// 设置上方选中标记的位置
    /// </summary>
    private void SetSelectRootOfKneadFaceRootType(KneadFaceRootType type)
    {
        // Clears every root and marker first, so exactly one tab's root is visible afterwards, or
        // none for an unknown type.
        RootHideAll();
        switch (type)
        {
            case KneadFaceRootType.PrefabRoot:
                m_PrefabRoot.SetActive(true);
                m_PrefabSelectObj.SetActive(true);
                Init(KneadFaceType.Prefab, m_PrefabTabRoot);
                break;
            case KneadFaceRootType.FaceRoot:
                // Face and makeup tabs switch to the second-level layout. The tab strip appears,
                // the back button slides in, and the main button bar and top-left group are
                // hidden. BackToTabBtnOnClick undoes this.
                CEventManager.Instance.FireEvent(EEventType.Event_SelectKneadFaceItemShow);
                m_BtnObj.SetActive(true);
                m_FaceRoot.SetActive(true);
                m_FaceSelectObj.SetActive(true);
                Init(KneadFaceType.Face, m_FaceTabRoot);
                m_TabObj.SetActive(true);

                // Tweens are reset before playing, so the animation replays from its start on
                // every open.
                m_BackBtnTweenPos.ResetToBeginning();
                m_BackBtnTweenPos.PlayForward();
                m_BackBtnTweenAlpha.ResetToBeginning();
                m_BackBtnTweenAlpha.PlayForward();
                m_BtnObj.SetActive(false);
                m_TopLeft.SetActive(false);

                break;
            case KneadFaceRootType.HairRoot:
                m_HairRoot.SetActive(true);
                m_HairSelectObj.SetActive(true);
                Init(KneadFaceType.Hair, m_HairTabRoot);
                break;
            case KneadFaceRootType.MakeUpRoot:
                CEventManager.Instance.FireEvent(EEventType.Event_SelectKneadFaceItemShow);
                m_MakeUpRoot.SetActive(true);
                m_MakeUpSelectObj.SetActive(true);
                Init(KneadFaceType.MakeUp, m_MakeUpTabUpRoot);
                m_TabObj.SetActive(true);
                m_BackBtnTweenPos.ResetToBeginning();
                m_BackBtnTweenPos.PlayForward();
                m_BackBtnTweenAlpha.ResetToBeginning();
                m_BackBtnTweenAlpha.PlayForward();
                m_BtnObj.SetActive(false);
                m_TopLeft.SetActive(false);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// 下面二级按钮选择切换内容面板
    /// </summary>
    /// <param name="type">Type.</param>
    private void SelectContentOfKneadFaceType(int type, bool isFrist, int parentId)
    {

        // Hides all twelve content panels, then shows the one for the chosen item type and scrolls
        // its list back to the top.
        ContentHideAll();
        switch ((KneadFaceType)type)
        {
            case KneadFaceType.Prefab_Prefab:
                m_PrefabPrefab.SetActive(true);
                m_PrefabScrView.ResetPosition();
                break;
            case KneadFaceType.Face_Eye:
                m_FaceEye.SetActive(true);
                m_FaceScrView.ResetPosition();
                break;
            case KneadFaceType.Face_Brow:
                m_FaceBrow.SetActive(true);
                m_FaceScrView.ResetPosition();
                break;
            case KneadFaceType.Face_Mouth:
                m_FaceMouth.SetActive(true);
                m_FaceScrView.ResetPosition();
                break;
            case KneadFaceType.Face_Nose:
                m_FaceNose.SetActive(true);
                m_FaceScrView.ResetPosition();
                break;
            case KneadFaceType.Face_Face:
                m_FaceFace.SetActive(true);
                m_FaceScrView.ResetPosition();
                break;
            case KneadFaceType.Hair_Hair:
                m_HairHair.SetActive(true);
                m_HairScrView.ResetPosition();
                // On a first show, hair and the makeup categories write 1 into their KneadFaceData
                // field. The face sub-tabs write no data.
                if (isFrist)
                {
                    GameManager.gameManager.PlayerDataPool.KneadFaceData.HairId = 1;
                }
                break;
            case KneadFaceType.MakeUp_PupilColor:
                m_MakeUpPupilColor.SetActive(true);
                m_MakeUpScrView.ResetPosition();
                if (isFrist)
                {
                    GameManager.gameManager.PlayerDataPool.KneadFaceData.PupilColor = 1;
                }
                break;
            case KneadFaceType.MakeUp_Eye:
                m_MakeUpEye.SetActive(true);
                m_MakeUpScrView.ResetPosition();
                if (isFrist)
                {
                    GameManager.gameManager.PlayerDataPool.KneadFaceData.EyeId = 1;
                }
                break;
            case KneadFaceType.MakeUp_Brow:
                m_MakeUpBrow.SetActive(true);
                m_MakeUpScrView.ResetPosition();
                if (isFrist)
                {
                    GameManager.gameManager.PlayerDataPool.KneadFaceData.EyeBrowId = 1;
                }
                break;
            case KneadFaceType.MakeUp_Mouth:
                m_MakeUpMouth.SetActive(true);
                m_MakeUpScrView.ResetPosition();
                if (isFrist)
                {
                    GameManager.gameManager.PlayerDataPool.KneadFaceData.LipId = 1;
                }
                break;
            case KneadFaceType.MakeUp_Tattoo:
                m_MakeUpTattoo.SetActive(true);
                m_MakeUpScrView.ResetPosition();
                if (isFrist)
                {
                    GameManager.gameManager.PlayerDataPool.KneadFaceData.TattoId = 1;
                }
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// Row 0 of the name table holds the counts. A random row in [0, count) supplies the part, and
    /// row 0 itself can be picked. A missing row 0 logs and returns an empty string, and a missing
    /// picked row also gives an empty string.
    /// </summary>
    private string RandomPreSymbol()
    {
        string PreSymbol = "";
        FB_RoleName roleName = FB_RoleNameProvider.Instance.GetDataById(0);
        if (null == roleName)
        {
            LogModule.ErrorLog("The NO.0 Data in Table RoleName is null !");
            return PreSymbol;
        }
        int MaxNum = roleName.PreSymbolNum;
        int randomId = UnityEngine.Random.Range(0, MaxNum);

        roleName = FB_RoleNameProvider.Instance.GetDataById(randomId);
        if (null != roleName)
        {
            PreSymbol = roleName.PreSymbol;
        }
        return PreSymbol;
    }

    private string RandomMaleName()
    {
        string MaleName = "";
        FB_RoleName roleName = FB_RoleNameProvider.Instance.GetDataById(0);
        if (null == roleName)
        {
            LogModule.ErrorLog("The NO.0 Data in Table RoleName is null !");
            return MaleName;
        }
        int MaxNum = roleName.MaleNameNum;
        int randomId = UnityEngine.Random.Range(0, MaxNum);

        roleName = FB_RoleNameProvider.Instance.GetDataById(randomId);
        if (null != roleName)
        {
            MaleName = roleName.MaleName;
        }
        return MaleName;
    }

    private string RandomFamaleName()
    {
        string FamaleName = "";

        FB_RoleName roleName = FB_RoleNameProvider.Instance.GetDataById(0);
        if (null == roleName)
        {
            LogModule.ErrorLog("The NO.0 Data in Table RoleName is null !");
            return FamaleName;
        }
        int MaxNum = roleName.FemaleNameNum;
        int randomId = UnityEngine.Random.Range(0, MaxNum);

        roleName = FB_RoleNameProvider.Instance.GetDataById(randomId);
        if (null != roleName)
        {
            FamaleName = roleName.FemaleName;
        }
        return FamaleName;
    }
    private string RandomMidSymbol()
    {
        string MidSymbol = "";
        FB_RoleName roleName = FB_RoleNameProvider.Instance.GetDataById(0);
        if (null == roleName)
        {
            LogModule.ErrorLog("The NO.0 Data in Table RoleName is null !");
            return MidSymbol;
        }
        int MaxNum = roleName.MidSymbolNum;
        int randomId = UnityEngine.Random.Range(0, MaxNum);

        roleName = FB_RoleNameProvider.Instance.GetDataById(randomId);
        if (null != roleName)
        {
            MidSymbol = roleName.MidSymbol;
        }
        return MidSymbol;
    }
    private string RandomPostSymbol()
    {
        string PostSymbol = "";
        FB_RoleName roleName = FB_RoleNameProvider.Instance.GetDataById(0);
        if (null == roleName)
        {
            LogModule.ErrorLog("The NO.0 Data in Table RoleName is null !");
            return PostSymbol;
        }
        int MaxNum = roleName.PostSymbolNum;
        int randomId = UnityEngine.Random.Range(0, MaxNum);

        roleName = FB_RoleNameProvider.Instance.GetDataById(randomId);
        if (null != roleName)
        {
            PostSymbol = roleName.PostSymbol;
        }
        return PostSymbol;
    }
    /// <summary>
    /// Builds surname + given name, with the given name picked by the create row's sex (2 means the
    /// female list). Half the time a prefix or a middle symbol is added as well.
    /// </summary>
    private string RandomName()
    {
        string strName = "";
        string strSurName;
        string strFirstName;
        string strOtherName;
        int randomNameSymbolIndex = -1;
        strSurName = RandomSurnname();

        FB_CreatePlayer playerCreate = Shark.FB_CreatePlayerProvider.Instance.GetDataById(CurCreatePlayerId);

        if (playerCreate != null && playerCreate.Sex == 2)
        {
            strFirstName = RandomFamaleName();
        }
        else
        {
            strFirstName = RandomMaleName();
        }
        // Both Range calls draw 0 or 1. randomValue 0 adds a symbol, and randomNameSymbolIndex
        // chooses where it goes.
        randomNameSymbolIndex = UnityEngine.Random.Range(0, 2);
        int randomValue = UnityEngine.Random.Range(0, 2);
        if (randomValue == 0)
        {
            switch (randomNameSymbolIndex)
            {
                case 0:
                    strOtherName = RandomPreSymbol();
                    strName = strOtherName + strSurName + strFirstName;
                    break;
                case 1:
                    strOtherName = RandomMidSymbol();
                    strName = strSurName + strOtherName + strFirstName;
                    break;
                case 2:
                    strOtherName = RandomPostSymbol();
                    strName = strSurName + strFirstName + strOtherName;
                    break;
                default:
                    strName = strSurName + strFirstName;
                    break;
            }
        }
        else
        {
            strName = strSurName + strFirstName;
        }
        return strName;
    }
    private string RandomSurnname()
    {
        string Surname = "";
        FB_RoleName roleName = FB_RoleNameProvider.Instance.GetDataById(0);
        if (null == roleName)
        {
            LogModule.ErrorLog("The NO.0 Data in Table RoleName is null !");
            return Surname;
        }
        int MaxNum = roleName.SurnnameNum;
        int randomId = UnityEngine.Random.Range(0, MaxNum);

        roleName = FB_RoleNameProvider.Instance.GetDataById(randomId);
        if (null != roleName)
        {
            Surname = roleName.Surnname;
        }
        return Surname;
    }
    //设备网卡地址
    public static string GetMacAddress()
    {
        return GfxLogicBrige.Instance.MacAddr;
    }
    /// <summary>
    /// Stops the sound effect of the current create row. A SoundID of -1 means the row has none.
    /// </summary>
    public void StopPreSound()
    {
        FB_CreatePlayer item = FB_CreatePlayerProvider.Instance.GetDataById(CurCreatePlayerId);
        if (item != null && item.SoundID != -1)
        {
            GameManager.gameManager.SoundManager.StopSoundEffect(item.SoundID);
        }
    }
    #endregion
    #region 响应事件
    /// <summary>
    /// Handler for Event_ChangeKneadFaceTitleText. It shows the title label again, since
    /// TabPrefabBtnOnClick hides it.
    /// </summary>
    private void ChangeTitleLabData(string str)
    {
        if (!m_TitleNameLab.gameObject.activeSelf)
        {
            m_TitleNameLab.gameObject.SetActive(true);
        }
        m_TitleNameLab.text = str;
    }


    /// <summary>
    /// Rebuilds the preset tab from the stored KneadFaceData.PrefabValue, so the chosen preset's
    /// item is clicked again. Setting m_BtnKeyDown restarts the countdown on the next tick.
    /// </summary>
    void ResetBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(21042);
        InitTabContent(KneadFaceDataType.Prefab, m_PrefabTabContent, false, GameManager.gameManager.PlayerDataPool.KneadFaceData.PrefabValue);
        CEventManager.Instance.FireEvent(EEventType.Event_SelectKneadFaceSelectItem);
        m_BtnKeyDown = true;
    }
    /// <summary>
    /// Fills face, hair and makeup at random. Value 1 only drives the preset row lookup, which
    /// random mode does not require.
    /// </summary>
    void RandomBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(21042);
        InitTabContent(KneadFaceDataType.Face, m_FaceTabContent, true, 1);
        InitTabContent(KneadFaceDataType.Hair, m_HairTabContent, true, 1);
        InitTabContent(KneadFaceDataType.MakeUp, m_MakeUpTabContent, true, 1);
        CEventManager.Instance.FireEvent(EEventType.Event_SelectKneadFaceSelectItem);
        // A random look matches no preset, so the preset items lose their highlight.
        ClearPrefabItemSelectIcon();
        m_BtnKeyDown = true;
    }
    /// <summary>
    /// Handler for Event_KneadFaceSetPrefab. It must run before Event_LoadedFaceModel, because
    /// SetPrefab reads the value it stores.
    /// </summary>
    void SavePrefabValue(int value)
    {
        m_PrefabValue = value;
    }
    /// <summary>
    /// Applies the stored preset to hair, makeup and face once the face model is loaded, in that
    /// order.
    /// </summary>
    void SetPrefab()
    {
        InitTabContent(KneadFaceDataType.Hair, m_HairTabContent, false, m_PrefabValue);
        InitTabContent(KneadFaceDataType.MakeUp, m_MakeUpTabContent, false, m_PrefabValue);
        InitTabContent(KneadFaceDataType.Face, m_FaceTabContent, false, m_PrefabValue);
        CEventManager.Instance.FireEvent(EEventType.Event_SelectKneadFaceSelectItem);
    }
    /// <summary>
    /// Opens a confirm box. Only the OK answer goes on to SureBack.
    /// </summary>
    void BackBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(21042);
        MessageBoxLogic.OpenOKCancelBox(StrDictionary.GetClientDictionaryString(48201), null, SureBack, null);
        m_BtnKeyDown = true;
    }
    /// <summary>
    /// Stops the countdown before returning to role creation with the current create id.
    /// </summary>
    void SureBack()
    {
        m_CanTimeDwon = false;
        CEventManager.Instance.FireEvent<int>(EEventType.Event_BackCreateRoleUI, GameManager.gameManager.PlayerDataPool.KneadFaceData.CurCreatePlayerId);
    }
    /// <summary>
    /// The prefab tab is the default view, so this also runs from OnEnable and BackToTabBtnOnClick.
    /// It hides the title label.
    /// </summary>
    void TabPrefabBtnOnClick()
    {
        m_BtnKeyDown = true;
        GameManager.gameManager.SoundManager.PlaySoundEffect(21042);
        SetSelectRootOfKneadFaceRootType(KneadFaceRootType.PrefabRoot);
        StrDictionary.GetClientDictionaryString(2010002);

        if (m_TitleNameLab.gameObject.activeSelf)
        {
            m_TitleNameLab.gameObject.SetActive(false);
        }
    }
    void TabFaceBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(21042);
        SetSelectRootOfKneadFaceRootType(KneadFaceRootType.FaceRoot);
        m_BtnKeyDown = true;
    }
    void TabHairBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(21042);
        SetSelectRootOfKneadFaceRootType(KneadFaceRootType.HairRoot);
        m_BtnKeyDown = true;
    }
    void TabMakeUpBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(21042);
        SetSelectRootOfKneadFaceRootType(KneadFaceRootType.MakeUpRoot);
        m_BtnKeyDown = true;
    }
    /// <summary>
    /// Returns from the second-level layout: it replays the tab slide-in, restores the bar and
    /// top-left group, hides the tab strip and reopens the preset tab.
    /// </summary>
    void BackToTabBtnOnClick()
    {
        PlayerTweenPos();
        m_BtnObj.SetActive(true);
        m_TabObj.SetActive(false);
        m_TopLeft.SetActive(true);
        TabPrefabBtnOnClick();
    }
    /// <summary>
    /// Also run by CountDown when it reaches zero. It validates the name and then creates the role.
    /// </summary>
    void OKBtnOnClick()
    {
        // While SelectRoleUILogic.ButtonLocked is set, the press is ignored with no sound.
        if (SelectRoleUILogic.ButtonLocked) return;

        GameManager.gameManager.SoundManager.PlaySoundEffect(21042);
        // An empty box gets a generated name, so the countdown's auto-confirm always has a name to
        // check.
        if (string.IsNullOrEmpty(m_NameInput.value))
            NameRandomBtnOnClick();
        // Purely numeric names are rejected with tip 2460. Names containing square brackets are
        // rejected with tip 11304.
        string name = m_NameInput.value;
        int i32Num;
        // 解析是否为纯数字
        if (int.TryParse(name, out i32Num))
        {
            MessageTipManager.ShowTips(2460);
            return;
        }
        if (name.Contains("[") || name.Contains("]"))
        {
            MessageTipManager.ShowTips(11304);
            UnityEngine.Debug.Log("1");
            return;
        }
        
        // Glyphs are requested first so that GetCharacterInfo reports this font's info for each
        // character.
        bool isCanUseChar = true;
        m_NameFont.RequestCharactersInTexture(name);
        CharacterInfo m_Character;
        char[] c_array = name.ToCharArray();
        for (int i = 0; i < c_array.Length; i++)
        {
            m_NameFont.GetCharacterInfo(c_array[i], out m_Character);
            // A glyph whose bounds are exactly -1 to 1 on both axes counts as unsupported. The
            // ASCII space and U+3000 (12288, the ideographic space) are exempt.
            if (m_Character.maxX == 1 && m_Character.maxY == 1 && m_Character.minX == -1
                && m_Character.minY == -1 && c_array[i] != ' ' && c_array[i] != 12288)
            {
                isCanUseChar = false;
                break;
            }
        }
        if (!isCanUseChar)
        {
            MessageTipManager.ShowTips(11304);
            UnityEngine.Debug.Log("2");
            return;
        }
        // 检查内部是否有不可用的名字
        if (!UITool.CanUseName(name))
        {


            if (m_MessageTips1 != null)
            {
                m_MessageTips1.SetActive(true);
            }
            MessageTipManager.ShowTips(11304);
            UnityEngine.Debug.Log("3");
            return;
        }

        // Creation also needs the role model, which CreatePlayer searches for the
        // MeshControlHelper.
        if (m_SelectRoleUILogic == null)
        {
            return;
        }

        if (m_SelectRoleUILogic.Model == null)
        {
            return;
        }

        // DefaultQualitySetting marks the default quality and sets GameQualitySetting to true
        // before the branch below reads it.
        DefaultQualitySetting();
        if (PlayerPreferenceData.GameQualitySetting)
        {
            CreatePlayer(name, i32Num);
        }
        else
        {
            ShowQualitySetPanel();
        }

        LoadingWindow.PrelaodBgTex();
    }

    /// <summary>
    /// Collects the knead data from the model's MeshControlHelper, or starts from an empty
    /// SMDKneadFaceFinalData when none is found. It then replaces the face parameters with the
    /// slider values and sends the create request.
    /// </summary>
    void CreatePlayer(string username, int num)
    {
        SMDKneadFaceFinalData finalData = null;

        MeshControlHelper meshHelper = ComponentFactory.Inst.GetComponentInChildren<MeshControlHelper>(m_SelectRoleUILogic.Model);
        if (meshHelper != null)
        {
            finalData = meshHelper.GetKneadFaceData();
        }
        // Face parameters are rebuilt only when the helper supplied data. A new empty data object
        // is sent as it is.
        if (finalData == null)
        {
            finalData = new SMDKneadFaceFinalData();
        }
        else
        {

            // Sliders are read in GetComponentsInChildren order. Each adds one integer, so the
            // list has one entry per slider found.
            UIScrollBar[] scrolls = m_FaceTabContent.GetComponentsInChildren<UIScrollBar>();
            if (scrolls != null && scrolls.Length != 0)
            {
                finalData.FaceParam.Clear();
                float trueValue = 0;
                int rounding = 0;
                for (int i = 0; i < scrolls.Length; i++)
                {
                    // Maps the 0 to 1 slider onto -15 to 15 using ShowTime (30), then rounds half
                    // away from zero. For example, 0.75 gives 7.5, which rounds to 8, and 0.25
                    // gives -7.5, which rounds to -8.
                    trueValue = (scrolls[i].value - 0.5f) * ShowTime;
                    rounding = 0;
                    if (trueValue >= 0)
                    {
                        rounding = (int)(trueValue + 0.5f);
                    }
                    else
                    {
                        rounding = (int)(trueValue - 0.5f);
                    }

                    finalData.FaceParam.Add(rounding);
                }
            }
        }
        // Frame quality 2 and the quality-set flag are written before the request goes out,
        // whichever quality the panel showed.
        PlayerPreferenceData.GameFrameQuality = 2;
        PlayerPreferenceData.GameQualitySetting = true;
        NetworkSystem.Instance.CreateRole(username, finalData);
    }
    /// <summary>
    /// Tries up to 100 generated names against UITool.CanUseName. If none of the checked names
    /// passes, the last generated name still goes into the box.
    /// </summary>
    void NameRandomBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(21042);
        string newName = RandomName();
        for (int i = 0; i < 100; ++i)
        {
            if (UITool.CanUseName(newName))
            {
                break;
            }
            newName = RandomName();
        }
        m_NameInput.value = newName;
        m_BtnKeyDown = true;
    }
    //捏脸Item返回按钮
    void ItemBackBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(21042);
        UIManager.CloseUI(EUIID.UI_PlayerTab_CreateRole);
        
    }
    //捏脸Item确定按钮
    void ItemOKBtnOnClick()
    {
        // Same slider-to-integer conversion as CreatePlayer, but stored in
        // KneadFaceData.m_FaceValue instead of being sent. The old values are cleared only when
        // sliders were found.
        UIScrollBar[] scrolls = m_FaceTabContent.GetComponentsInChildren<UIScrollBar>();
        List<int> valueParam = new List<int>();
        if (scrolls != null && scrolls.Length != 0)
        {
            valueParam.Clear();
            GameManager.gameManager.PlayerDataPool.KneadFaceData.m_FaceValue.Clear();
            for (int i = 0; i < scrolls.Length; i++)
            {
                float trueValue = (scrolls[i].value - 0.5f) * ShowTime;
                int rounding = 0;
                if (trueValue >= 0)
                {
                    rounding = (int)(trueValue + 0.5f);
                }
                else
                {
                    rounding = (int)(trueValue - 0.5f);
                }

                valueParam.Add(rounding);
            }
            GameManager.gameManager.PlayerDataPool.KneadFaceData.m_FaceValue.AddRange(valueParam);
        }
        // Goes back to role selection and stops the countdown.
        UIManager.ShowUI(EUIID.UI_PlayerTab_SelectRole);
        m_CanTimeDwon = false;
    }

    #endregion
    #region 跟随鼠标滑动放缩相机
    /// <summary>
    /// Active only in the login scene while the knead model is shown. It reads the mouse wheel on
    /// editor and standalone builds, and the two-finger distance elsewhere.
    /// </summary>
    void UpdateDistance()
    {
        if (GameManager.gameManager.PlayerDataPool.KneadFaceData.m_ShowKneadFaceModel
            && GameManager.gameManager.PlayerDataPool.KneadFaceData.m_LoginScene == true)
        {
            if (EnvUtils.IsUnity_Editor() || EnvUtils.IsUNITY_STANDALONE())
            {
                float delta = Input.GetAxis("Mouse ScrollWheel");
            }
            else
            {
                if (Input.touchCount == 2)
                {
                    Touch newTouch1 = Input.GetTouch(0);
                    Touch newTouch2 = Input.GetTouch(1);
                    // When the second finger first lands, both touches are stored as the pinch
                    // start and no distance is measured that frame.
                    if (newTouch2.phase == TouchPhase.Began)
                    {
                        m_OldTouch1 = newTouch1;
                        m_OldTouch2 = newTouch2;
                        return;
                    }
                    float oldDistance = Vector2.Distance(m_OldTouch1.position, m_OldTouch2.position);
                    float newDistance = Vector2.Distance(newTouch1.position, newTouch2.position);
                }
            }
        }
    }

    /// <summary>
    /// A positive change moves the camera 3 units per step toward the near pose and lowers the near
    /// clip by the same step. The clip is clamped to 0.3 to 6, and Y and pitch are then
    /// interpolated from the resulting Z.
    /// </summary>
    void MoveCamera(float nChangeValue)
    {
        float curPosZ = Camera.main.transform.localPosition.z;
        float curNearClip = Camera.main.nearClipPlane;
        curNearClip -= nChangeValue;
        curNearClip = Mathf.Clamp(curNearClip, 0.3f, 6);
        curPosZ += nChangeValue * 3;
        // Far Z is the lower bound and near Z the upper, so the table must keep far Z at or below
        // near Z.
        curPosZ = Mathf.Clamp(curPosZ, m_CameraFarPos.z, m_CameraNearPos.z);
        //截断相机离最高远点的距离，用于修改角度。
        float sectionDis = m_CameraFarPos.z - m_CameraNearPos.z;
        // A zero span would divide by zero when near and far share the same Z. The tiny value
        // keeps the fraction finite.
        if (sectionDis == 0)
        {
            sectionDis = 0.0001f;
        }
        // Interpolates linearly in Z. For example, with near (Y 1.6, Z -1), far (Y 1.4, Z -3) and
        // Z -2, the fraction is 0.5 and Y is 1.6 - 0.5 * 0.2 = 1.5. Pitch is interpolated the same
        // way.
        float curPosY = m_StartMainCameraPos.y - (curPosZ - m_CameraNearPos.z) / sectionDis * (m_CameraNearPos.y - m_CameraFarPos.y);
        float curPosXRotate = m_CameraNearRotate.x - (curPosZ - m_CameraNearPos.z) / sectionDis * (m_CameraNearRotate.x - m_CameraFarRotate.x);
        Camera.main.nearClipPlane = curNearClip;
        Camera.main.transform.localPosition = new Vector3(m_StartMainCameraPos.x, curPosY, curPosZ);
        Camera.main.transform.localRotation = Quaternion.Euler(curPosXRotate, 0, 0);
    }

    /// <summary>
    /// Removes the selection highlight from each cached preset item, skipping entries destroyed
    /// since caching.
    /// </summary>
    void ClearPrefabItemSelectIcon()
    {
        if (m_PrefabCacheItemList.Count > 0)
        {
            for (int i = 0; i < m_PrefabCacheItemList.Count; i++)
            {
                if (m_PrefabCacheItemList[i] != null)
                {
                    m_PrefabCacheItemList[i].ClearSelecObj();
                }
            }
        }
    }
    /// <summary>
    /// Restarts the slide-in and fade of all four tab buttons. Null checks let it run from OnEnable
    /// before or without the tweens.
    /// </summary>
    private void PlayerTweenPos()
    {
        if (m_PrefabTweenPos != null)
        {
            m_PrefabTweenPos.ResetToBeginning();
            m_PrefabTweenPos.PlayForward();
        }
        if (m_PrefabTweenAlpha != null)
        {
            m_PrefabTweenAlpha.ResetToBeginning();
            m_PrefabTweenAlpha.PlayForward();
        }
        if (m_FaceTweenPos != null)
        {
            m_FaceTweenPos.ResetToBeginning();
            m_FaceTweenPos.PlayForward();
        }
        if (m_FaceTweenAlpha != null)
        {
            m_FaceTweenAlpha.ResetToBeginning();
            m_FaceTweenAlpha.PlayForward();
        }
        if (m_HairTweenPos != null)
        {
            m_HairTweenPos.ResetToBeginning();
            m_HairTweenPos.PlayForward();
        }
        if (m_HairTweenAlpha != null)
        {
            m_HairTweenAlpha.ResetToBeginning();
            m_HairTweenAlpha.PlayForward();
        }
        if (m_MakeupTweenPos != null)
        {
            m_MakeupTweenPos.ResetToBeginning();
            m_MakeupTweenPos.PlayForward();
        }
        if (m_MakeupTweenAlpha != null)
        {
            m_MakeupTweenAlpha.ResetToBeginning();
            m_MakeupTweenAlpha.PlayForward();
        }
    }
    #endregion

    /// <summary>
    /// 隐藏所有标签
    /// </summary>
    private void HideAllQualitySetSelect()
    {
        // Only the current-choice marks are cleared here. The default signs are handled in
        // ShowQualitySetPanel.
        if (m_QualitySetSelect_1.activeSelf)
        {
            m_QualitySetSelect_1.SetActive(false);
        }

        if (m_QualitySetSelect_2.activeSelf)
        {
            m_QualitySetSelect_2.SetActive(false);
        }

        if (m_QualitySetSelect_3.activeSelf)
        {
            m_QualitySetSelect_3.SetActive(false);
        }

        if (m_QualitySetSelect_4.activeSelf)
        {
            m_QualitySetSelect_4.SetActive(false);
        }
    }

    /// <summary>
    /// 画质标签设置
    /// </summary>
    private void QualitySetSelect(EGameQualitySetting eDefaultGameQualitySetting)
    {
        //恢复所有的屏蔽标记
        HideAllQualitySetSelect();

        // Low, Medium, High and VeryHigh map to marks 1 to 4. Any other value leaves all marks
        // hidden.
        switch(eDefaultGameQualitySetting)
        {
            case EGameQualitySetting.VeryHigh:  
            {
                m_QualitySetSelect_4.SetActive(true);
            }
            break;

            case EGameQualitySetting.High:
            {
                m_QualitySetSelect_3.SetActive(true);
            }
            break;

            case EGameQualitySetting.Medium:
            {
               m_QualitySetSelect_2.SetActive(true);
            }
            break;

            case EGameQualitySetting.Low:
            {
                m_QualitySetSelect_1.SetActive(true);
            }
            break;
            default:
                break;
        }
    }

    /// <summary>
    /// 默认画质提示设置
    /// </summary>
    private void DefaultQualitySetting()
    {
        //知道玩家是第一次进入游戏后，默认画质选择
        EGameQualitySetting eDefaultGameQualitySetting = GameSettingManager.GetDefaultGameQualitySetting();
        QualitySetSelect(eDefaultGameQualitySetting);

        // Marks quality as already set, so OKBtnOnClick reads it as true straight after this call.
        PlayerPreferenceData.GameQualitySetting = true;
    }

    /// <summary>
    /// Opens the quality panel and starts the 30-second auto-confirm that Update checks.
    /// IsShowingQualitySetPanel is static, so the flag is shared by every instance.
    /// </summary>
    private void ShowQualitySetPanel()
    {
        IsShowingQualitySetPanel = true;
        NextShowTime = Time.time;
        m_QualitySetPanel.SetActive(true);

        //知道玩家是第一次进入游戏后，默认画质选择
        EGameQualitySetting eDefaultGameQualitySetting = GameSettingManager.GetDefaultGameQualitySetting();

        if (m_QualitySetSign_1.activeSelf)
        {
            m_QualitySetSign_1.SetActive(false);
        }

        if (m_QualitySetSign_2.activeSelf)
        {
            m_QualitySetSign_2.SetActive(false);
        }
        if (m_QualitySetSign_3.activeSelf)
        {
            m_QualitySetSign_3.SetActive(false);
        }
        if (m_QualitySetSign_4.activeSelf)
        {
            m_QualitySetSign_4.SetActive(false);
        }

        // The sign shows the device default, and the current-choice mark starts on the same level.
        switch (eDefaultGameQualitySetting)
        {
            case EGameQualitySetting.VeryHigh:
                {
                    m_QualitySetSign_4.SetActive(true);
                }
                break;
            case EGameQualitySetting.High:
                {
                    m_QualitySetSign_3.SetActive(true);
                }
                break;
            case EGameQualitySetting.Medium:
                {
                    m_QualitySetSign_2.SetActive(true);
                }
                break;
            case EGameQualitySetting.Low:
                {
                    m_QualitySetSign_1.SetActive(true);
                }
                break;
        }
        QualitySetSelect(eDefaultGameQualitySetting);
    }

    /// <summary>
    /// Each of the four buttons sets its own Select flag, stores frame quality 1 to 4 and moves the
    /// mark to its level.
    /// </summary>
    private void QualitySet_1()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);

        PlayerPreferenceData.SelectGameFrameQualityLow = true;
        PlayerPreferenceData.GameFrameQuality = 1;
        QualitySetSelect(EGameQualitySetting.Low);
    }
    private void QualitySet_2()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);

        PlayerPreferenceData.SelectGameFrameQualityMiddle = true;
        PlayerPreferenceData.GameFrameQuality = 2;
        QualitySetSelect(EGameQualitySetting.Medium);
    }
    private void QualitySet_3()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);

        PlayerPreferenceData.SelectGameFrameQualityHigh = true;
        PlayerPreferenceData.GameFrameQuality = 3;
        QualitySetSelect(EGameQualitySetting.High);
    }
    private void QualitySet_4()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);

        PlayerPreferenceData.SelectGameFrameQualityVeryHigh = true;
        PlayerPreferenceData.GameFrameQuality = 4;
        QualitySetSelect(EGameQualitySetting.VeryHigh);
    }

    /// <summary>
    /// Repeats the numeric-name check and honours ButtonLocked, then creates the role. The panel
    /// itself closes through Event_CloseQualitySetPanel or the close buttons.
    /// </summary>
    private void QualitySetOkBtn()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);

        string name = m_NameInput.value;
        int i32Num;
        // 解析是否为纯数字
        if (int.TryParse(name, out i32Num))
        {
            MessageTipManager.ShowTips(2460);
            return;
        }

        if (SelectRoleUILogic.ButtonLocked)
        {
            return;
        }
        CreatePlayer(name, i32Num);
        PlayerPreferenceData.GameQualitySetting = true;
    }

    /// <summary>
    /// Clearing the static flag stops Update from auto-confirming.
    /// </summary>
    private void QualitySetCloseBtn()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);

        IsShowingQualitySetPanel = false;
        m_QualitySetPanel.SetActive(false);
    }
    /// <summary>
    /// Runs once per second. Each tick shows the remaining seconds, and at zero it presses confirm.
    /// For example, with 120 the label shows 120 down to 1, and on the 121st tick it shows 0 and
    /// confirms.
    /// </summary>
    void CountDown(object o)
    {
        // The countdown pauses while the flag is off, the time is negative, the screen is inactive
        // or the quality panel is open. A button press since the last tick also counts. Any of
        // these resets it to the default and clears the label.
        if (!m_CanTimeDwon || m_CurTime <= -1 || !gameObject.activeSelf
           || m_QualitySetPanel.activeSelf || m_BtnKeyDown)
        {
            if (m_BtnKeyDown)
            {
                m_BtnKeyDown = false;
            }
            // The button flag is consumed on one tick, so counting resumes from the full default
            // on the next tick.
            if (m_CurTime != m_DefalutTime)
            {
                m_CurTime = m_DefalutTime;
                m_CDTimeLab.text = "";
            }
            return;
        }

        // Auto-confirm sets the button flag, so the next tick resets the countdown instead of
        // confirming again straight away.
        if (m_CurTime <= 0)
        {
            m_CDTimeLab.text = StrDictionary.GetClientDictionaryString(30634, 0);
            OKBtnOnClick();
            m_BtnKeyDown = true;
        }
        else
        {
            // The label shows the value before the decrement, so it counts down to 1 before the
            // zero tick.
            m_CDTimeLab.text = StrDictionary.GetClientDictionaryString(30634, m_CurTime);
            m_CurTime -= 1;
        }
    }

    /// <summary>
    /// Handler for Event_UpdateKneadFaceKeyDown. It lets item controllers restart the countdown the
    /// same way a button press does.
    /// </summary>
    void UpdateKneadFaceKeyDown()
    {
        m_BtnKeyDown = true;
    }

    /// <summary>
    /// Item controllers gathered in Awake from the face, hair and makeup tab roots. OnEnable resets
    /// their first-show flag, and OnDestroy empties the list.
    /// </summary>
    private List<KneadFaceItemCtr> m_KneadFaceItemCtrList = new List<KneadFaceItemCtr>();

    /// <summary>
    /// Set by every button handler and by the key-down event. CountDown reads it, resets the
    /// countdown and clears it.
    /// </summary>
    private bool m_BtnKeyDown;
    /// <summary>
    /// Countdown master switch. It is false by default and is set false by SureBack and
    /// ItemOKBtnOnClick, so counting only runs once other code sets it true.
    /// </summary>
    public bool m_CanTimeDwon;
    private UILabel m_CDTimeLab;
    /// <summary>
    /// Id of the countdown timer. It is -1 after OnDisable, which RestTimer checks.
    /// </summary>
    private int m_TimerId;

    /// <summary>
    /// Reset value and live value of the countdown in seconds. Both may be replaced by config row
    /// 40103 in Awake.
    /// </summary>
    private int m_DefalutTime = 120;
    private int m_CurTime = 120;

}
