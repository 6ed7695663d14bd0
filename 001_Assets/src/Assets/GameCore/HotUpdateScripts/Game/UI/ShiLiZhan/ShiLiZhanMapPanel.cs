/*
 * Draws a battle map for one scene: a background texture, flag, transfer and ShuJing markers, the
 * player's arrow and a dotted route. It also turns a tap on the map into a move order. Awake picks
 * the scene, binds slot objects, then runs InitSceneData, InitUIData and event registration in
 * that order, because every world-to-map conversion needs the scene sizes and widgets they set up.
 * Route markers are numbered in path order as they are made. Each frame, Update moves the arrow
 * and hides any marker it reaches together with every lower-numbered one. While enabled, events
 * redraw the route, recolor flags or clear the route.
 */
using Games.LogicObj;
using Shark;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ShiLiZhanMapPanel : ComponentBase
{
    public enum ePointType
    {
        PT_NPC = 0,
        PT_MONSTER = 1,
        PT_TRANSFER = 2
    }

    public enum eShowType
    {
        ST_POINT = 0,
        ST_NAME = 1
    }

    private enum TabType
    {
        InvalidTab = -1,
        ZoneTab,
        WorldTab
    }

    private UICommonTitle m_title;
    private GameObject m_heroArrow;
    private GameObject m_zoneMapBg;
    private GameObject m_prfbTruePathPoint;
    private GameObject m_flagPointContainer;
    private GameObject m_transferPointContainer;
    private GameObject m_shujingPointContainer;
    private GameObject m_pathPointContainer;
    private GameObject m_circle1;
    private GameObject m_circle2;
    private UILabel m_redCampNameLabel;
    private UILabel m_blueCampNameLabel;
    private UITexture m_miniMapBgTexture;
    private int m_nSceneId;
    private UISprite m_mapBgLogicSprite;
    private FB_SceneClass m_currentSceneClassData;
    private float m_sceneLogicWidth;
    private float m_sceneLogicHeight;
    private float m_fHalfMapBgLogicWidth;
    private float m_fHalfMapBgLogicHeight;
    private float m_fMapBgScreenPhysicWidth;
    private float m_fMapBgScreenPhysicHeight;
    private float m_fMapBgTxtureScreenPhysicWidth;
    private float m_fMapBgTxtureScreenPhysicHeight;
    /// <summary>
    /// Distance in panel units from the hero arrow under which a route marker counts as reached and
    /// is hidden.
    /// </summary>
    private const float EAT_POINT_RANGE = 15f;
    private MiniMapData m_miniMapData;
    private bool m_isCanClick;
    private Vector2 m_mouseDownPos;
    private int DIFF_X_OF_ZOOM_PANEL;
    private int DIFF_Y_OF_ZOOM_PANEL;
    /// <summary>
    /// Running number that MakePathPoint gives each route marker. DrawPathPoint resets it to 0, so
    /// numbers rise along the route.
    /// </summary>
    private int m_pathPointIndex;
    private PlayerData m_playerData;
    private List<FB_MiniMap> m_lstMinimapData = new List<FB_MiniMap>();
    private List<UISprite> m_lstFlagSprite;
    /// <summary>
    /// World-space gap between filler markers. InitSceneData overwrites it for each scene.
    /// </summary>
    private float PATH_POINT_SPACE = 8f;
    /// <summary>
    /// A last filler marker closer than this to the next route point is skipped.
    /// </summary>
    private float MIN_DIST_BETWEEN_TOW_POINT = 3f;
    private float LAST_POINT_MOD_SCALE = 0.5f;
    /// <summary>
    /// The scene's horizontal logic offset. It is added to world X when mapping onto the texture
    /// and subtracted again when mapping a tap back to world X.
    /// </summary>
    private float m_deltaX = 0;
    /// <summary>
    /// Empty node created in Awake and passed with the path container to the NGUITools helpers that
    /// make and hide markers.
    /// </summary>
    private GameObject itemRoot01;
    private string m_strMapPlaceName;

    private enum EInfoLineType
    {
        Level,
        Defence,
        BlueEquip,
        PurPleEquip,
        Exp
    }

    public override void Awake()
    {
        GameManager.gameManager.PlayerDataPool.MiniMapData.InitShiLiMapData();
        if (MainPlayer == null)
        {
            return;
        }

        itemRoot01 = UIManager.CreateEmptyNode(gameObject);

        // -1 means no scene was stored, so the panel shows the running scene. OnDisable writes -1
        // back after each use.
        int nSceneId = GameManager.gameManager.PlayerDataPool.MiniMapData.SceneId;
        if (nSceneId == -1)
        {
            nSceneId = GameManager.gameManager.RunningScene;
        }

        // Order matters here. SetAttributes binds the objects the next calls use. InitSceneData
        // sets m_mapBgLogicSprite, which InitUIData measures. SetMapData inside InitUIData loads
        // the scene sizes that every marker position divides by.
        SetAttributes();
        InitSceneData(nSceneId);
        InitUIData();

        // Handlers are registered only after the flag sprite list and the containers exist, since
        // UpdateFlag and the path handlers use them.
        OnEnable();
        CreateUpdateTimer(UpdateTimerType.FRAME);
    }

    private void SetAttributes()
    {
        AttributeList att = GetAttrList();
        // Slots 0 to 12 of the attribute list must hold these objects in this order, and slots 9
        // to 11 must carry the components read from them.
        m_heroArrow = att.m_lstGameObj[0];
        m_zoneMapBg = att.m_lstGameObj[1];
        m_prfbTruePathPoint = att.m_lstGameObj[2];
        m_flagPointContainer = att.m_lstGameObj[3];
        m_transferPointContainer = att.m_lstGameObj[4];
        m_shujingPointContainer = att.m_lstGameObj[5];
        m_pathPointContainer = att.m_lstGameObj[6];
        m_circle1 = att.m_lstGameObj[7];
        m_circle2 = att.m_lstGameObj[8];
        m_redCampNameLabel = att.m_lstGameObj[9].GetComponent<UILabel>();
        m_blueCampNameLabel = att.m_lstGameObj[10].GetComponent<UILabel>();
        m_miniMapBgTexture = att.m_lstGameObj[11].GetComponent<UITexture>();

        m_title = CheckAndAddComp<UICommonTitle>(att.m_lstGameObj[12], true);
        m_title.Init(306, true, false, MONEYTYPE.GOLD_BIND, MONEYTYPE.MONEYTYPE_NULL, MONEYTYPE.DIAMOND,
           MONEYTYPE.TIPS);
    }

    Games.LogicObj.Obj_MainPlayer MainPlayer
    {
        get
        {
            return ObjManager.GetInstance().MainPlayer;
        }
    }

    private void SetHeroArrowSign(bool isFlying)
    {

    }

    public void InitSceneData(int nSceneId)
    {
        m_playerData = GameManager.gameManager.PlayerDataPool;
        m_isCanClick = true;
        m_miniMapData = GameManager.gameManager.PlayerDataPool.MiniMapData;
        m_nSceneId = nSceneId;
        m_currentSceneClassData = FB_SceneClassProvider.Instance.GetDataById(m_nSceneId);

        // Filler spacing scales with scene width. For example, a width of 512 gives 512 / 256 * 5
        // = 10 world units.
        PATH_POINT_SPACE = m_currentSceneClassData.Width / 256f * 5f;

        m_strMapPlaceName = m_currentSceneClassData.Name;

        // 大地图上中心地图的偏移调整
        m_zoneMapBg.transform.localPosition += new Vector3(m_currentSceneClassData.MiniMapXOffset, m_currentSceneClassData.MiniMapYOffset);

        // The offset above is added to the current position rather than assigned, so each call to
        // InitSceneData shifts the background again. Taps on the background are handled by
        // LittleMapPanelOnClick.
        UIEventListener.Get(m_zoneMapBg).onClick = LittleMapPanelOnClick;

        //修正摄影棚宽度
        SetContainerSize();
    }

    private GuildManager GuildManager
    {
        get
        {
            return GameManager.gameManager.GuildManager;
        }
    }

    /// <summary>
    /// Must run after InitSceneData, whose container sizing and background sprite it depends on.
    /// </summary>
    private void InitUIData()
    {
        //阵营名称
        if (GameManager.gameManager.PlayerDataPool.GuildId == GuildManager.GuildBattle.RedGuildGuid)
        {
            // Which dictionary string each camp label gets depends on whether the player's guild
            // is the battle's red guild. Otherwise the two strings swap.
            m_redCampNameLabel.text = StrDictionary.GetClientDictionaryString(1667033);
            m_blueCampNameLabel.text = StrDictionary.GetClientDictionaryString(1667034);
        }
        else
        {
            m_redCampNameLabel.text = StrDictionary.GetClientDictionaryString(1667034);
            m_blueCampNameLabel.text = StrDictionary.GetClientDictionaryString(1667033);
        }

        // The arrow and its first circle appear only when the shown scene is the running one,
        // since the player's position belongs to that scene.
        m_heroArrow.SetActive(GameManager.gameManager.RunningScene == m_nSceneId); //主角的箭头

        if (m_heroArrow.activeSelf)
        {
            m_circle1.SetActive(true); //显示第一个scaleup动画
        }

        // Depends on SetContainerSize having set m_mapBgLogicSprite, and returns early without it.
        CalcMapBoardSize();

        SetMapData();

        // Half the size gap between the texture and the background sprite, using integer
        // arithmetic. For example, a 1024 texture over an 800 sprite gives 112.
        DIFF_X_OF_ZOOM_PANEL = (m_miniMapBgTexture.width - m_mapBgLogicSprite.width) / 2;
        DIFF_Y_OF_ZOOM_PANEL = (m_miniMapBgTexture.height - m_mapBgLogicSprite.height) / 2;

        if (MainPlayer != null)
        {
            SetHeroArrowSign(MainPlayer.IsFlying);

        }

        // Without an active auto search the stored path is cleared, so a later Event_UpdateMiniMap
        // redraw finds nothing to draw.
        if (GameManager.gameManager.AutoSearch.IsAutoSearching)
        {
            DrawPathPoint(m_miniMapData.m_currentPathVectorPoint);
        }
        else
        {
            m_miniMapData.m_currentPathVectorPoint.Clear();
        }

        // These run after SetMapData because their positions divide by the scene sizes it loads.
        InitFlags();
        InitTransferPoints();
        InitShuJingPoints();
    }

    void InitFlags()
    {
        // Flag child i reads two consecutive client-config entries as world X and Z: child 0 uses
        // ids 2009 and 2010, and child 1 uses 2011 and 2012. A child whose X entry is missing
        // keeps its prefab position.
        int nChildCount = m_flagPointContainer.transform.childCount;
        m_lstFlagSprite = new List<UISprite>();

        GameObject go;
        int nFlagDataId = 2009;
        FB_ClientConfig configX = null;
        FB_ClientConfig configZ = null;
        for (int i = 0; i < nChildCount; i++)
        {
            configX = FB_ClientConfigProvider.Instance.GetDataById(nFlagDataId + i * 2);
            configZ = FB_ClientConfigProvider.Instance.GetDataById(nFlagDataId + i * 2 + 1);
            go = m_flagPointContainer.transform.GetChild(i).gameObject;
            m_lstFlagSprite.Add(go.GetComponent<UISprite>());
            if (configX != null)
            {
                go.transform.localPosition = WorldPositConvertToPanelLocalPosit(configX.Param, configZ.Param);
            }
        }
        // Sprites are collected for every child first, because UpdateFlag colors them by index.
        UpdateFlag();
    }

    private IEnumerator DelayToShowNextCircle2()
    {
        yield return new WaitForSeconds(0.4f);
        m_circle2.SetActive(true);
    }

    private void SetMapData()
    {
        // Re-reads the scene row and caches its logic width, height and horizontal offset, which
        // every marker conversion uses.
        m_currentSceneClassData = FB_SceneClassProvider.Instance.GetDataById(m_nSceneId);
        m_sceneLogicWidth = m_currentSceneClassData.SceneMapLogicWidth;
        m_sceneLogicHeight = m_currentSceneClassData.SceneMapLogicHeight;
        m_deltaX = m_currentSceneClassData.SceneMapLogicDeltaX;

        // 加载地图背景图
        GameManager.gameManager.ABManager.AddLoadTask(new TexutrueLoadTask(m_currentSceneClassData.SceneMapTexture,
            m_miniMapBgTexture));

        // 加载npc数据

        LoadSceneData();
    }

    private void LoadSceneData()
    {
        // Rebuilds m_lstMinimapData with only the minimap rows whose Scene equals the shown scene.
        // The list is cleared first, so repeated calls do not duplicate rows.
        m_lstMinimapData.Clear();
        List<FB_MiniMap> vSceneNpcData = FB_MiniMapProvider.Instance.ListData;
        for (int i = 0; i < vSceneNpcData.Count; i++)
        {
            if (vSceneNpcData[i].Scene == m_nSceneId)
            {
                m_lstMinimapData.Add(vSceneNpcData[i]);
            }
        }
    }

    private void DrawNpcPoints()
    {
    }

    /// <summary>
    /// 世界位置转换成小地图本地位置
    /// surface 基于UIPanel的矩形中心
    /// </summary>
    private Vector3 WorldPositConvertToPanelLocalPosit(float worldX, float worldZ)
    {
        // Maps world X (shifted by m_deltaX) and world Z proportionally onto the texture, then
        // moves the origin from the corner to the texture centre. With a 512-wide texture, logic
        // width 256 and deltaX 0, world X 128 gives 512 * 128 / 256 = 256, and -256 + 256 = 0,
        // which is the centre.
        float toPanelLocalX = m_miniMapBgTexture.width * (worldX + m_deltaX) / m_sceneLogicWidth;
        float toPanelLocalY = m_miniMapBgTexture.height * worldZ / m_sceneLogicHeight;

        return new Vector3(-m_miniMapBgTexture.width * 0.5f + toPanelLocalX, -m_miniMapBgTexture.height * 0.5f + toPanelLocalY, 0);
    }

    private void InitTransferPoints()
    {
        // Children 0 and 1 take the two red transfer positions, and children 2 and 3 the two blue
        // ones. Each Vector2 holds world X in x and world Z in y.
        int nChildCount = m_transferPointContainer.transform.childCount;

        Vector2 vPos = Vector2.zero;
        for (int i = 0; i < nChildCount; i++)
        {
            switch (i)
            {
                case 0:
                    vPos = m_miniMapData.m_redTransPos_1;
                    break;
                case 1:
                    vPos = m_miniMapData.m_redTransPos_2;
                    break;
                case 2:
                    vPos = m_miniMapData.m_blueTransPos_1;
                    break;
                case 3:
                    vPos = m_miniMapData.m_blueTransPos_2;
                    break;
                default:
                    break;
            }

            GameObject go = m_transferPointContainer.transform.GetChild(i).gameObject;
            go.transform.localPosition = WorldPositConvertToPanelLocalPosit(vPos.x, vPos.y);
        }
    }

    private void InitShuJingPoints()
    {
        // Child 0 takes the red ShuJing position and every other child the blue one. As with
        // transfers, y holds world Z.
        int nChildCount = m_shujingPointContainer.transform.childCount;
        float fWorldX;
        float fWorldZ;
        for (int i = 0; i < nChildCount; i++)
        {
            if (i == 0)
            {
                fWorldX = m_miniMapData.m_redShuiJingPos.x;
                fWorldZ = m_miniMapData.m_redShuiJingPos.y;
            }
            else
            {
                fWorldX = m_miniMapData.m_blueShuiJingPos.x;
                fWorldZ = m_miniMapData.m_blueShuiJingPos.y;
            }

            GameObject go = m_shujingPointContainer.transform.GetChild(i).gameObject;
            go.transform.localPosition = WorldPositConvertToPanelLocalPosit(fWorldX, fWorldZ);
        }
    }
    private void SetContainerSize()
    {
        // Sizes the background's collider, the transfer container and the path container to the
        // background sprite, so taps and markers share its area. Both containers are centred at
        // local zero.
        m_mapBgLogicSprite = m_zoneMapBg.GetComponent<UISprite>();
        BoxCollider bCollider = m_zoneMapBg.GetComponent<BoxCollider>();
        bCollider.size = new Vector3(m_mapBgLogicSprite.width, m_mapBgLogicSprite.height, 1);
        bCollider.transform.localPosition = m_zoneMapBg.transform.localPosition;

        UISprite flagContainerSprite = m_transferPointContainer.GetComponent<UISprite>();
        flagContainerSprite.width = m_mapBgLogicSprite.width;
        flagContainerSprite.height = m_mapBgLogicSprite.height;
        flagContainerSprite.transform.localPosition = Vector3.zero;

        UISprite patheContainerSprite = m_pathPointContainer.GetComponent<UISprite>();
        patheContainerSprite.width = m_mapBgLogicSprite.width;
        patheContainerSprite.height = m_mapBgLogicSprite.height;
        patheContainerSprite.transform.localPosition = Vector3.zero;

        // Sprite width and height are ints, so halving truncates. For example, 801 gives 400.
        m_fHalfMapBgLogicWidth = m_mapBgLogicSprite.width / 2;
        m_fHalfMapBgLogicHeight = m_mapBgLogicSprite.height / 2;
    }

    public void EmptyClick()
    {
        MessageTipManager.ShowTips(11207);
    }

    private void LittleMapPanelOnClick(GameObject go)
    {
        // This is the inverse of WorldPositConvertToPanelLocalPosit. The tap, measured from the
        // texture's bottom-left corner, is scaled to logic units and the offset removed. With a
        // 512-wide texture, logic width 256 and deltaX 10, a tap at 256 gives 128 - 10 = 118.
        Vector2 v2 = GetTouchPoint(m_miniMapBgTexture);
        float fTargetX = m_sceneLogicWidth * v2.x / m_miniMapBgTexture.width;
        float fTargetZ = m_sceneLogicHeight * v2.y / m_miniMapBgTexture.height;

        fTargetX -= m_deltaX;
        // Clamping keeps the target inside the scene's logic bounds when a tap lands on parts of
        // the texture outside them.
        fTargetX = Mathf.Clamp(fTargetX, -m_deltaX , m_sceneLogicWidth- m_deltaX);
        fTargetZ = Mathf.Clamp(fTargetZ, 0, m_sceneLogicHeight);

        PlayerMoveTo(fTargetX, fTargetZ);
    }

    private void PlayerMoveTo(float fTargetX, float fTargetZ)
    {
        // The route is drawn only when StartShiLiMoveTo returns true, using the path points it
        // left in m_currentPathVectorPoint.
        if (m_miniMapData.StartShiLiMoveTo(fTargetX, fTargetZ))
        {
            DrawPathPoint(m_miniMapData.m_currentPathVectorPoint);
        }
    }
   
    private Vector2 GetTouchPoint(UIWidget vWidget)
    {
        // Moves the world hit point of the last UI raycast into the widget's local space, then
        // adds half the widget size. This way the widget centre maps to (width/2, height/2).
        Vector3 vTouchPointOfWorldSpace = UICamera.lastHit.point;
        Matrix4x4 vWordToLocal = vWidget.transform.worldToLocalMatrix;
        Vector3 vTouchPointOfLocalSpace = vWordToLocal.MultiplyPoint(vTouchPointOfWorldSpace);

        return new Vector2(vTouchPointOfLocalSpace.x + vWidget.width / 2.0f, vTouchPointOfLocalSpace.y + vWidget.height / 2.0f);
    }

    public void OnDragStart()
    {

    }

    public void OnDragMove()
    {

    }

    public void OnDragEnd()
    {
    }

    public void AutoSelectTargetOnEnd(params object[] objects)
    {
        if (MainPlayer == null)
        {
            return;
        }

        // Only monster or untyped targets are selected. The first scene-NPC row whose Id matches
        // the stored selected id supplies the DataID passed to SelectNcp.
        if (m_miniMapData.m_targetType == MiniMapData.eZoneTargetType.ZTT_MONSTER || m_miniMapData.m_targetType == MiniMapData.eZoneTargetType.ZTT_NONE)
        {
            // monster
            List<FB_SceneNpc> sceneNpcList = FB_SceneNpcProvider.Instance.ListData;
            for (int i = 0; i < sceneNpcList.Count; i++)
            {
                if (sceneNpcList[i].Id == m_miniMapData.m_selectedNpcId)
                {
                    MainPlayer.SelectNcp(sceneNpcList[i].DataID);
                    break;
                }
            }
        }
    }

    private GameObject MakePathPoint(Vector3 pos, float angle, bool isLast)
    {
        // Gets a marker from the prefab under the path container and draws it one depth above the
        // container so it shows on top.
        GameObject go = NGUITools.GetChild(m_pathPointContainer.gameObject, itemRoot01, m_prfbTruePathPoint);
        CheckAndAddComp<TruePathPointData>(go, true);
        go.GetComponent<UIWidget>().depth = m_pathPointContainer.GetComponent<UIWidget>().depth + 1;
        // Only the world X and Z are used, so the point's height is dropped.
        go.transform.localPosition = WorldPositConvertToPanelLocalPosit(pos.x, pos.z);
        go.transform.rotation = Quaternion.Euler(0.0f, 0.0f, angle);

        // The end marker is named 10000 plus its index, which ranks it above every ordinary
        // marker, so reaching it hides all the rest. It hides the arrow sprite, shows its
        // EndSprite child and stays unrotated.
        if (isLast)
        {
            go.name = (10000 + m_pathPointIndex).ToString();
            UISprite s = go.GetComponent<UISprite>();
            s.enabled = false;

            Transform tr = go.transform.Find("EndSprite");
            tr.gameObject.SetActive(true);
            go.transform.rotation = Quaternion.Euler(0.0f, 0.0f, 0);
        }
        else
        {
            // Ordinary markers show the arrow sprite turned along the route and are named by their
            // plain index, which RemovePathPointByWalkPass parses.
            UISprite s = go.GetComponent<UISprite>();
            s.enabled = true;
            Transform tr = go.transform.Find("EndSprite");
            tr.gameObject.SetActive(false);
            go.name = m_pathPointIndex.ToString();
        }

        m_pathPointIndex++;
        return go;
    }

    private void DrawPathPoint(List<Vector3> list)
    {
        // A null or empty list, or a missing main player, leaves the existing markers untouched.
        if (list == null || list.Count == 0)
        {
            return;
        }

        if (MainPlayer == null)
        {
            return;
        }

        // Previous markers are hidden and numbering restarts at 0, so numbers rise from the
        // player's end of the route to the destination.
        NGUITools.HideChildren(m_pathPointContainer, itemRoot01);

        Vector3 prevPoint = Vector3.zero;
        Vector3 curPoint = Vector3.zero;
        Vector3 nextPoint = Vector3.zero;
        m_pathPointIndex = 0;

        if (list.Count > 1)
        {
            // When the list holds fewer points than m_miniMapData.m_intPathCount, fillers are
            // added from the player's position to the first point. Otherwise the route starts at
            // list[0].
            if (list.Count < m_miniMapData.m_intPathCount)
            {
                //自己位置到第一个路径点的特殊处理
                PatchPoints(MainPlayer.ObjTransform.position, list[0], list.Count == 1);
            }

            // 逐个画点
            for (int i = 0; i < list.Count; i++)
            {
                curPoint = list[i];
                bool isLast;
                float deltaX, deltaZ;
                // Each point faces the next point, and the last point faces away from the point
                // before it.
                if (i != list.Count - 1)
                {
                    isLast = false;
                    nextPoint = list[i + 1];
                    deltaX = nextPoint.x - curPoint.x;
                    deltaZ = nextPoint.z - curPoint.z;
                }
                else
                {
                    isLast = true;
                    deltaX = curPoint.x - prevPoint.x;
                    deltaZ = curPoint.z - prevPoint.z;
                }
                // Atan2 gives -180 to 180 degrees measured from +X toward +Z, and adding 360 then
                // taking the remainder maps this to 0 to 360. For example, a step of (0, -1) gives
                // -90 + 360 = 270.
                float angle = (Mathf.Atan2(deltaZ, deltaX) * Mathf.Rad2Deg + 360) % 360;
                MakePathPoint(curPoint, angle, isLast);

                // Fillers toward the next point are made right after this point, so their numbers
                // fall between the two points' numbers.
                if (i != list.Count - 1)
                {
                    PatchPoints(curPoint, nextPoint, i + 1 == list.Count - 1);
                }
                prevPoint = curPoint;
            }
        }
        else
        {
            // With a single point, the end marker faces away from the player and is made before
            // the fillers leading to it. Its 10000-based name still ranks above them.
            nextPoint = list[0];
            float deltaX = nextPoint.x - MainPlayer.ObjTransform.position.x;
            float deltaZ = nextPoint.z - MainPlayer.ObjTransform.position.z;
            float angle = (Mathf.Atan2(deltaZ, deltaX) * Mathf.Rad2Deg + 360) % 360;
            MakePathPoint(nextPoint, angle, true);
            PatchPoints(MainPlayer.ObjTransform.position, nextPoint, true);
        }

    }

    private void PatchPoints(Vector3 currentPoint, Vector3 nextPoint, bool isNextPointLastPoint)
    {
        Vector3 vDir = Vector3.zero;

        // The filler count rounds the 2D distance divided by PATH_POINT_SPACE to the nearest whole
        // number. With spacing 8 and distance 30, the remainder 6 is at least 4, so 3 + 1 = 4
        // fillers. A distance of 3 gives none.
        float fDist01 = MyUtility.GetDistance2D(new Vector3(currentPoint.x, 0, currentPoint.z), new Vector3(nextPoint.x, 0, nextPoint.z));
        float patchMod = fDist01 % PATH_POINT_SPACE; //求余
        int intAdd = 0;
        if (patchMod >= PATH_POINT_SPACE * 0.5f)
        {
            intAdd = 1;
        }

        int nPointCount01 = (int)(fDist01 / PATH_POINT_SPACE) + intAdd;//最后一点
        vDir = (nextPoint - currentPoint).normalized;
        Vector3 patchPos = Vector3.zero;

        Vector3 oldPoint = currentPoint;
        float deltaX = nextPoint.x - currentPoint.x;
        float deltaZ = nextPoint.z - currentPoint.z;
        // Every filler between the two points shares this one heading.
        float angle = (Mathf.Atan2(deltaZ, deltaX) * Mathf.Rad2Deg + 360) % 360;

        // In the example, fillers sit 0, 8 and 16 from currentPoint, and the first lands on
        // currentPoint itself. The last goes halfway from the previous filler to nextPoint, at 16
        // + 7 = 23, and is dropped if that leaves it within MIN_DIST_BETWEEN_TOW_POINT of
        // nextPoint.
        for (int i = 0; i < nPointCount01; i++)
        {
            if (i == nPointCount01 - 1)//最后一个点
            {
                patchPos = oldPoint + vDir * (MyUtility.GetDistance2D(oldPoint, nextPoint) * 0.5f);
                if (MyUtility.GetDistance2D(patchPos, nextPoint) < MIN_DIST_BETWEEN_TOW_POINT)
                {
                    continue;
                }
            }
            else
            {
                patchPos = currentPoint + vDir * (PATH_POINT_SPACE * i);
            }
            MakePathPoint(patchPos, angle, false);
            oldPoint = patchPos;
        }
    }

    private void SetMonsterPointSelected(GameObject vGo, bool bSelected)
    {
        Transform tr = vGo.transform.Find("Point");
        tr.gameObject.SetActive(bSelected);
    }

    /// <summary>
    /// A null label is ignored. Otherwise the color comes from one of two client dictionary
    /// strings, chosen by nEnough.
    /// </summary>
    public static void SetLabelColorByEnough(UILabel label, bool nEnough)
    {
        if (label == null)
        {
            return;
        }

        string vColorStr = "";

        if (nEnough)
        {
            vColorStr = StrDictionary.GetClientDictionaryString(3737);
            label.color = UIManager.Instance().getColorByString(vColorStr);
        }

        else
        {
            vColorStr = StrDictionary.GetClientDictionaryString(3717);
            label.color = UIManager.Instance().getColorByString(vColorStr);
        }
    }

    /// <summary>
    /// Called each frame from Update. It snapshots the container's children, then hides each marker
    /// within EAT_POINT_RANGE of the hero arrow together with all markers numbered below it, which
    /// is the stretch already behind the player.
    /// </summary>
    private void RemovePathPointByWalkPass()
    {
        if (m_pathPointContainer == null)
        {
            return;
        }

        GameObject go;
        System.Collections.ArrayList al = new System.Collections.ArrayList();
        for (int i = 0; i < m_pathPointContainer.transform.childCount; i++)
        {
            go = m_pathPointContainer.transform.GetChild(i).gameObject;
            al.Add(go);
        }
        bool restart = true;
        while (restart)
        {
            restart = false;
            for (int i = 0; i < al.Count; i++)
            {
                go = al[i] as GameObject;
                if ((Vector3.Distance(m_heroArrow.transform.localPosition, go.transform.localPosition) < EAT_POINT_RANGE))
                {
                    //删除经过的点
                    int index = int.Parse(go.name);
                    NGUITools.HideChild(itemRoot01, go);
                    al.RemoveAt(i);
                    // If lower markers were also removed, the list has shifted, so the scan
                    // restarts. Otherwise stepping i back re-checks the element that moved into
                    // this slot. Every restart follows a removal, so the loop ends.
                    if (RemovePassOverPoint(al, index))
                    {
                        restart = true;
                        break;
                    }
                    else
                    {
                        i--;
                    }
                }
            }
        }
        al.Clear();
        al = null;
    }

    private bool RemovePassOverPoint(System.Collections.ArrayList arr, int currentIndex)
    {
        // Hides and removes every marker numbered below currentIndex and returns whether any were
        // removed. i is stepped back after each RemoveAt so the next element is not skipped.
        if (arr == null || arr.Count == 0)
        {
            return false;
        }

        GameObject go;
        bool ret = false;
        for (int i = 0; i < arr.Count; i++)
        {
            go = arr[i] as GameObject;
            if (int.Parse(go.name) < currentIndex)
            {
                ret = true;
                NGUITools.HideChild(itemRoot01, go);
                arr.RemoveAt(i);
                i--;
            }
        }
        return ret;
    }

    /// <summary>
    /// Returns radians measured from +Z toward +X, unlike the +X-based degrees in DrawPathPoint.
    /// For example, (1, 0, 0) gives π/2.
    /// </summary>
    public static float GetDirFromVector(Vector3 vect)
    {
        return Mathf.Atan2(vect.x, vect.z);
    }



    private IEnumerator RestoreClickState()
    {
        yield return new WaitForSeconds(2);
        m_isCanClick = true;
    }

    private List<FB_MiniMap> GetTargetListByType(MiniMapData.eZoneTargetType type)
    {
        List<FB_MiniMap> retList = new List<FB_MiniMap>();
        for (int i = 0; i < m_lstMinimapData.Count; i++)
        {
            if (m_lstMinimapData[i].Type == (int)type)
            {
                retList.Add(m_lstMinimapData[i]);
            }
        }

        return retList;
    }

    /// <summary>
    /// Converts the background sprite and texture sizes from NGUI logic units to screen pixels,
    /// using the UIRoot's scale along one axis.
    /// </summary>
    private void CalcMapBoardSize()
    {
        if (m_mapBgLogicSprite == null)
        {
            return;
        }

        UIRoot r = NGUITools.FindInParents<UIRoot>(UICamera.mainCamera.gameObject);
        float fCalcedLogicScreenWidht = 0.0f;
        float fScreenPhysicWidth = 0;

        // When both fit flags are set, a manual aspect above 1.5 scales by width and anything else
        // by height. A single fit flag uses its own axis.
        if (r.fitWidth && r.fitHeight)
        {
            if ((float)r.manualWidth / r.manualHeight > 1.5)
            {
                fCalcedLogicScreenWidht = r.manualWidth;
                fScreenPhysicWidth = Screen.width;
            }
            else
            {
                fCalcedLogicScreenWidht = r.manualHeight;
                fScreenPhysicWidth = Screen.height;
            }
        }
        else if (r.fitWidth)
        {
            fCalcedLogicScreenWidht = r.manualWidth;
            fScreenPhysicWidth = Screen.width;
        }
        else if (r.fitHeight)
        {
            fCalcedLogicScreenWidht = r.manualHeight;
            fScreenPhysicWidth = Screen.height;
        }

        // Width and height both use the same factor. For example, a manual width of 1280 on a
        // 1920-pixel screen gives 1.5, so a 400-unit sprite becomes 600 pixels.
        m_fMapBgScreenPhysicWidth = m_mapBgLogicSprite.width * fScreenPhysicWidth / fCalcedLogicScreenWidht;
        m_fMapBgScreenPhysicHeight = m_mapBgLogicSprite.height * fScreenPhysicWidth / fCalcedLogicScreenWidht;
        m_fMapBgTxtureScreenPhysicWidth = m_miniMapBgTexture.width * fScreenPhysicWidth / fCalcedLogicScreenWidht;
        m_fMapBgTxtureScreenPhysicHeight = m_miniMapBgTexture.height * fScreenPhysicWidth / fCalcedLogicScreenWidht;
    }


    public override void Update()
    {
        Obj_MainPlayer player = MainPlayer;
        if (player == null)
        {
            return;
        }

        //实时更新主角箭头位置
        if (m_heroArrow != null && m_heroArrow.activeSelf)
        {
            // Only while the arrow is shown does it follow the player's X/Z on the map, hide
            // reached markers and turn.
            m_heroArrow.transform.localPosition = WorldPositConvertToPanelLocalPosit(player.Position.x, player.Position.z);

            RemovePathPointByWalkPass();
            float angle = player.gameObject.transform.rotation.eulerAngles.y;
            // The player's yaw is negated because a positive Y rotation turns clockwise seen from
            // above, while a positive Z rotation on the UI turns counter-clockwise.
            m_heroArrow.transform.rotation = Quaternion.Euler(0, 0, -angle);
        }
    }

    private void UpdateDrawPath()
    {
        // Handler for Event_UpdateMiniMap, which redraws from the stored path.
        DrawPathPoint(m_miniMapData.m_currentPathVectorPoint);
    }

    private void UpdateFlag()
    {
        // Each FlagCamp value picks one of the three sprite names (0 white, 1 red, 2 blue), and
        // the i-th value colors the i-th flag child collected in InitFlags.
        List<int> lstFlagState = GuildManager.GuildBattle.FlagCamp;
        int nFlagCount = lstFlagState.Count;
        string[] lstState = new string[] { "gb_mpflag_white", "gb_mpflag_red", "gb_mpflag_blue" };
        for (int i = 0; i < nFlagCount; i++)
        {
            m_lstFlagSprite[i].spriteName = lstState[lstFlagState[i]];
        }
    }

    private void ClearPathPoints()
    {
        // Handler for Event_ClearPathPoints. It hides the markers but leaves the stored path as it
        // is.
        NGUITools.HideChildren(m_pathPointContainer, itemRoot01);
    }

    public override void OnEnable()
    {

        // These four handlers are removed again in OnDisable, so the registrations here and there
        // must stay paired.
        CEventManager.Instance.RegisterEvent<bool>(EEventType.Event_ChangeMiniMapHeroSign, SetHeroArrowSign);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateMiniMap, UpdateDrawPath);
        CEventManager.Instance.RegisterEvent(EEventType.Event_GuildBattleFlagStateChange, UpdateFlag);
        CEventManager.Instance.RegisterEvent(EEventType.Event_ClearPathPoints, ClearPathPoints);
    }

    public override void OnDisable()
    {

        CEventManager.Instance.UnRegisterEvent<bool>(EEventType.Event_ChangeMiniMapHeroSign, SetHeroArrowSign);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateMiniMap, UpdateDrawPath);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_GuildBattleFlagStateChange, UpdateFlag);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_ClearPathPoints, ClearPathPoints);

        // Resets the stored scene so the next Awake falls back to the running scene.
        GameManager.gameManager.PlayerDataPool.MiniMapData.SceneId = -1;

        EffectManager.Instance.RemoveByGroupName("HeroArrowEffect");
        EffectManager.Instance.RemoveByGroupName("TargetPointEffect");
    }

    public override void OnDestroy()
    {
        // Reuses OnDisable, so destroying the panel also unregisters the handlers and resets the
        // scene id.
        OnDisable();
    }
}
