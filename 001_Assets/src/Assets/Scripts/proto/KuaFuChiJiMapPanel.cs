/*
 * Builds a map panel for one fixed scene. It loads that scene's minimap records and scales world
 * x/z positions onto a background texture. From these it draws NPC, monster, transfer, teammate,
 * auto-search path and two circle markers (m_Quan_1, m_Quan_2), each kind in its own container.
 * Awake runs SetAttributes, then InitSceneData, then InitUIData, then OnEnable; each step reads
 * fields the step before it filled. Event handlers registered in OnEnable and two timers keep
 * teammates, monster effects and the path up to date, and Update moves the hero arrow every frame.
 * A click on the map or the go button goes through PlayerMoveTo to AutoSearch.BuildPath, and the
 * resulting waypoints are drawn by DrawPathPoint and PatchPoints and then removed as the hero
 * arrow reaches them.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Text;
using Shark;

public class KuaFuChiJiMapPanel : ComponentBase
{
    #region m_btnBtns
    /// <summary>
    /// Filled from the attribute list in SetAttributes; every GameObject field below that is read
    /// by index depends on the prefab's list order staying the same.
    /// </summary>
    private GameObject m_btnClose;
    #endregion

    #region m_objPanels
    private GameObject m_plnZone;
    private GameObject m_plnWorld;

    #endregion

    #region  region_Zone_TAB
    private UIScrollView m_scrollView;
    private GameObject m_updateArrow;
    private GameObject m_downdateArrow;
    private UIGrid m_gridZoneTargets;
    /// <summary>
    /// The minimap records whose Scene equals m_nSceneId, rebuilt by LoadSceneData; all Draw*
    /// methods and GetTargetListByType filter this list by Type.
    /// </summary>
    List<Shark.FB_MiniMap> m_lstMinimapData = new List<Shark.FB_MiniMap>();
    GameObject m_prfbTargetItemObj;

    private GameObject m_heroArrow;
    private Transform m_heroArrowTr;

    private GameObject m_zoneMapBg; //地图背景
    private GameObject m_prfbTruePathPoint;
    private GameObject m_prfbNpcPoint;
    private GameObject m_prfbChiefMonsterPoint;
    private GameObject m_prfbTransfer;
    //-------container of points----
    private GameObject m_monsterPointContainer;
    private Transform m_monsterPointContainerTr;
    private GameObject m_npcPointContainer;   //NPC容器
    private GameObject m_teamerPointContainer;
    private GameObject m_transferPointContainer;
    private GameObject m_pathPointContainer;   //NPC路径容器
    //-----------------End-----------
    private GameObject m_locationSprite;  //location sprite
    private GameObject m_sceneBtnContainer;
    private UITexture m_worldMapBgTexture;   //迷你地图背景

    private GameObject m_targetTabBtnContainer;
    private GameObject RightTabBtns;
    private GameObject m_changeToWorldBtn;
    private GameObject m_returnToZoneBtn;

    private GameObject m_BtnGoSceneMirror;//输入场景镜像号的按钮

    #endregion

    #region prfbMonsterTips
    private GameObject m_monsterTipsPanel;

    private UILabel m_recommendLevelNameLabel;
    private UILabel m_recommendLevelValueLabel;
    private UILabel m_recommendDefenceNameLabel;
    private UILabel m_recommendDefenceValueLabel;
    private UIGrid m_monsterInfoGrid;
    private Transform m_monsterInfoGridTr;
    private GameObject m_prfbInfoLine;
    private UISprite m_monsterTipsMainBg;
    private UISprite m_monsterTipsSubBg;
    private BoxCollider m_monsterTipsBoxCollider;
    private GameObject m_circle1;
    private GameObject m_circle2;
    private UIScrollView m_worldMapScrollView;

    #endregion
    #region RightTab_Region
    private UIAttributePage RightTabAttributePage;

    #endregion

    #region prfbWorldInfoPanel
    UITexture m_miniMapBgTexture;
    UILabel m_nameAndCoordinate;
    private GameObject m_Quan_1;
    private GameObject m_Quan_2;

    #endregion
    /// <summary>
    /// Values double as indexes into m_arrPanels, so ZoneTab must stay 0 and WorldTab 1.
    /// </summary>
    private enum ePanelIndex
    {
        ZoneTab = 0,
        WorldTab,
    }
    private ePanelIndex m_eCurrentPanelIndex;

    /// <summary>
    /// Two-element array built in InitSceneData: index 0 is the zone panel and index 1 the world
    /// panel.
    /// </summary>
    private GameObject[] m_arrPanels;
    private MiniMapData.eZoneTargetType m_eCurrentZoneTargetType;
    private bool m_bOnShow;
    private int m_nSceneId;
    /// <summary>
    /// The map background sprite from SetContainerSize; its width and height set the size of all
    /// point containers and feed CalcMapBoardSize and the zoom offsets.
    /// </summary>
    private UISprite m_mapBgLogicSprite; //mapBg Logic使用的    
    private FB_SceneClass m_currentSceneClassData;
    //scene size
    private float m_sceneLogicWidth;
    private float m_sceneLogicHeight;
    private float m_fHalfMapBgLogicWidth;
    private float m_fHalfMapBgLogicHeight;

    private float m_fMapBgScreenPhysicWidth;
    private float m_fMapBgScreenPhysicHeight;
    private float m_fMapBgTxtureScreenPhysicWidth;
    private float m_fMapBgTxtureScreenPhysicHeight;

    /// <summary>
    /// Distance between path dots in world units; the initial 8 is replaced in InitSceneData by
    /// SceneMapLogicWidth / 256 * 5, for example 10 for a 512-wide scene.
    /// </summary>
    private float PATH_POINT_SPACE = 8.0f;
    /// <summary>
    /// A final midpoint dot in PatchPoints is skipped when it would land closer than this to the
    /// next waypoint.
    /// </summary>
    private float MIN_DIST_BETWEEN_TOW_POINT = 3.0f;
    private float LAST_POINT_MOD_SCALE = 0.5f;
    /// <summary>
    /// Stop distance passed to the path search when the target is an NPC, so the player halts 1.8
    /// units short of it.
    /// </summary>
    private float DISTANCE_TO_NPC = 1.8f;
    /// <summary>
    /// Radius in panel local units around the hero arrow within which RemovePathPointByWalkPass
    /// treats a path dot as reached.
    /// </summary>
    private const float EAT_POINT_RANGE = 15.0f;
    MiniMapData m_miniMapData;
    /// <summary>
    /// Passed to the teammate-position timer created in InitUIData in the same argument position as
    /// the 1 used for the myUpdate timer.
    /// </summary>
    public static float REQUEST_TEAMER_POSIT_INTERVAL = 0.5f;
    bool m_isInitSceneBtn;
    string EFFECT_NAME_TUTENG = "BG_UI_xiaoditu_tishi";


    /// <summary>
    /// Throttle flag for SceneEnterBtnOnClick: set false on a click and restored to true by
    /// RestoreClickState two seconds later.
    /// </summary>
    bool m_isCanClick;

    private UITexture m_bg;
    /// <summary>
    /// Five empty child nodes used together with NGUITools.GetChild and HideChildren; each
    /// container is always paired with the same node: 01 path dots, 02 NPCs, 03 monsters, 04
    /// transfers, 05 monster tip lines.
    /// </summary>
    private GameObject itemRoot01;
    private GameObject itemRoot02;
    private GameObject itemRoot03;
    private GameObject itemRoot04;
    private GameObject itemRoot05;

    #region COLUMN
    /// <summary>
    /// The numeric values match FB_MiniMap.Type as tested by the Draw* methods: 0 NPC, 1 monster, 2
    /// transfer.
    /// </summary>
    public enum ePointType
    {
        PT_NPC = 0,
        PT_MONSTER,
        PT_TRANSFER,
    }

    /// <summary>
    /// Compared against FB_MiniMap.ShowType in DrawMonsterPoints, myUpdate and GetTargetListByType.
    /// </summary>
    public enum eShowType
    {
        ST_POINT = 0,       //显示点.
        ST_NAME ,           //显示文字.
        ST_TUTENG_EFFECT,   //显示图腾感叹号特效.
    }
    #endregion

    #region AWAKE
    /// <summary>
    /// Without a main player nothing is built, and every later method that reads the fields set
    /// here would then fail.
    /// </summary>
    public override void Awake()
    {
        if (Singleton<ObjManager>.GetInstance().MainPlayer == null)
            return;


        // Created before InitUIData runs, because DrawMonsterPoints clears and refills this list
        // during the first SetZoneTargetType call.
        m_monsterPointList = new List<MonsterPoint>();

        // The map is always built for scene 600; InitUIData shows the hero arrow only when the
        // running scene has this id.
        int nSceneId = 600;

        // The order matters: SetAttributes fills the UI references, InitSceneData uses m_zoneMapBg
        // and sets m_mapBgLogicSprite, and InitUIData needs both.
        SetAttributes();
        InitSceneData(nSceneId);
        InitUIData();
        // Handle is kept in timer_1 so OnDestroy can remove the timer that refreshes the monster
        // effects in myUpdate.
        timer_1 = CreateAndAddTimer(0, 1, -1, false, myUpdate);

        // Called directly here, so the event handlers are registered and InitUIData plus
        // InitSuoQuanPanel run a second time right after the call above.
        OnEnable();
        CreateUpdateTimer(UpdateTimerType.FRAME);
    }

    /// <summary>
    /// OnDisable runs first so every event handler is unregistered before the references they use
    /// are cleared.
    /// </summary>
    public override void OnDestroy()
    {
        OnDisable();
        CheckAndRemoveTimer(timer_1);
        CheckAndRemoveTimer(timer_2);

        m_btnClose = null;
        m_plnZone = null;
        m_plnWorld = null;
        m_scrollView = null;
        m_updateArrow = null;
        m_downdateArrow = null;
        m_gridZoneTargets = null;
        m_prfbTargetItemObj = null;

        m_heroArrow = null;
        m_heroArrowTr = null;
        m_zoneMapBg = null;
        m_prfbTruePathPoint = null;
        m_prfbNpcPoint = null;
        m_prfbChiefMonsterPoint = null;
        m_prfbTransfer = null;
        m_monsterPointContainer = null;
        m_monsterPointContainerTr = null;
        m_npcPointContainer = null;
        m_teamerPointContainer = null;
        m_transferPointContainer = null;
        m_pathPointContainer = null;
        m_locationSprite = null;
        m_sceneBtnContainer = null;
        m_worldMapBgTexture = null;
        m_targetTabBtnContainer = null;
        RightTabBtns = null;
        m_changeToWorldBtn = null;
        m_returnToZoneBtn = null;
        m_BtnGoSceneMirror = null;
        m_monsterTipsPanel = null;
        m_recommendLevelNameLabel = null;
        m_recommendLevelValueLabel = null;
        m_recommendDefenceNameLabel = null;
        m_recommendDefenceValueLabel = null;
        m_monsterInfoGrid = null;
        m_monsterInfoGridTr = null;
        m_prfbInfoLine = null;
        m_monsterTipsMainBg = null;
        m_monsterTipsSubBg = null;
        m_monsterTipsBoxCollider = null;
        m_circle1 = null;
        m_circle2 = null;
        m_worldMapScrollView = null;
        RightTabAttributePage = null;
        m_miniMapBgTexture = null;
        m_nameAndCoordinate = null;
        m_Quan_1 = null;
        m_Quan_2 = null;

        m_arrPanels = null;
        // Lists are cleared rather than set to null; myUpdate only guards against
        // m_monsterPointList being null, so clearing it leaves any late timer tick with nothing to
        // do.
        m_lstMinimapData.Clear();
        m_mapBgLogicSprite = null;
        m_currentSceneClassData = null;
        m_miniMapData = null;

        m_arrTeamerPoint = null;
        m_currentTargetTabBtn = null;
        m_currentSelectTableItem = null;
        m_currentMonsterPoint = null;
        m_playerData = null;
        m_autoSelectItem = null;
        m_monsterPointList.Clear();
        m_bg = null;

        itemRoot01 = null;
        itemRoot02 = null;
        itemRoot03 = null;
        itemRoot04 = null;
        itemRoot05 = null;
    }

    #endregion
    /// <summary>
    /// Indices 3, 6, 21, 39, 40, 43 and 44 are not read here; any change to the prefab's attribute
    /// list order must be mirrored in every index below.
    /// </summary>
    private void SetAttributes()
    {
        AttributeList attList = GetAttrList();
        //---------------btns,目前只有一个红色关闭按钮.
        m_btnClose = attList.m_lstGameObj[0];

        //-----------------Panels-----------------------
        m_plnZone = attList.m_lstGameObj[1];
        m_plnWorld = attList.m_lstGameObj[2];

        //--Zone region
        m_updateArrow = attList.m_lstGameObj[4];
        m_downdateArrow = attList.m_lstGameObj[5];
        m_prfbTargetItemObj = attList.m_lstGameObj[7];

        m_heroArrow = attList.m_lstGameObj[8];
        m_heroArrowTr = m_heroArrow.transform;
        m_zoneMapBg = attList.m_lstGameObj[9];

        m_prfbTruePathPoint = attList.m_lstGameObj[10];  //真实路径点.
        m_prfbNpcPoint = attList.m_lstGameObj[11];
        m_prfbChiefMonsterPoint = attList.m_lstGameObj[12];
        m_prfbTransfer = attList.m_lstGameObj[13];

        //--Container  of points
        m_monsterPointContainer = attList.m_lstGameObj[14];
        m_monsterPointContainerTr = m_monsterPointContainer.transform;
        m_npcPointContainer = attList.m_lstGameObj[15];

        m_teamerPointContainer = attList.m_lstGameObj[16];
        m_transferPointContainer = attList.m_lstGameObj[17];
        m_pathPointContainer = attList.m_lstGameObj[18];
        m_locationSprite = attList.m_lstGameObj[19];
        m_sceneBtnContainer = attList.m_lstGameObj[20];

        m_targetTabBtnContainer = attList.m_lstGameObj[22];
        RightTabBtns = attList.m_lstGameObj[23];
        m_changeToWorldBtn = attList.m_lstGameObj[24];
        m_returnToZoneBtn = attList.m_lstGameObj[25];
        m_BtnGoSceneMirror = attList.m_lstGameObj[26];

        //-------Monster Tips
        m_monsterTipsPanel = attList.m_lstGameObj[27];

        m_recommendLevelNameLabel = attList.m_lstGameObj[28].GetComponent<UILabel>();
        m_recommendLevelValueLabel = attList.m_lstGameObj[29].GetComponent<UILabel>();
        m_recommendDefenceNameLabel = attList.m_lstGameObj[30].GetComponent<UILabel>();
        m_recommendDefenceValueLabel = attList.m_lstGameObj[31].GetComponent<UILabel>();

        m_monsterInfoGrid = attList.m_lstGameObj[32].GetComponent<UIGrid>();
        m_monsterInfoGridTr = m_monsterInfoGrid.transform;
        m_prfbInfoLine = attList.m_lstGameObj[33];
        m_monsterTipsMainBg = attList.m_lstGameObj[34].GetComponent<UISprite>();
        m_monsterTipsSubBg = attList.m_lstGameObj[35].GetComponent<UISprite>();
        m_monsterTipsBoxCollider = attList.m_lstGameObj[36].GetComponent<BoxCollider>();

        m_circle1 = attList.m_lstGameObj[37];
        m_circle2 = attList.m_lstGameObj[38];

        //------WorldInfoPanel
        m_miniMapBgTexture = attList.m_lstGameObj[41].GetComponent<UITexture>();
        m_nameAndCoordinate = attList.m_lstGameObj[42].GetComponent<UILabel>();

        // The monster-tips mask button closes the tips panel through MonsterTipsMaskOnClick.
        attList.m_lstGameObj[45].GetComponent<UIButton>().onClick.Add(new EventDelegate(MonsterTipsMaskOnClick));

        m_Quan_1 = attList.m_lstGameObj[46];
        m_Quan_2 = attList.m_lstGameObj[47];


        UIEventListener.Get(m_btnClose).onClick = OnClickCloseMap;

        // The null checks mean a repeated call reuses the existing pool nodes instead of creating
        // more children under the panel.
        if (itemRoot01 == null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(this.gameObject);
        }
        if (itemRoot02 == null)
        {
            itemRoot02 = UIManager.CreateEmptyNode(this.gameObject);
        }
        if (itemRoot03 == null)
        {
            itemRoot03 = UIManager.CreateEmptyNode(this.gameObject);
        }
        if (itemRoot04 == null)
        {
            itemRoot04 = UIManager.CreateEmptyNode(this.gameObject);
        }
        if (itemRoot05 == null)
        {
            itemRoot05 = UIManager.CreateEmptyNode(this.gameObject);
        }
    }

    /// <summary>
    /// Closes the UI by a numeric id, while CloseBtnOnClick and InitUIData close it through
    /// UIInfo.KuaFuChiJiMapPanel.
    /// </summary>
    public void OnClickCloseMap(GameObject m_Go)
    {
        UIManager.CloseUI(449);
    }

    Games.LogicObj.Obj_MainPlayer MainPlayer
    {
        get { return Singleton<ObjManager>.GetInstance().MainPlayer; }
    }

    /// <summary>
    /// Places the hero arrow on the map. When the arrow sits more than a quarter of the map width
    /// or height from the center, the texture is shifted the other way by the zoom offsets;
    /// otherwise its current position is kept. Example: sprite width 800 gives a 200 border, so an
    /// arrow at x 250 moves the texture to -DIFF_X_OF_ZOOM_PANEL.
    /// </summary>
    private void FocusOnHero()
    {
        if (MainPlayer == null)
            return;

        m_heroArrowTr.localPosition =
            WorldPositConvertToPanelLocalPosit(MainPlayer.Position.x, MainPlayer.Position.z);
        float fPanelX = m_miniMapBgTexture.transform.localPosition.x;
        float fPanelY = m_miniMapBgTexture.transform.localPosition.y;

        float borderRatio = (float)(1 / 4.0f);

        if (m_heroArrowTr.localPosition.x > m_mapBgLogicSprite.width * borderRatio)
        {
            fPanelX = -DIFF_X_OF_ZOOM_PANEL;
        }

        if (m_heroArrowTr.localPosition.x < -m_mapBgLogicSprite.width * borderRatio)
        {
            fPanelX = DIFF_X_OF_ZOOM_PANEL;
        }

        if (m_heroArrowTr.localPosition.y > m_mapBgLogicSprite.height * borderRatio)
        {
            fPanelY = -DIFF_Y_OF_ZOOM_PANEL;
        }

        if (m_heroArrowTr.localPosition.y < -m_mapBgLogicSprite.height * borderRatio)
        {
            fPanelY = DIFF_Y_OF_ZOOM_PANEL;
        }

        // Both axes are written together, so an axis that did not cross its border keeps the
        // texture's previous value on that axis.
        m_miniMapBgTexture.transform.localPosition = new Vector3(fPanelX, fPanelY, 0);
    }

    void RightBottomTabBtnOnClick(GameObject go)
    {

        CloseMonsterTipsPanel();

        // The clicked button's name must be the numeric value of an eZoneTargetType; int.Parse
        // throws on any other name.
        int zoneTargetType = int.Parse(go.name);
        SetZoneTargetType((MiniMapData.eZoneTargetType)zoneTargetType);
    }

    private PlayerData m_playerData;
    private TeamerPoint[] m_arrTeamerPoint;
    private GameObject m_currentTargetTabBtn;
    private int timer_1;
    private int timer_2;
    /// <summary>
    /// Timer callback that only sends a request while the player is in a team; UpdateTeamerPosits
    /// consumes the GC_RetTeamerPosits messages raised through Event_UpdateMiniMapTeamerPosits.
    /// </summary>
    private void CyclingRequestTeamerPosit(object o)
    {
        if (Singleton<ObjManager>.GetInstance().MainPlayer == null)
            return;

        if (Singleton<ObjManager>.GetInstance().MainPlayer.IsInTeam())
        {
            CG_RequestTeamerPosits req = new CG_RequestTeamerPosits();
            NetworkSystem.Instance.SendMessage(req);
        }
    }

    private void SetHeroArrowSign(bool isFlying)
    {
    }

    #region MAIN
    public bool IsOnShow
    {
        get { return m_bOnShow; }
    }

    /// <summary>
    /// Must run after SetAttributes, because it reads m_plnZone, m_plnWorld, m_zoneMapBg and
    /// m_nameAndCoordinate.
    /// </summary>
    public void InitSceneData(int nSceneId)
    {
        m_playerData = GameManager.gameManager.PlayerDataPool;
        m_isCanClick = true;
        m_isInitSceneBtn = false;
        m_miniMapData = GameManager.gameManager.PlayerDataPool.MiniMapData;

        int idx = 0;
        m_arrPanels = new GameObject[2];
        m_arrPanels[idx++] = m_plnZone;
        m_arrPanels[idx++] = m_plnWorld;

        m_nSceneId = nSceneId;
        m_currentSceneClassData = FB_SceneClassProvider.Instance.GetDataById(m_nSceneId);
        // The dot spacing scales with the scene width: 256 units wide gives 5, and 1024 wide gives
        // 20.
        PATH_POINT_SPACE = m_currentSceneClassData.SceneMapLogicWidth / 256f * 5f;

        m_strMapPlaceName = m_currentSceneClassData.Name;
        // The offset is added to the current position, so each call to this method moves the
        // background again by the scene's minimap offsets.
        m_zoneMapBg.transform.localPosition += new Vector3(m_currentSceneClassData.MiniMapXOffset, m_currentSceneClassData.MiniMapYOffset);
        SetPanelTitle(m_strMapPlaceName);
        UIEventListener.Get(m_zoneMapBg).onClick = LittleMapPanelOnClick;

        // Must come after the offset above, since it copies m_zoneMapBg's position into its
        // collider and sizes the point containers from the sprite.
        SetContainerSize();


    }

    /// <summary>
    /// Rebuilds the panel's contents for m_nSceneId; it is called from Awake and from OnEnable, so
    /// every step here has to tolerate running again.
    /// </summary>
    private void InitUIData()
    {
        // A scene record with Type -1 closes the panel before anything is drawn.
        if (m_currentSceneClassData.Type == -1)
        {
            UIManager.CloseUI(UIInfo.KuaFuChiJiMapPanel);
            return;
        }

        // The hero arrow and the first circle appear only when the player is actually in the
        // mapped scene.
        m_heroArrow.SetActive(GameManager.gameManager.RunningScene == m_nSceneId);
        if (m_monsterTipsPanel.activeSelf)
            CloseMonsterTipsPanel();

        if (m_heroArrow.activeSelf)
            m_circle1.SetActive(true);

        // Returns early unless SetContainerSize has already set m_mapBgLogicSprite.
        CalcMapBoardSize();


        m_bOnShow = true;
        SetMapData();

        // Resetting to ZIT_NONE first keeps SetZoneTargetType from taking its early return when
        // the type is still ZTT_MONSTER from a previous call.
        m_eCurrentZoneTargetType = MiniMapData.eZoneTargetType.ZIT_NONE;
        m_currentTargetTabBtn = null;

        SetActiveContentPanel(ePanelIndex.ZoneTab);
        SetZoneTargetType(MiniMapData.eZoneTargetType.ZTT_MONSTER);

        // Integer division of int widths. Example: a 1024-wide texture and an 800-wide sprite give
        // 112.
        DIFF_X_OF_ZOOM_PANEL = (m_miniMapBgTexture.width - m_mapBgLogicSprite.width) / 2;
        DIFF_Y_OF_ZOOM_PANEL = (m_miniMapBgTexture.height - m_mapBgLogicSprite.height) / 2;

        SetHeroArrowSign(Singleton<ObjManager>.GetInstance().MainPlayer.IsFlying);

        // A search that is no longer running leaves no stale path: the stored waypoints are
        // cleared instead of drawn.
        if (GameManager.gameManager.AutoSearch.IsAutoSearching)
        {
            DrawPathPoint(m_miniMapData.m_currentPathVectorPoint);
        }
        else
        {
            m_miniMapData.m_currentPathVectorPoint.Clear();
        }

        // Three fixed slots; the container must have children named TeamerPoint_0 to
        // TeamerPoint_2, or Find returns null and the .gameObject access throws.
        m_arrTeamerPoint = new TeamerPoint[3];
        for (int i = 0; i < m_arrTeamerPoint.Length; i++)
        {
            m_arrTeamerPoint[i] = CheckAndAddComp<TeamerPoint>(m_teamerPointContainer.transform.Find("TeamerPoint_" + i).gameObject);
        }

        HideAllTeamerPoints();

        // The old timer is removed first so repeated InitUIData calls keep a single
        // teammate-position request timer.
        CheckAndRemoveTimer(timer_2);
        timer_2 = CreateAndAddTimer(0, REQUEST_TEAMER_POSIT_INTERVAL, -1, false, CyclingRequestTeamerPosit);
        
    }

    /// <summary>
    /// Shows the second circle 0.4 seconds after the coroutine starts.
    /// </summary>
    private IEnumerator DelayToShowNextCircle2()
    {
        yield return new WaitForSeconds(0.4f);
        m_circle2.SetActive(true);
    }

    /// <summary>
    /// Sets the scene's logic size, queues the background texture load and rebuilds the record
    /// list. WorldPositConvertToPanelLocalPosit divides by the logic size, so it needs this to have
    /// run.
    /// </summary>
    void SetMapData()
    {
        m_currentSceneClassData = FB_SceneClassProvider.Instance.GetDataById(m_nSceneId);
        m_sceneLogicWidth = m_currentSceneClassData.SceneMapLogicWidth;
        m_sceneLogicHeight = m_currentSceneClassData.SceneMapLogicHeight;

        // The texture loads asynchronously through the asset bundle manager, while the points
        // drawn right after are placed from sizes already known.
        GameManager.gameManager.ABManager.AddLoadTask(new TexutrueLoadTask(m_currentSceneClassData.SceneMapTexture, m_miniMapBgTexture));

        //----------Scene Data-----
        LoadSceneData();
        DrawTransferPoints();
    }

    /// <summary>
    /// Linear filter over the whole FB_MiniMap table; an empty result leaves every Draw* method
    /// drawing nothing.
    /// </summary>
    void LoadSceneData()
    {
        m_lstMinimapData.Clear();
        List<Shark.FB_MiniMap> dataList = FB_MiniMapProvider.Instance.ListData;

        for (int i = 0; i < dataList.Count; ++i)
        {
            Shark.FB_MiniMap item = dataList[i];
            if (item.Scene == m_nSceneId)
            {
                m_lstMinimapData.Add(item);
            }
        }
    }

    /// <summary>
    /// Draws a marker for each record of Type 0, taking clones from itemRoot02, one depth above the
    /// path container so they render over the path dots.
    /// </summary>
    void DrawNpcPoints()
    {
        for (int i = 0; i < m_lstMinimapData.Count; ++i)
        {
            if (m_lstMinimapData[i].Type == 0)
            {
                GameObject clone = NGUITools.GetChild(m_npcPointContainer.gameObject, itemRoot02, m_prfbNpcPoint);
                clone.GetComponent<UIWidget>().depth = m_pathPointContainer.GetComponent<UIWidget>().depth + 1;
                clone.transform.localPosition = WorldPositConvertToPanelLocalPosit(m_lstMinimapData[i].PosX, m_lstMinimapData[i].PosZ);
            }
        }
    }

    /// <summary>
    /// Maps world x/z proportionally onto the texture, with the origin at the texture center.
    /// Example: a 1024 texture on a 256 scene turns world (64, 192) into 256 and 768, then
    /// subtracts 512 to get (-256, 256). Zero scene sizes give infinite or NaN positions.
    /// </summary>
    private Vector3 WorldPositConvertToPanelLocalPosit(float worldX, float worldZ)
    {
        float fPanelX = (float)(m_miniMapBgTexture.width) * (worldX / (float)m_sceneLogicWidth);
        float fPanelY = (float)m_miniMapBgTexture.height * (worldZ / (float)m_sceneLogicHeight);
        return new Vector3(-m_miniMapBgTexture.width * .5f + fPanelX, -m_miniMapBgTexture.height * .5f + fPanelY, 0f);
    }

    /// <summary>
    /// Transfer markers are drawn once per SetMapData call, and SetZoneTargetType never hides them;
    /// only CloseBtnOnClick does.
    /// </summary>
    void DrawTransferPoints()
    {
        for (int i = 0; i < m_lstMinimapData.Count; ++i)
        {
            if (m_lstMinimapData[i].Type == 2)
            {
                GameObject clone = NGUITools.GetChild(m_transferPointContainer.gameObject, itemRoot04, m_prfbTransfer);
                UIWidget uiWidget = clone.GetComponent<UIWidget>();
                clone.GetComponent<UIWidget>().depth = m_pathPointContainer.GetComponent<UIWidget>().depth + 1;

                // The label is optional; without it the marker is still placed.
                UILabel label = clone.transform.Find("Label").GetComponent<UILabel>();
                if (label)
                {
                    label.depth = m_pathPointContainer.GetComponent<UIWidget>().depth + 1;
                    label.text = m_lstMinimapData[i].Name;
                }

                clone.transform.localPosition = WorldPositConvertToPanelLocalPosit(m_lstMinimapData[i].PosX, m_lstMinimapData[i].PosZ);
            }
        }
    }


    /// <summary>
    /// Draws every Type 1 record, including those with the ST_TUTENG_EFFECT show type, and
    /// registers each in m_monsterPointList for myUpdate.
    /// </summary>
    void DrawMonsterPoints()
    {
        int depth = m_pathPointContainer.GetComponent<UIWidget>().depth + 1;
        m_monsterPointList.Clear();

        for (int i = 0; i < m_lstMinimapData.Count; ++i)
        {
            if (m_lstMinimapData[i].Type == 1)
            {
                GameObject clone = NGUITools.GetChild(m_monsterPointContainer.gameObject, itemRoot03, m_prfbChiefMonsterPoint);

                // FindMonsterPointById matches against this name, so each record Id must be unique
                // within the scene for selection to hit the right marker.
                clone.name = m_lstMinimapData[i].Id.ToString();
                clone.GetComponent<UIWidget>().depth = depth;

                // CheckAndAddComp is used because pooled clones may already carry a MonsterPoint
                // from earlier draws.
                MonsterPoint point = CheckAndAddComp<MonsterPoint>(clone);
                point.m_data = m_lstMinimapData[i];

                // The name color below indexes arrColor with Quality - 1, so Quality must be at
                // least 1 and within the color table.
                m_monsterPointList.Add(point);

                ///品阶颜色
                UIManager.SetLabelColor(point.m_nameLabel, MiniMapData.arrColor[m_lstMinimapData[i].Quality - 1]);

                // The red point always starts hidden here.
                point.m_redPointSprite.depth = depth + 1;
                point.m_redPointSprite.gameObject.SetActive(false);
                ///样式显示。
                if (m_lstMinimapData[i].ShowType == (int)eShowType.ST_POINT)
                {
                    // ST_POINT keeps the sprite and hides the name.
                    point.m_nameLabel.gameObject.SetActive(false);
                }
                else if (m_lstMinimapData[i].ShowType == (int)eShowType.ST_NAME)
                {
                    // ST_NAME clears the sprite and shows only the record name.
                    clone.GetComponent<UISprite>().spriteName = "";
                    point.m_nameLabel.gameObject.SetActive(true);
                    point.m_nameLabel.depth = depth;
                    point.m_nameLabel.text = m_lstMinimapData[i].Name;
                }
                else
                {
                    // Any other show type clears the sprite and name, and the effect is shown only
                    // while server time is before the world boss TuTengLifeTime.
                    clone.GetComponent<UISprite>().spriteName = "";
                    point.m_nameLabel.gameObject.SetActive(false);

                    point.m_effect.SetActive(false);
                    if (ServerTimeHelper.CurServerTime < BossData.TuTengLifeTime)
                    {
                        ///图腾特效
                        if (point.m_effect.transform.childCount <= 0)
                        {
                            // The effect is created only when the holder has no children, so
                            // redraws and myUpdate ticks reuse one instance per marker.
                            StringBuilder EFFECT_PATH = MyStrBuilder.Get().Append("UIEffect/").Append(EFFECT_NAME_TUTENG);
                            string strpath = EFFECT_PATH.ToString();
                            MyStrBuilder.Recycle(EFFECT_PATH);

                            EffectManager.Instance.CreateEffect(strpath, point.m_effect, 0, EFFECT_NAME_TUTENG);
                        }
                        point.m_effect.SetActive(true);

                    }

                }

                // Placed last, after the display style is chosen.
                clone.transform.localPosition = WorldPositConvertToPanelLocalPosit(m_lstMinimapData[i].PosX, m_lstMinimapData[i].PosZ);
            }
        }
    }

    /// <summary>
    /// 头顶图腾计时显示特效
    /// </summary>
    /// <param name="o"></param>
    private void myUpdate(object o)
    {
        // A tick can arrive before Awake creates the list.
        if (m_monsterPointList == null)
            return;

        for (int i = 0; i < m_monsterPointList.Count; ++i)
        {

            // Only markers whose record has the ST_TUTENG_EFFECT show type are touched, and they
            // are rechecked on every timer tick. Once server time passes TuTengLifeTime the effect
            // is hidden; before that it is created if missing and shown.
            if (m_monsterPointList[i].m_data != null && m_monsterPointList[i].m_data.ShowType == (int)eShowType.ST_TUTENG_EFFECT)
            {
                // At the exact moment server time equals TuTengLifeTime this branch does not run
                // and the else branch keeps the effect visible.
                if (ServerTimeHelper.CurServerTime > BossData.TuTengLifeTime)
                {
                    ///图腾特效
                    m_monsterPointList[i].m_effect.SetActive(false);
                }
                else
                {
                    ///图腾特效
                    if (m_monsterPointList[i].m_effect.transform.childCount <= 0)
                    {
                        StringBuilder EFFECT_PATH = MyStrBuilder.Get().Append("UIEffect/").Append(EFFECT_NAME_TUTENG);
                        string strpath = EFFECT_PATH.ToString();
                        MyStrBuilder.Recycle(EFFECT_PATH);
                        EffectManager.Instance.CreateEffect(strpath, m_monsterPointList[i].m_effect, 0, EFFECT_NAME_TUTENG);
                    }
                    m_monsterPointList[i].m_effect.SetActive(true);
                }
            }
        }
    }


    WorldBossData BossData { get { return GameManager.gameManager.PlayerDataPool.WorldBossData; } }


    /// <summary>
    /// Sizes the collider and four point containers to the logic sprite so their children share one
    /// coordinate frame with the map background.
    /// </summary>
    void SetContainerSize()
    {
        m_mapBgLogicSprite = m_zoneMapBg.GetComponent<UISprite>();

        BoxCollider collider = m_zoneMapBg.GetComponent<BoxCollider>();
        // The collider matches the visible sprite, so clicks anywhere on the map reach
        // LittleMapPanelOnClick.
        collider.size = new Vector3(m_mapBgLogicSprite.width, m_mapBgLogicSprite.height, 1);
        collider.transform.localPosition = m_zoneMapBg.transform.localPosition;

        UISprite sprite = m_monsterPointContainer.GetComponent<UISprite>();
        sprite.width = m_mapBgLogicSprite.width;
        sprite.height = m_mapBgLogicSprite.height;
        sprite.transform.localPosition = Vector3.zero;

        sprite = m_npcPointContainer.GetComponent<UISprite>();
        sprite.width = m_mapBgLogicSprite.width;
        sprite.height = m_mapBgLogicSprite.height;
        sprite.transform.localPosition = Vector3.zero;

        sprite = m_pathPointContainer.GetComponent<UISprite>();
        sprite.width = m_mapBgLogicSprite.width;
        sprite.height = m_mapBgLogicSprite.height;
        sprite.transform.localPosition = Vector3.zero;

        sprite = m_teamerPointContainer.GetComponent<UISprite>();
        sprite.width = m_mapBgLogicSprite.width;
        sprite.height = m_mapBgLogicSprite.height;
        sprite.transform.localPosition = Vector3.zero;

        // The sprite width is an int, so halving uses integer division: a width of 801 stores 400.
        m_fHalfMapBgLogicWidth = m_mapBgLogicSprite.width / 2;
        m_fHalfMapBgLogicHeight = m_mapBgLogicSprite.height / 2;
    }

    public void EmptyClick()
    {
        MessageTipManager.ShowTips(11207);//"无目标被选中"
    }

    /// <summary>
    /// Converts a click on the map into a world destination and walks there without a target type
    /// or NPC id.
    /// </summary>
    private void LittleMapPanelOnClick(GameObject go)
    {
        Vector2 localPoint = GetTouchPoint(m_miniMapBgTexture);

        // Example: a 1024-wide texture on a 256-wide scene maps local x 512 to world x 128.
        float pathX = m_sceneLogicWidth * localPoint.x / m_miniMapBgTexture.width;
        float pathZ = m_sceneLogicHeight * localPoint.y / m_miniMapBgTexture.height;
        // The clamp keeps a click on the sprite's border area, outside the texture, inside the
        // scene bounds.
        pathX= Mathf.Clamp(pathX, 0.0f, m_sceneLogicWidth);
        pathZ = Mathf.Clamp(pathZ, 0.0f, m_sceneLogicHeight);
        PlayerMoveTo(pathX, 0, pathZ, MiniMapData.eZoneTargetType.ZIT_NONE, -1);
    }

    /// <summary>
    /// 将屏幕坐标转化为UGUI坐标
    /// 注意返回值 x,y的范围是0 ~ width  0 ~ height  是左下为0,0 右上为width,height
    /// </summary>
    /// <param name="vWidget"></param>
    /// <returns></returns>
    private Vector2 GetTouchPoint(UIWidget vWidget)
    {
        // Uses the last raycast hit of the NGUI camera, so this is valid only inside a click
        // handler where that hit is the current one.
        Vector3 vLocalPoint = vWidget.transform.worldToLocalMatrix.MultiplyPoint(UICamera.lastHit.point);
        Vector2 vCenterPoint = new Vector2(vWidget.width / 2f, vWidget.height / 2f);

        // Adding half the size moves the origin from the widget center to its bottom-left corner.
        return new Vector2(vLocalPoint.x + vCenterPoint.x, vLocalPoint.y + vCenterPoint.y);
    }

    private Vector2 m_mouseDownPos;
    public void OnDragStart()
    {
    }

    /// <summary>
    /// Set in InitUIData from the texture and sprite sizes; FocusOnHero moves the texture by these
    /// amounts.
    /// </summary>
    int DIFF_X_OF_ZOOM_PANEL = 0;
    int DIFF_Y_OF_ZOOM_PANEL = 0;
    public void OnDragMove()
    {

    }

    public void OnDragEnd()
    {

    }

    /// <summary>
    /// Stores the target type, stop distance and NPC id on the shared MiniMapData, then asks
    /// AutoSearch for a path in this panel's scene. NPC targets stop DISTANCE_TO_NPC short; other
    /// targets stop at the point.
    /// </summary>
    void PlayerMoveTo(float targetX, float targetY, float targetZ, MiniMapData.eZoneTargetType targetType, int npcId)
    {
        m_miniMapData.m_targetType = targetType;

        if (m_miniMapData.m_targetType == MiniMapData.eZoneTargetType.ZTT_NPC)
        {
            m_miniMapData.m_distOffset = DISTANCE_TO_NPC;
        }
        else
        {
            m_miniMapData.m_distOffset = 0.0f;
        }

        m_miniMapData.m_selectedNpcId = npcId;
        AutoSearchPoint target =
            new AutoSearchPoint(m_nSceneId, new Vector3(targetX, targetY, targetZ), -1);

        // The end-of-path callback selects the reached NPC or monster; for ZIT_NONE it stays null
        // and nothing is selected on arrival.
        AutoSearch.PathSearchDelegate del = null;

        if (m_miniMapData.m_targetType == MiniMapData.eZoneTargetType.ZTT_NPC)
            del = m_miniMapData.AutoSelectNpcOnEnd;
        else if (targetType == MiniMapData.eZoneTargetType.ZTT_MONSTER)
            del = m_miniMapData.AutoSelectMonsterOnEnd;
        // On success the stored path list is redrawn; on failure the existing path dots are hidden
        // so a stale route is not shown.
        if (GameManager.gameManager.AutoSearch.BuildPath(target, true, true, m_miniMapData.m_distOffset, del, new object[2]))
        {
            DrawPathPoint(m_miniMapData.m_currentPathVectorPoint);
        }
        else
        {
            NGUITools.HideChildren(m_pathPointContainer, itemRoot01, 0);
        }
    }

    /// <summary>
    /// Only for monster or NPC targets: scans the scene NPC table for m_selectedNpcId and selects
    /// the first match by DataID; no match does nothing.
    /// </summary>
    public void AutoSelectTargetOnEnd(params object[] objects)
    {
        if (m_miniMapData.m_targetType == MiniMapData.eZoneTargetType.ZTT_MONSTER || m_miniMapData.m_targetType == MiniMapData.eZoneTargetType.ZTT_NPC)
        {
            List<Shark.FB_SceneNpc> lst = FB_SceneNpcProvider.Instance.ListData;
            for (int i = 0; i < lst.Count; ++i)
            {
                Shark.FB_SceneNpc npc = lst[i];

                if (npc.Id == m_miniMapData.m_selectedNpcId)
                {
                    Singleton<ObjManager>.GetInstance().MainPlayer.SelectNcp(npc.DataID);
                    return;
                }
            }
        }

    }

    /// <summary>
    /// Counter shared by MakePathPoint across one DrawPathPoint pass; dot names are taken from it
    /// so their numeric order follows the route.
    /// </summary>
    private int m_pathPointIndex;
    /// <summary>
    /// Creates one pooled path dot at a world position, rotated to face along the route.
    /// </summary>
    private GameObject MakePathPoint(Vector3 pos, float angle, bool isLast)
    {
        GameObject point = NGUITools.GetChild(m_pathPointContainer, itemRoot01, m_prfbTruePathPoint);
        point.GetComponent<UIWidget>().depth = m_pathPointContainer.GetComponent<UIWidget>().depth + 1;

        point.transform.localPosition = WorldPositConvertToPanelLocalPosit(pos.x, pos.z);

        // The sprite is rotated by an extra 90 degrees on top of the route angle.
        point.transform.rotation = Quaternion.Euler(0f, 0f, angle + 90f);

        if (isLast)
        {
            // The end marker is named 10000 + index, for example "10007", so RemovePassOverPoint
            // never treats it as passed while ordinary dots remain ahead of it.
            point.name = (10000 + m_pathPointIndex).ToString();
            point.GetComponent<UISprite>().spriteName = "";
            point.transform.Find("EndSprite").gameObject.SetActive(true);
        }
        else
        {
            point.name = m_pathPointIndex.ToString();
        }
        m_pathPointIndex++;
        return point;
    }

    /// <summary>
    /// Redraws using the MiniMapData singleton instead of the one from PlayerDataPool, and keeps it
    /// in m_miniMapData for later calls.
    /// </summary>
    internal void DrawPathPoint()
    {
        m_miniMapData = Singleton<MiniMapData>.Instance;
        DrawPathPoint(m_miniMapData.m_currentPathVectorPoint);
    }

    /// <summary>
    /// Draws waypoints and the dots between them in route order. With several waypoints, each dot
    /// faces the next waypoint and the last one faces away from the previous. A single waypoint
    /// faces away from the player. Null or empty input leaves the current dots untouched.
    /// </summary>
    private void DrawPathPoint(List<Vector3> pathPoints)
    {
        if (pathPoints == null || pathPoints.Count == 0)
            return;

        // Old dots are hidden before the counter resets, so names restart at 0 for the new route.
        NGUITools.HideChildren(m_pathPointContainer, itemRoot01);

        Vector3 vPreLogicPos = Vector3.zero;
        Vector3 vCurLogicPos = Vector3.zero;
        Vector3 vNextLogicPos = Vector3.zero;

        m_pathPointIndex = 0;
        if (pathPoints.Count > 1)
        {
            // When fewer waypoints remain than m_intPathCount, dots are also drawn from the player
            // to the first waypoint.
            if (pathPoints.Count < m_miniMapData.m_intPathCount)
            {
                PatchPoints(Singleton<ObjManager>.GetInstance().MainPlayer.ObjTransform.position, pathPoints[0], pathPoints.Count == 1);
            }

            for (int i = 0; i < pathPoints.Count; ++i)
            {
                bool bIsLastPoint = false;
                vCurLogicPos = pathPoints[i];
                float fDeltaX;
                float fDeltaZ;
                if (i != pathPoints.Count - 1)
                {
                    vNextLogicPos = pathPoints[i + 1];
                    fDeltaX = vNextLogicPos.x - vCurLogicPos.x;
                    fDeltaZ = vNextLogicPos.z - vCurLogicPos.z;
                }
                else
                {
                    bIsLastPoint = true;
                    fDeltaX = vCurLogicPos.x - vPreLogicPos.x;
                    fDeltaZ = vCurLogicPos.z - vPreLogicPos.z;
                }

                // Atan2 gives -180 to 180 degrees; adding 360 and taking the remainder maps it to
                // 0 to 360. Example: a step of (0, -1) gives -90, which becomes 270.
                float angle = (Mathf.Atan2(fDeltaZ, fDeltaX) * Mathf.Rad2Deg + 360.0f) % 360.0f;

                MakePathPoint(vCurLogicPos, angle, bIsLastPoint);

                // Dots are drawn right after each waypoint, so the counter keeps waypoint and dot
                // names in route order.
                if (i != pathPoints.Count - 1)
                    PatchPoints(vCurLogicPos, vNextLogicPos, i + 1 == pathPoints.Count - 1);

                vPreLogicPos = vCurLogicPos;

            }
        }
        else if (pathPoints.Count == 1)
        {
            // A single waypoint is drawn as the end marker facing away from the player, with dots
            // from the player up to it.
            vNextLogicPos = pathPoints[0];

            float deltaX = vNextLogicPos.x - MainPlayer.ObjTransform.position.x;
            float deltaZ = vNextLogicPos.z - MainPlayer.ObjTransform.position.z;

            float angle = (Mathf.Atan2(deltaZ, deltaX) * Mathf.Rad2Deg + 360.0f) % 360.0f;
            MakePathPoint(vNextLogicPos, angle, true);

            PatchPoints(Singleton<ObjManager>.GetInstance().MainPlayer.ObjTransform.position, vNextLogicPos, true);
        }
    }

    /// <summary>
    /// Fills the segment between two points with evenly spaced dots. The count is floor(distance /
    /// spacing), plus one when the remainder is at least half the spacing. Example: spacing 10 and
    /// distance 37 give 3 + 1 = 4 dots at 0, 10 and 20, with the last at the midpoint 28.5 between
    /// 20 and 37.
    /// </summary>
    private void PatchPoints(Vector3 currentPoint, Vector3 nextPoint, bool isNextPointLastPoint)
    {
        Vector3 dir = Vector3.zero;
        // The dot count uses the horizontal distance only.
        float fDist = MyUtility.GetDistance2D(new Vector3(currentPoint.x, 0, currentPoint.z), new Vector3(nextPoint.x, 0, nextPoint.z));
        float neistHuoQuYuShu = fDist % PATH_POINT_SPACE;
        int isChange = 0;
        if (neistHuoQuYuShu >= PATH_POINT_SPACE * 0.5f)
            isChange = 1;
        // Segments shorter than half the spacing, for example 4 with spacing 10, get no dots.
        int nTemp = (int)(fDist / PATH_POINT_SPACE) + isChange;
        dir = (nextPoint - currentPoint).normalized;
        Vector3 lineSegmentPos = new Vector3();
        Vector3 preLineSegmentPos = currentPoint;
        float fDeltaX = (nextPoint.x - currentPoint.x);
        float fDeltaZ = (nextPoint.z - currentPoint.z);
        float angle = (Mathf.Atan2(fDeltaZ, fDeltaX) * Mathf.Rad2Deg + 360.0f) % 360.0f;
        for (int i = 0; i < nTemp; ++i)
        {
            if (i == nTemp - 1)
            {
                lineSegmentPos = preLineSegmentPos + dir * (MyUtility.GetDistance2D(preLineSegmentPos, nextPoint) * 0.5f);
                // The midpoint dot is dropped when it would fall within MIN_DIST_BETWEEN_TOW_POINT
                // of the next waypoint, to keep dots from crowding it.
                if (MyUtility.GetDistance2D(lineSegmentPos, nextPoint) < MIN_DIST_BETWEEN_TOW_POINT)
                    continue;
            }
            else
            {
                // The first dot, i = 0, sits on currentPoint itself.
                lineSegmentPos = currentPoint + dir * PATH_POINT_SPACE * i;
            }

            MakePathPoint(lineSegmentPos, angle, false);
            preLineSegmentPos = lineSegmentPos;
        }
    }

    /// <summary>
    /// Walks to the selected list item's recorded position; without a selection it shows a tip
    /// instead.
    /// </summary>
    public void GoToBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        CloseMonsterTipsPanel();
        if (m_currentSelectTableItem == null)
        {
            MessageTipManager.ShowTips(11005);
            return;
        }

        PlayerMoveTo(m_currentSelectTableItem.m_miniMapData.PosX,
                     m_currentSelectTableItem.m_miniMapData.PosY,
                     m_currentSelectTableItem.m_miniMapData.PosZ,
                     (MiniMapData.eZoneTargetType)m_currentSelectTableItem.Type,
                     m_currentSelectTableItem.m_miniMapData.NpcID);
    }

    /// <summary>
    /// Requires a child named "Point"; a null marker throws here.
    /// </summary>
    private void SetMonsterPointSelected(GameObject vGo, bool bSelected)
    {
        vGo.transform.Find("Point").gameObject.SetActive(bSelected);
    }

    /// <summary>
    /// Linear search over the monster container by child name; returns null when no child matches.
    /// </summary>
    private GameObject FindMonsterPointById(int nId)
    {
        int nCount = m_monsterPointContainerTr.childCount;
        string sName = nId.ToString();
        for (int i = 0; i < nCount; i++)
        {
            if (m_monsterPointContainerTr.GetChild(i).gameObject.name == sName)
            {
                return m_monsterPointContainerTr.GetChild(i).gameObject;
            }
        }

        return null;
    }

    private TargetItemData m_currentSelectTableItem;
    private GameObject m_currentMonsterPoint;
    private ScrollviewItemFit m_autoSelectItem;
    List<MonsterPoint> m_monsterPointList;
    /// <summary>
    /// Moves the selection to the clicked item. For a monster item it also highlights its map
    /// marker and fills and places the tips panel from the item's offline reward record. A monster
    /// without a reward id or reward record closes the tips panel instead.
    /// </summary>
    public void TargetItemOnClick(GameObject targetItem)
    {
        // The clicked item must carry TargetItemData; CheckAndAddComp adds it when missing.
        TargetItemData newSelectedTableItem = CheckAndAddComp<TargetItemData>(targetItem);
        if (m_currentSelectTableItem != null)
            m_currentSelectTableItem.Selected = false;

        m_currentSelectTableItem = newSelectedTableItem;
        m_currentSelectTableItem.Selected = true;

        if (newSelectedTableItem.Type == (int)MiniMapData.eZoneTargetType.ZTT_MONSTER)
        {
            if (m_currentMonsterPoint != null)
                SetMonsterPointSelected(m_currentMonsterPoint, false);

            // The item's Id must match a drawn monster marker, otherwise the next call gets null.
            m_currentMonsterPoint = FindMonsterPointById(newSelectedTableItem.m_miniMapData.Id);
            SetMonsterPointSelected(m_currentMonsterPoint, true);

            if (m_currentSelectTableItem.m_miniMapData.OfflineRewardID == -1)
            {
                CloseMonsterTipsPanel();
                return;
            }

            FB_OfflineReward offlineReward =
                FB_OfflineRewardProvider.Instance.GetDataById(m_currentSelectTableItem.m_miniMapData.OfflineRewardID);
            if (offlineReward == null)
            {
                CloseMonsterTipsPanel();
                return;
            }

            if (!m_monsterTipsPanel.activeSelf)
                m_monsterTipsPanel.SetActive(true);

            // Tip line count before adjustments: one line for each of the two drop entries plus
            // the experience line.
            int nInfoLineCount = 3;

            //事件差异
            if (offlineReward.SceneType == 0)
            {
                // For SceneType 0 the recommended level and defence are shown, each colored by
                // whether the player meets it.
                m_recommendLevelValueLabel.text = offlineReward.RecMinLv.ToString();
                bool bEnough = m_playerData.MainPlayerBaseAttr.Level >= offlineReward.RecMinLv;
                SetLabelColorByEnough(m_recommendLevelNameLabel, bEnough);
                SetLabelColorByEnough(m_recommendLevelValueLabel, bEnough);

                m_recommendDefenceValueLabel.text = offlineReward.RecMinDef.ToString();
                bEnough = m_playerData.AttrData.PMDefence >= offlineReward.RecMinDef;
                SetLabelColorByEnough(m_recommendDefenceNameLabel, bEnough);
                SetLabelColorByEnough(m_recommendDefenceValueLabel, bEnough);

                nInfoLineCount = 3;
                bool bBlue = false;
                // Each drop entry whose level or count is -1 removes one line; bBlue records that
                // the second entry is the missing one.
                if (offlineReward.GetViewDroplevelList(0) == -1 || offlineReward.GetViewDropNumList(0) == -1)
                {
                    nInfoLineCount--;
                }
                if (offlineReward.GetViewDroplevelList(1) == -1 || offlineReward.GetViewDropNumList(1) == -1)
                {
                    nInfoLineCount--;
                    bBlue = true;
                }
                // Old lines are hidden and fresh clones taken; SetMonsterTipsLine reads lines by
                // child index, so it relies on these being children 0 to nInfoLineCount - 1 after
                // Reposition.
                NGUITools.HideChildren(m_monsterInfoGrid, itemRoot05);
                for (int cnt = 0; cnt < nInfoLineCount; cnt++)
                {
                    GameObject goLine = NGUITools.GetChild(m_monsterInfoGrid.gameObject, itemRoot05, m_prfbInfoLine);
                    goLine.name = cnt.ToString();
                    goLine.SetActive(true);
                }

                m_monsterInfoGrid.Reposition();

                // Experience is always written to the last line.
                SetMonsterTipsLine(EInfoLineType.Exp, nInfoLineCount - 1, StrDictionary.GetClientDictionaryString(1667030),
                                   GetExpString(offlineReward.StandardExp));

                if (nInfoLineCount > 1 && nInfoLineCount < 3)
                {
                    if (bBlue)
                    {
                        SetMonsterTipsLine(EInfoLineType.BlueEquip, 0,
                  GetDropEquipName(offlineReward.GetViewDroplevelList(0)), GetEquipUnitString(offlineReward.GetViewDropNumList(0)), offlineReward.GetViewDroplevelList(0));
                    }
                    else
                    {
                        SetMonsterTipsLine(EInfoLineType.PurPleEquip, 0,
                        GetDropEquipName(offlineReward.GetViewDroplevelList(1)), GetEquipUnitString(offlineReward.GetViewDropNumList(1)));
                    }
                }
                else if (nInfoLineCount == 3)
                {
                    SetMonsterTipsLine(EInfoLineType.BlueEquip, 0,
                        GetDropEquipName(offlineReward.GetViewDroplevelList(0)), GetEquipUnitString(offlineReward.GetViewDropNumList(0)), offlineReward.GetViewDroplevelList(0));
                    SetMonsterTipsLine(EInfoLineType.PurPleEquip, 1,
                        GetDropEquipName(offlineReward.GetViewDroplevelList(1)), GetEquipUnitString(offlineReward.GetViewDropNumList(1)));
                }

            }
            else
            {
                // Other scene types reuse the two label pairs for two recommended attributes, with
                // names built from the dictionary and checked by IsJieYuanPropertyEnough.
                m_recommendLevelValueLabel.text = offlineReward.GetRecAttrValueList(0).ToString();
                m_recommendLevelNameLabel.text = StrDictionary.GetClientDictionaryString(11006) +
                    StrDictionary.GetClientDictionaryString(offlineReward.GetRecAttrIdList(0)) + "：";
                bool bEnough = IsJieYuanPropertyEnough(offlineReward.GetRecAttrIdList(0), offlineReward.GetRecAttrValueList(0));
                SetLabelColorByEnough(m_recommendLevelNameLabel, bEnough);
                SetLabelColorByEnough(m_recommendLevelValueLabel, bEnough);

                m_recommendDefenceValueLabel.text = offlineReward.GetRecAttrValueList(1).ToString();
                m_recommendDefenceNameLabel.text = StrDictionary.GetClientDictionaryString(11006) + StrDictionary.GetClientDictionaryString(offlineReward.GetRecAttrIdList(1)) + "：";
                bEnough = IsJieYuanPropertyEnough(offlineReward.GetRecAttrIdList(1), offlineReward.GetRecAttrValueList(1));
                SetLabelColorByEnough(m_recommendDefenceNameLabel, bEnough);
                SetLabelColorByEnough(m_recommendDefenceValueLabel, bEnough);

                // Zero lines selects the default case below: a short background and a hidden
                // sub-background.
                nInfoLineCount = 0;
            }

            // Background heights grow with the line count: 61, 94, 118, then 138.
            switch (nInfoLineCount)
            {
                case 3:
                    m_monsterTipsMainBg.height = 138;
                    m_monsterTipsSubBg.height = 76;
                    m_monsterTipsSubBg.gameObject.SetActive(true);
                    break;
                case 2:
                    m_monsterTipsMainBg.height = 118;
                    m_monsterTipsSubBg.height = 56;
                    m_monsterTipsSubBg.gameObject.SetActive(true);
                    break;
                case 1:
                    m_monsterTipsMainBg.height = 94;
                    m_monsterTipsSubBg.height = 34;
                    m_monsterTipsSubBg.gameObject.SetActive(true);
                    break;
                default:
                    m_monsterTipsMainBg.height = 61;
                    m_monsterTipsSubBg.height = 0;
                    m_monsterTipsSubBg.gameObject.SetActive(false);
                    break;
            }

            // The marker position is converted into UIRoot space so the tips can be placed beside
            // it.
            Vector3 localPos = UIRoot.list[0].transform.InverseTransformPoint(m_currentMonsterPoint.transform.position);
            float mainBgHalfWidth = m_monsterTipsMainBg.width * 0.5f;
            float mainBgHalfHeight = 0;
            // Markers left of x -150 get the tips on their right. Example: width 200 at x -300
            // puts the center at -300 + 100 + 50 = -150. Other markers get it on their left, at x
            // - 80.
            if (localPos.x < -150)
            {
                mainBgHalfWidth *= -1;
                mainBgHalfWidth += -50;
            }
            else
            {
                mainBgHalfWidth -= 20;
            }
            // Markers below y -50 get the tips raised. Example: height 138 at y -100 gives -100 +
            // 69 - 40 = -71; other markers get it lowered by half its height.
            if (localPos.y < -50)
            {
                mainBgHalfHeight = -m_monsterTipsMainBg.height * 0.5f + 40;
            }
            else
            {
                mainBgHalfHeight = m_monsterTipsMainBg.height * 0.5f;
            }
            m_monsterTipsMainBg.transform.localPosition = new Vector3(localPos.x - mainBgHalfWidth, localPos.y - mainBgHalfHeight);
        }
    }

    PlayerData PlayerData
    {
        get
        {
            return GameManager.gameManager.PlayerDataPool;
        }
    }

    /// <summary>
    /// Compares the player's stat for one of six attribute types with the requirement; any other id
    /// counts as not enough.
    /// </summary>
    private bool IsJieYuanPropertyEnough(int nId, int nRequireValue)
    {
        switch ((EPropertyType)nId)
        {
            case EPropertyType.PROP_XUANMING_ATTACK:
                return PlayerData.AttrData.XuanMingAttack >= nRequireValue;
            case EPropertyType.PROP_XUANMING_DEFENCE:
                return PlayerData.AttrData.XuanMingDefence >= nRequireValue;
            case EPropertyType.PROP_CHUNYANG_ATTACK:
                return PlayerData.AttrData.ChunYangAttack >= nRequireValue;
            case EPropertyType.PROP_CHUNYANG_DEFENCE:
                return PlayerData.AttrData.ChunYangDefence >= nRequireValue;
            case EPropertyType.PROP_WUJI_ATTACK:
                return PlayerData.AttrData.WuJiAttack >= nRequireValue;
            case EPropertyType.PROP_WUJI_DEFENCE:
                return PlayerData.AttrData.WuJiDefence >= nRequireValue;
            default:
                return false;
        }
    }

    private enum EInfoLineType
    {
        Level = 0,
        Defence,
        BlueEquip,
        PurPleEquip,
        Exp,
    }
    /// <summary>
    /// Writes one tip line by child index and colors its name by line type; Level and Defence keep
    /// the label's current color.
    /// </summary>
    private void SetMonsterTipsLine(EInfoLineType nType, int nChildIndex, string sName, string sValue,int nQuality = -1)
    {
        UILabel nameLabel = m_monsterInfoGridTr.GetChild(nChildIndex).Find("NameLabel").GetComponent<UILabel>();
        UILabel valueLabel = m_monsterInfoGridTr.GetChild(nChildIndex).Find("ValueLabel").GetComponent<UILabel>();
        nameLabel.text = sName;
        valueLabel.text = sValue;
        switch (nType)
        {
            case EInfoLineType.Level:
                break;
            case EInfoLineType.Defence:

                break;
            case EInfoLineType.BlueEquip:
                // The hundreds digit of the drop level chooses the color. Example: 105 gives 1 and
                // arrColor[0], while 205 or the default -1 give arrColor[2].
                if (nQuality / 100 == 1)
                {
                    UIManager.SetLabelColor(nameLabel, MiniMapData.arrColor[0]);
                }
                else
                {
                    UIManager.SetLabelColor(nameLabel, MiniMapData.arrColor[2]);
                }
                break;
            case EInfoLineType.PurPleEquip:
                UIManager.SetLabelColor(nameLabel, MiniMapData.arrColor[3]);
                break;
            case EInfoLineType.Exp:
                UIManager.SetLabelColor(nameLabel, MiniMapData.arrColor[1]);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// The count followed by a dictionary suffix, for example "3" plus the unit text.
    /// </summary>
    private string GetEquipUnitString(int nCount)
    {
        // 件
        StringBuilder SB = new StringBuilder();
        SB.Append(nCount).Append(StrDictionary.GetClientDictionaryString(1667031));
        return SB.ToString();
    }

    /// <summary>
    /// The equipment name is the dictionary entry at 29000 + nStrId.
    /// </summary>
    private string GetDropEquipName(int nStrId)
    {
        StringBuilder SB = new StringBuilder();
        int nMokuai = 29000;
        SB.Append("#{").Append(nMokuai + nStrId).Append("}");
        string equipName = StrDictionary.GetClientDictionaryString(nMokuai + nStrId);
        // The builder is cleared here, so only the looked-up name and a full-width colon are
        // returned.
        SB.Remove(0, SB.Length);
        SB.Append(equipName).Append("：");
        return SB.ToString();
    }

    /// <summary>
    /// The experience value is formatted by Utils.GetHpString and followed by a dictionary suffix.
    /// </summary>
    private string GetExpString(long nExp)
    {
        StringBuilder SB = new StringBuilder();
        SB.Remove(0, SB.Length);
        SB.Append(Utils.GetHpString(nExp));
        // 点经验
        SB.Append(StrDictionary.GetClientDictionaryString(1667032));
        return SB.ToString();
    }

    /// <summary>
    /// Static, so other panels can use it; a null label is ignored. The two colors are read as
    /// strings from dictionary entries 3737 and 3717.
    /// </summary>
    public static void SetLabelColorByEnough(UILabel label, bool nEnough)
    {
        if (label == null)
            return;

        string strRGB = "";
        if (nEnough)
        {
            strRGB = StrDictionary.GetClientDictionaryString(3737);
            label.color = UIManager.Instance().getColorByString(strRGB);
        }
        else
        {
            strRGB = StrDictionary.GetClientDictionaryString(3717);
            label.color = UIManager.Instance().getColorByString(strRGB);
        }

    }

    private void CloseMonsterTipsPanel()
    {
        m_monsterTipsPanel.SetActive(false);
    }

    /// <summary>
    /// Runs every frame from Update. Any path dot within EAT_POINT_RANGE of the hero arrow is
    /// hidden, and every dot with a smaller numeric name is destroyed. Example: with dots 0 to 9
    /// and the arrow near 4, dot 4 is hidden and 0 to 3 are destroyed, leaving 5 to 9.
    /// </summary>
    private void RemovePathPointByWalkPass()
    {
        if (m_pathPointContainer == null)
        {
            return;
        }

        GameObject pointObj;
        // A snapshot of the children, so the hides and destroys below do not disturb the
        // iteration.
        ArrayList waitingForRemove = new ArrayList();
        Transform pathContainerTr = this.m_pathPointContainer.transform;
        for (int i = 0; i < pathContainerTr.childCount; ++i)
        {
            pointObj = pathContainerTr.GetChild(i).gameObject;
            waitingForRemove.Add(pointObj);
        }

        // After dots are destroyed the indexes in the snapshot have shifted, so the scan restarts
        // from the start.
        bool bDoAgain = true;
        while (bDoAgain)
        {
            bDoAgain = false;
            for (int i = 0; i < waitingForRemove.Count; ++i)
            {
                pointObj = waitingForRemove[i] as GameObject;
                if (Vector3.Distance(m_heroArrowTr.localPosition, pointObj.transform.localPosition) < EAT_POINT_RANGE)
                {
                    // Every child of the path container must have a numeric name or int.Parse
                    // throws.
                    int nIndex = int.Parse(pointObj.name);
                    NGUITools.HideChild(itemRoot01, pointObj);
                    waitingForRemove.RemoveAt(i);

                    if (RemovePassOverPoint(waitingForRemove, nIndex) == true)
                    {
                        bDoAgain = true;
                        break;
                    }
                    else
                    {
                        // Nothing else was removed, so the loop steps back once to recheck the
                        // element that slid into slot i.
                        --i;
                        continue;
                    }
                }
            }
        }

        waitingForRemove.Clear();
        waitingForRemove = null;
    }

    /// <summary>
    /// Destroys and removes every element whose numeric name is below currentIndex, returning
    /// whether any was removed; null or empty lists return false.
    /// </summary>
    private bool RemovePassOverPoint(ArrayList arr, int currentIndex)
    {
        if (arr == null || arr.Count == 0)
            return false;

        GameObject pObj;

        bool changed = false;

        for (int i = 0; i < arr.Count; ++i)
        {
            pObj = arr[i] as GameObject;
            // The end marker's 10000 + index name keeps it from being removed here by any ordinary
            // dot.
            if (int.Parse(pObj.name) < currentIndex)
            {
                changed = true;
                GameObject.Destroy(pObj);
                arr.RemoveAt(i);
                --i;
            }
        }

        return changed;
    }


    /// <summary>
    /// Angle in radians measured from +z toward +x: (1, 0, 0) gives about 1.571 and (0, 0, 1) gives
    /// 0.
    /// </summary>
    public static float GetDirFromVector(Vector3 vect)
    {
        return (float)Mathf.Atan2((float)vect.x, vect.z);
    }

#endregion

    #region ZoneAndWorldPanelSwitch

    /// <summary>
    /// Toggles between the two tabs; it is also the handler for Event_OnOpenMiniMap.
    /// </summary>
    public void SwitchPageBtnOnClick()
    {
        if (m_eCurrentPanelIndex == ePanelIndex.ZoneTab)
        {
            SetActiveContentPanel(ePanelIndex.WorldTab);
        }
        else
        {
            SetActiveContentPanel(ePanelIndex.ZoneTab);
        }
    }

    /// <summary>
    /// Records the tab first, because Update reads m_eCurrentPanelIndex to decide whether to move
    /// the hero arrow.
    /// </summary>
    void SetActiveContentPanel(ePanelIndex panelIndex)
    {
        m_eCurrentPanelIndex = panelIndex;

        for (ePanelIndex i = ePanelIndex.ZoneTab; i <= ePanelIndex.ZoneTab; ++i)
            m_arrPanels[(int)i].SetActive(false);

        m_arrPanels[(int)panelIndex].SetActive(true);
    }

    /// <summary>
    /// 得到场景的节日boss。如果该场景没有节日BOSS则返回-1
    /// </summary>
    public int GetFestivalBoss(int sceneId)
    {
        // Returns the BossNum of the first entry for this scene with BossNum above zero; a null
        // list or no match gives -1.
        List<SMDSceneBossInfo> festBossList = GameManager.gameManager.PlayerDataPool.GetSceneBoss();
        if (festBossList != null)
        {
            for (int i = 0; i < festBossList.Count; i++)
            {
                if (festBossList[i].BossNum > 0 && festBossList[i].SceneId == sceneId)
                {
                    return festBossList[i].BossNum;
                }
            }
        }

        return -1;
    }

    private void InitSceneBtns(bool isInit)
    {

    }

    IEnumerator RestoreClickState()
    {
        yield return new WaitForSeconds(2f);
        m_isCanClick = true;
    }

    /// <summary>
    /// 点击场景的响应事件
    /// </summary>
    private void SceneEnterBtnOnClick(GameObject go)
    {
        // 2次点击之间的间隔不得低于2秒
        if (!m_isCanClick)
            return;

        // The cooldown starts before the null checks, so any call blocks further clicks for two
        // seconds.
        m_isCanClick = false;
        AddAndProcessCoroutine(RestoreClickState());

        if (go == null)
            return;

        SceneEnterBtn sceneEnterBtn = this.CheckAndAddComp<SceneEnterBtn>(go);

        if (sceneEnterBtn == null)
            return;

        // The scene change happens only when MiniMapData's condition check passes.
        if (GameManager.gameManager.PlayerDataPool.MiniMapData.CheckChangeSceneCondition(sceneEnterBtn.m_sc, true))
        {
            //关闭小地图
            ChangeScene(sceneEnterBtn.m_sc);
        }
    }

    /// <summary>
    /// The panel closes before the transfer request is sent with the target scene id.
    /// </summary>
    private void ChangeScene(FB_SceneClass sc)
    {
        UIManager.CloseUI(UIInfo.KuaFuChiJiMapPanel);
        CG_WorldTrans req = new CG_WorldTrans();
        req.SceneId = sc.SceneID;
        Singleton<ObjManager>.Instance.MainPlayer.ChangeScene(req);
    }

    public void ZoneBtnOnClick()
    {
        SetActiveContentPanel(ePanelIndex.ZoneTab);
    }

    public void CountryBtnOnClick()
    {

    }

    public void WorldBtnOnClick()
    {
        SetActiveContentPanel(ePanelIndex.WorldTab);
    }
    #endregion


    #region TAB_PAGE
    /// <summary>
    /// Returns the records of one type; for monsters, records shown as ST_TUTENG_EFFECT are left
    /// out of the list.
    /// </summary>
    List<FB_MiniMap> GetTargetListByType(MiniMapData.eZoneTargetType type)
    {
        List<Shark.FB_MiniMap> lstSpecialData = new List<FB_MiniMap>();
        for (int i = 0; i < m_lstMinimapData.Count; ++i)
        {
            if (m_lstMinimapData[i].Type == (int)type)
            {
                if (type == MiniMapData.eZoneTargetType.ZTT_MONSTER)
                {
                    if (m_lstMinimapData[i].ShowType != (int)eShowType.ST_TUTENG_EFFECT)
                    {
                        lstSpecialData.Add(m_lstMinimapData[i]);
                    }

                }
                else
                {
                    lstSpecialData.Add(m_lstMinimapData[i]);
                }
            }

        }
        return lstSpecialData;
    }

    /// <summary>
    /// Switches which target kind is drawn; asking for the current type does nothing.
    /// </summary>
    void SetZoneTargetType(MiniMapData.eZoneTargetType type)
    {
        if (type == m_eCurrentZoneTargetType)
        {
            return;
        }

        // NPC and monster markers are both hidden first; transfer markers stay. ZTT_TRANSFER
        // therefore draws nothing new.
        NGUITools.HideChildren(m_npcPointContainer, itemRoot02);
        NGUITools.HideChildren(m_monsterPointContainer, itemRoot03);

        List<FB_MiniMap> lstSpecialData = GetTargetListByType(type);
        // Monster markers are drawn only if at least one listable monster exists, but
        // DrawMonsterPoints then draws all Type 1 records.
        if (lstSpecialData.Count > 0 && type == MiniMapData.eZoneTargetType.ZTT_MONSTER)
            DrawMonsterPoints();
        else
        {
            switch (type)
            {
                case MiniMapData.eZoneTargetType.ZTT_NPC:
                    {
                        DrawNpcPoints();
                        break;
                    }
                case MiniMapData.eZoneTargetType.ZTT_MONSTER:
                    {
                        break;
                    }
            }
        }


        int markedBossId = MiniMapData.GetPerfectGuaJiOffLineId();
        m_autoSelectItem = null;
        GameObject targetToBeSelected = null;

        m_eCurrentZoneTargetType = type;

        // targetToBeSelected is null here, so DelayToSelect selects nothing.
        AddAndProcessCoroutine(DelayToSelect(targetToBeSelected));
    }

    /// <summary>
    /// Selects the given item after the yield; items at index 5 or beyond are scrolled toward the
    /// center with a -80 offset.
    /// </summary>
    IEnumerator DelayToSelect(GameObject vGo)
    {
        yield return 5;
        if (vGo != null)
        {
            TargetItemOnClick(vGo);
            if (m_autoSelectItem != null)
            {
                if (m_currentSelectTableItem != null && m_currentSelectTableItem.Index >= 5)
                {
                    m_autoSelectItem.MoveToCenter(-80);
                }
            }
        }
    }

    public void NpcBtnOnClick()
    {
        SetZoneTargetType(MiniMapData.eZoneTargetType.ZTT_NPC);
    }

    public void MonsterBtnOnClick()
    {
        SetZoneTargetType(MiniMapData.eZoneTargetType.ZTT_MONSTER);
    }


    public void TransferBtnOnClick()
    {
        SetZoneTargetType(MiniMapData.eZoneTargetType.ZTT_TRANSFER);
    }


    #endregion

    #region OPEN_SETING_PANEL
    /// <summary>
    /// Clears the shown flag, removes two effect groups, returns every marker to its pool node,
    /// then closes the panel and plays a sound.
    /// </summary>
    public void CloseBtnOnClick()
    {
        m_bOnShow = false;
        EffectManager.Instance.RemoveByGroupName("HeroArrowEffect");
        EffectManager.Instance.RemoveByGroupName("TargetPointEffect");

        NGUITools.HideChildren(m_pathPointContainer, itemRoot01, 0);
        HideAllTeamerPoints();
        NGUITools.HideChildren(m_transferPointContainer, itemRoot04, 0);
        NGUITools.HideChildren(m_monsterPointContainer, itemRoot03, 0);
        NGUITools.HideChildren(m_npcPointContainer, itemRoot02, 0);

        UIManager.CloseUI(UIInfo.KuaFuChiJiMapPanel);
        GameManager.gameManager.SoundManager.PlaySoundEffect(22002);
    }
    #endregion

    /// <summary>
    /// Needs m_arrTeamerPoint from InitUIData; it is also raised by
    /// Event_HideAllMiniMapTeamerPoints.
    /// </summary>
    void HideAllTeamerPoints()
    {
        for (int i = 0; i < m_arrTeamerPoint.Length; i++)
        {
            m_arrTeamerPoint[i].HideAllIcon();
        }
    }

    /// <summary>
    /// Converts the map sizes from UI units to screen pixels using the UIRoot fit mode. Example:
    /// with both fits on a 1280 by 720 design, width is used, so an 800-wide sprite on a 1920-pixel
    /// screen becomes 1200 pixels.
    /// </summary>
    void CalcMapBoardSize()
    {
        if (m_mapBgLogicSprite == null)
            return;

        // Requires the main camera to sit under a UIRoot.
        UIRoot mRoot = NGUITools.FindInParents<UIRoot>(UICamera.mainCamera.gameObject);
        float manualSize = 0.0f;
        float physicSize = 0.0f;
        if (mRoot.fitWidth && mRoot.fitHeight)
        {
            if ((float)mRoot.manualWidth / mRoot.manualHeight > 1.5f)  // 1.77778f = 1280/720    1.5f表示iPad和别的移动设备的设计宽高比
            {
                manualSize = mRoot.manualWidth;
                physicSize = Screen.width;
            }
            else
            {
                manualSize = mRoot.manualHeight;
                physicSize = Screen.height;

            }
        }
        else if (mRoot.fitWidth)
        {
            manualSize = mRoot.manualWidth;
            physicSize = Screen.width;
        }
        else if (mRoot.fitHeight)
        {
            manualSize = mRoot.manualHeight;
            physicSize = Screen.height;
        }

        m_fMapBgScreenPhysicWidth = m_mapBgLogicSprite.width * physicSize / manualSize;
        m_fMapBgScreenPhysicHeight = m_mapBgLogicSprite.height * physicSize / manualSize;
        m_fMapBgTxtureScreenPhysicWidth = m_miniMapBgTexture.width * physicSize / manualSize;
        m_fMapBgTxtureScreenPhysicHeight = m_miniMapBgTexture.height * physicSize / manualSize;

    }

    #region  simple get set

    private void SetPanelTitle(string title)
    {
        m_nameAndCoordinate.text = title;
    }

    #endregion

    #region Update
    string m_strMapPlaceName;
    /// <summary>
    /// Only the zone tab does work per frame; the world tab and a missing player skip it.
    /// </summary>
    public override void Update()
    {
        Games.LogicObj.Obj_MainPlayer mainPlayer = Singleton<ObjManager>.GetInstance().MainPlayer;
        if (mainPlayer == null)
            return;

        switch (m_eCurrentPanelIndex)
        {
            case ePanelIndex.ZoneTab:
                // In the editor the pixel sizes are recalculated every frame, which follows
                // changes to the game view size.
                if (EnvUtils.IsUnity_Editor())
                    CalcMapBoardSize();

                if (m_heroArrow != null && m_heroArrow.activeSelf)
                {
                    m_heroArrowTr.localPosition =
                        WorldPositConvertToPanelLocalPosit(mainPlayer.Position.x, mainPlayer.Position.z);

                    // Path dots are removed only while the hero arrow is shown, that is, while the
                    // player is in the mapped scene.
                    RemovePathPointByWalkPass();

                    // The world yaw is negated for the UI z rotation, so the arrow turns in the
                    // same visible direction as the player.
                    float directionAngle = mainPlayer.gameObject.transform.rotation.eulerAngles.y;
                    m_heroArrowTr.rotation = Quaternion.Euler(0f, 0f, -directionAngle);
                }


                break;
            case ePanelIndex.WorldTab:
                break;
        }
    }
    #endregion


    #region new

    public void SwitchZoneTab()
    {

    }
    /// <summary>
    /// Switches to the world tab only if the active right-tab page is named "ZoneTab" or
    /// "WorldTab"; any other name logs an error.
    /// </summary>
    public void SwitchWorldTab()
    {
        string FB_Name = RightTabAttributePage.curActivePage.gameObject.name;
        if (GetTabType(FB_Name) == TabType.InvalidTab)
        {
            LogModule.ErrorLog("MiniMapPanel : SwitchWorldTab () is error TabType .");
            return;
        }
        SetActiveContentPanel(ePanelIndex.WorldTab);
    }

    void SwitchTab(ePanelIndex type)
    {
        SetActiveContentPanel(type);
    }
    public void GoToZoneMap()
    {
        SwitchTab(ePanelIndex.ZoneTab);
    }


    private enum TabType
    {
        InvalidTab = -1,
        ZoneTab ,
        WorldTab
    }

    /// <summary>
    /// Exact, case-sensitive matches on the page object name.
    /// </summary>
    TabType GetTabType(string FB_Name)
    {
        switch (FB_Name)
        {
            case "ZoneTab":
                return TabType.ZoneTab;
            case "WorldTab":
                return TabType.WorldTab;
    
            default:
                return TabType.InvalidTab;
        }
    }


    /// <summary>
    /// Clears the pending world-transfer request flag when the response event arrives.
    /// </summary>
    void WorldTransferRespond()
    {
        GameManager.gameManager.PlayerDataPool.MiniMapData.m_isRequestWorldTrans = false;
    }

    /// <summary>
    /// Places up to three teammates from the server reply.
    /// </summary>
    void UpdateTeamerPosits(GC_RetTeamerPosits vMsg)
    {
        Games.LogicObj.Obj_MainPlayer mainPlayer = Singleton<ObjManager>.GetInstance().MainPlayer;
        if (mainPlayer == null)
            return;

        // A player outside a team hides all slots regardless of the message.
        if (!mainPlayer.IsInTeam())
        {
            HideAllTeamerPoints();
            return;
        }

        // Slots beyond the message length are hidden, and entries beyond the third slot are
        // ignored.
        for (int i = 0; i < m_arrTeamerPoint.Length; i++)
        {
            TeamerPoint point = m_arrTeamerPoint[i];

            if (i < vMsg.Data.Count)
            {
                Shark.TeamerPosits teamerPosit = vMsg.Data[i];

                // Teammates in another scene and the player's own entry stay hidden. Example: two
                // entries with the first being the player show only slot 1.
                if (teamerPosit.SceneId != GameManager.gameManager.RunningScene)
                    point.HideAllIcon();
                else if (teamerPosit.UserGuid == mainPlayer.GUID)
                    point.HideAllIcon();
                else
                {
                    point.transform.localPosition = WorldPositConvertToPanelLocalPosit(teamerPosit.X, teamerPosit.Z);
                    point.ShowIcon(teamerPosit.IsLeader);
                }

            }
            else
                point.HideAllIcon();
        }
    }

    /// <summary>
    /// Handler for Event_UpdateMiniMap; it redraws from the stored path list of m_miniMapData.
    /// </summary>
    void UpdateDrawPath()
    {
        DrawPathPoint(m_miniMapData.m_currentPathVectorPoint);
    }

    public void MonsterTipsMaskOnClick()
    {
        CloseMonsterTipsPanel();
    }

    public void OnClickShowSceneMirror()
    {
        UIManager.ShowUI(UIInfo.InputSceneMirrorPanel);
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
    }

    /// <summary>
    /// Places two circle markers from the FB_ChiJiBase records whose ids are in PlayerDataPool. The
    /// first also drives a shader background. A missing record, or an id of 0 for the first, hides
    /// that marker.
    /// </summary>
    private void InitSuoQuanPanel()
    {
        // GetDataById may return null, and both results are checked below.
        FB_ChiJiBase NowQuan = FB_ChiJiBaseProvider.Instance.GetDataById(
            GameManager.gameManager.PlayerDataPool.ChiJiNowQuanId);
        FB_ChiJiBase NextQuan = FB_ChiJiBaseProvider.Instance.GetDataById(
            GameManager.gameManager.PlayerDataPool.ChiJiNextQuanId);
        Transform QuanVfxTrOne = m_Quan_1.transform;
        // The marker's child is scaled by Radii / 112.5; for example a radius of 225 gives scale
        // 2.
        if (NowQuan != null && NowQuan.Id != 0)        //两个圈
        {
            //设置子特效锁定圈
            QuanVfxTrOne.GetChild(0).localScale = Vector3.one * NowQuan.Radii / 112.5f;
            // The record's PosY is used as the world z coordinate in the conversion.
            QuanVfxTrOne.localPosition = WorldPositConvertToPanelLocalPosit(NowQuan.PosX, NowQuan.PosY);

            m_Quan_1.SetActive(true);
            QuanVfxTrOne.parent.Find("bg").gameObject.SetActive(false);
            // The x offset depends on the number of digits in the id, and later checks override
            // earlier ones: 5 and 12 give -8, 345 gives -6, 1234 gives -4, and 12345 gives -2.
            int VfxBgPosXOffset = -8;
            if (NowQuan.Id / 10 > 0)
            {
                VfxBgPosXOffset = -8;
            }
            if (NowQuan.Id / 100 > 0)
            {
                VfxBgPosXOffset = -6;
            }
            if (NowQuan.Id / 1000 > 0)
            {
                VfxBgPosXOffset = -4;
            }
            if (NowQuan.Id / 10000 > 0)
            {
                VfxBgPosXOffset = -2;
            }
            //设置子特效变暗圈
            Material QuanVfxShader = QuanVfxTrOne.parent.Find("bg").GetComponent<UITexture>().material;
            // The shader receives position and radius divided by 512, with the background hidden
            // while its material values change and shown again afterwards.
            QuanVfxShader.SetFloat(ShaderProp.Point_X_Pos, (NowQuan.PosX + VfxBgPosXOffset) / 512f);
            QuanVfxShader.SetFloat(ShaderProp.Point_Y_Pos, NowQuan.PosY / 512f);
            QuanVfxShader.SetFloat(ShaderProp.Radius, NowQuan.Radii / 512f);
            QuanVfxTrOne.parent.Find("bg").gameObject.SetActive(true);
        }
        else
        {
            QuanVfxTrOne.parent.Find("bg").gameObject.SetActive(false);
            m_Quan_1.SetActive(false);
        }
        if (NextQuan != null)   //一个圈
        {
            // Uses the same scale rule and coordinate mapping as the first marker, without the
            // shader background.
            m_Quan_2.transform.GetChild(0).localScale = Vector3.one * NextQuan.Radii / 112.5f;
            m_Quan_2.transform.localPosition = WorldPositConvertToPanelLocalPosit(NextQuan.PosX, NextQuan.PosY);

            m_Quan_2.SetActive(true);
        }
        else
        {
            m_Quan_2.SetActive(false);
        }
    }

    /// <summary>
    /// Registers seven event handlers, each released in OnDisable, then rebuilds the panel contents
    /// and circles.
    /// </summary>
    public override void OnEnable()
    {

        // Registration comes before InitUIData, so events raised during the rebuild already reach
        // their handlers.
        CEventManager.Instance.RegisterEvent(EEventType.Event_WorldTransferRespond, WorldTransferRespond);
        CEventManager.Instance.RegisterEvent<bool>(EEventType.Event_ChangeMiniMapHeroSign, SetHeroArrowSign);
        CEventManager.Instance.RegisterEvent<GC_RetTeamerPosits>(EEventType.Event_UpdateMiniMapTeamerPosits, UpdateTeamerPosits);
        CEventManager.Instance.RegisterEvent(EEventType.Event_HideAllMiniMapTeamerPoints, HideAllTeamerPoints);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateMiniMap, UpdateDrawPath);
        CEventManager.Instance.RegisterEvent(EEventType.Event_OnOpenMiniMap, SwitchPageBtnOnClick);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateChijiSuoQuan, InitSuoQuanPanel);

        InitUIData();
        InitSuoQuanPanel();
    }
    /// <summary>
    /// Unregisters the same seven handlers registered in OnEnable; OnDestroy also calls this.
    /// </summary>
    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_WorldTransferRespond, WorldTransferRespond);
        CEventManager.Instance.UnRegisterEvent<bool>(EEventType.Event_ChangeMiniMapHeroSign, SetHeroArrowSign);
        CEventManager.Instance.UnRegisterEvent<GC_RetTeamerPosits>(EEventType.Event_UpdateMiniMapTeamerPosits, UpdateTeamerPosits);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_HideAllMiniMapTeamerPoints, HideAllTeamerPoints);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateMiniMap, UpdateDrawPath);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateChijiSuoQuan, InitSuoQuanPanel);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_OnOpenMiniMap, SwitchPageBtnOnClick);

        // Resets the shared MiniMapData scene id to -1 and removes every effect in the group named
        // by EFFECT_NAME_TUTENG.
        GameManager.gameManager.PlayerDataPool.MiniMapData.SceneId = -1;
        EffectManager.Instance.RemoveByGroupName(EFFECT_NAME_TUTENG);
    }
    #endregion
}
