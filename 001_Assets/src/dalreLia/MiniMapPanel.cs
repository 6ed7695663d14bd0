/*
 * Shows a scene's zone map and a world map of scenes, and sends the player toward whatever is
 * clicked on them. Awake first takes widget references from the attribute list, then loads the
 * scene's table rows, sizes the marker containers and draws the markers. Every marker, the hero
 * arrow and the path dots are placed through WorldPositConvertToPanelLocalPosit, so SetMapData
 * must set the scene size and X offset before anything is drawn. A click on the map, or the Go
 * button, builds an auto-search path and lays dotted points along it, and Update hides those
 * points as the hero arrow passes them. Events registered in OnEnable bring teamer positions, path
 * redraws and totem changes into the panel; OnDisable removes them and resets the pending scene
 * id.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Games.GlobeDefine;
using Games.LogicObj;
using GUIPackage;
using Shark;
using UnityEngine;

/// <summary>
/// Panel component that owns both map tabs, the target list, the monster tips box and the layer
/// chooser; all of its state lives in the fields below.
/// </summary>
public class MiniMapPanel : ComponentBase
{
	private GameObject m_btnClose;
	private GameObject m_plnZone;
	private GameObject m_plnWorld;
	private UIScrollView m_scrollView;
	private GameObject m_updateArrow;
	private GameObject m_downdateArrow;
	private UIGrid m_gridZoneTargets;
	private GameObject m_prfbTargetItemObj;
	private GameObject m_heroArrow;
	private Transform m_heroArrowTr;
	private GameObject m_zoneMapBg;
	private GameObject m_prfbTruePathPoint;
	private GameObject m_prfbNpcPoint;
	private GameObject m_prfbChiefMonsterPoint;
	private GameObject m_prfbTransfer;
	private GameObject m_monsterPointContainer;
	private Transform m_monsterPointContainerTr;
	private GameObject m_npcPointContainer;
	private GameObject m_teamerPointContainer;
	private GameObject m_transferPointContainer;
	private GameObject m_pathPointContainer;
	private Transform m_pathPointContainerTr;
	private GameObject m_locationSprite;
	private GameObject m_sceneBtnContainer;
	private UITexture m_worldMapBgTexture;
	private GameObject m_targetTabBtnContainer;
	private GameObject RightTabBtns;
	private GameObject m_changeToWorldBtn;
	private GameObject m_returnToZoneBtn;
	private GameObject m_BtnGoSceneMirror;
	private GameObject m_monsterTipsPanel;
	private UILabel m_recommendLevelNameLabel;
	private UILabel m_recommendLevelValueLabel;
	private UILabel m_recommendDefenceNameLabel;
	private UILabel m_recommendDefenceValueLabel;
	private UIGrid m_monsterInfoGrid;
	private GameObject m_prfbInfoLine;
	private UISprite m_monsterTipsMainBg;
	private UISprite m_monsterTipsSubBg;
	private BoxCollider m_monsterTipsBoxCollider;
	private GameObject m_circle1;
	private GameObject m_circle2;
	private UIScrollView m_worldMapScrollView;
	private UIAttributePage RightTabAttributePage;
	private UITexture m_miniMapBgTexture;
	private UILabel m_nameAndCoordinate;
	private GameObject itemRoot01;
	private GameObject itemRoot02;
	private GameObject itemRoot03;
	private GameObject itemRoot04;
	private GameObject itemRoot05;
	private GameObject itemRoot06;
	private UILabel m_MapLabel;
	/// <summary>
	/// Which content panel is shown; it also indexes m_arrPanels, and Update does nothing while the
	/// world tab is active.
	/// </summary>
	private ePanelIndex m_eCurrentPanelIndex;
	private GameObject[] m_arrPanels;
	/// <summary>
	/// Last target type drawn. SetZoneTargetType compares against it and returns early on a repeat,
	/// so InitUIData resets it to ZIT_NONE to force the first rebuild.
	/// </summary>
	private MiniMapData.eZoneTargetType m_eCurrentZoneTargetType;
	private bool m_bOnShow;
	private int m_nSceneId;
	/// <summary>
	/// The UITexture on m_zoneMapBg, set in SetContainerSize. Its width and height are the visible
	/// map viewport, and FocusOnHero and the container sizes depend on them.
	/// </summary>
	private UITexture m_mapBgLogicSprite;
	private FB_SceneClass m_currentSceneClassData;
	/// <summary>
	/// Scene size in world units and the X shift from the scene table, set in SetMapData and used
	/// by both the world-to-panel conversion and the click-to-world conversion.
	/// </summary>
	private float m_sceneLogicWidth;
	private float m_sceneLogicHeight;
	private float m_deltaX;
	private float m_fHalfMapBgLogicWidth;
	private float m_fHalfMapBgLogicHeight;
	/// <summary>
	/// Viewport and map texture sizes in screen pixels, scaled from UI units by CalcMapBoardSize.
	/// </summary>
	private float m_fMapBgScreenPhysicWidth;
	private float m_fMapBgScreenPhysicHeight;
	private float m_fMapBgTxtureScreenPhysicWidth;
	private float m_fMapBgTxtureScreenPhysicHeight;
	/// <summary>
	/// Panel-unit radius around the hero arrow inside which a path point counts as walked over and
	/// is hidden.
	/// </summary>
	private const float EAT_POINT_RANGE = 15f;
	private MiniMapData m_miniMapData;
	private bool m_isInitSceneBtn;
	private bool m_isCanClick;
	/// <summary>
	/// Three teamer marker slots, filled in InitUIData from children named TeamerPoint_0 to
	/// TeamerPoint_2.
	/// </summary>
	private TeamerPoint[] m_arrTeamerPoint;
	private GameObject m_currentTargetTabBtn;
	private Vector2 m_mouseDownPos;
	/// <summary>
	/// Half the difference between texture size and viewport size, which is how far FocusOnHero
	/// shifts the texture. Example: texture 1024 wide, viewport 512 wide gives 256.
	/// </summary>
	private int DIFF_X_OF_ZOOM_PANEL;
	private int DIFF_Y_OF_ZOOM_PANEL;
	/// <summary>
	/// Running counter used to name path points. Names carry the order along the path, which
	/// RemovePassOverPoint compares; the end point gets 10000 plus the counter.
	/// </summary>
	private int m_pathPointIndex;
	private TargetItemData m_currentSelectTableItem;
	private GameObject m_currentMonsterPoint;
	private PlayerData m_playerData;
	private ScrollviewItemFit m_autoSelectItem;
	private List<MonsterPoint> m_monsterPointList;
	private GameObject m_ChanelBtn;
	private GameObject m_ChanelArrow;
	private GameObject m_ChanelPanel;
	private string m_Xian;
	private GameObject m_ChooseLayerPanel;
	private GameObject m_LayerItem;
	private UIGrid m_ChooseGrid;
	private UIScrollView m_ChooseScrollView;
	/// <summary>
	/// Layer indices set by InitChooseLayerPanel: the recommended layer is the larger of the
	/// highest layer the YuanShen level allows and the highest the combat value allows.
	/// </summary>
	public int vRecommend;
	public int vYuanshenLV;
	public int vPowerCeng;
	/// <summary>
	/// Scroll limit of the layer list and the number of scene rows with a positive YuanShen level
	/// limit, both used by OnClickShowChooseBtn.
	/// </summary>
	private int MaxPostion;
	private int CengCount;
	private string m_strMapPlaceName;
	private TweenScale m_TweenScale;

	/// <summary>
	/// Order matters here. SetAttributes must run first because InitSceneData moves and measures
	/// widgets, and InitUIData needs the scene row that InitSceneData loads.
	/// </summary>
	public override void Awake()
	{
		m_Xian = StrDictionary.GetClientDictionaryString(1667115);
		m_monsterPointList = new List<MonsterPoint>();
		int sceneId = GameManager.gameManager.PlayerDataPool.MiniMapData.SceneId;
		// A MiniMapData.SceneId of -1 means no particular scene was requested, so the map falls
		// back to the scene the player is in. OnDisable writes -1 back.
		if (sceneId == -1)
		{
			sceneId = GameManager.gameManager.RunningScene;
		}
		SetAttributes();
		InitSceneData(sceneId);
		InitUIData();
		// Timer id is kept so OnDisable can remove it.
		m_myUpdateId = CreateAndAddTimer(1f, 1f, -1, false, myUpdate);
		// OnEnable is called directly so the event handlers are registered as soon as the panel is
		// built.
		OnEnable();
		CreateUpdateTimer(UpdateTimerType.FRAME);
	}

	/// <summary>
	/// Every index is tied to the order of the prefab's attribute list. Reordering that list breaks
	/// these lookups and the button bindings at the end.
	/// </summary>
	private void SetAttributes()
	{
		AttributeList attrList = GetAttrList();
		m_btnClose = attrList.m_lstGameObj[0];
		m_plnZone = attrList.m_lstGameObj[1];
		m_plnWorld = attrList.m_lstGameObj[2];
		m_scrollView = attrList.m_lstGameObj[3].GetComponent<UIScrollView>();
		m_updateArrow = attrList.m_lstGameObj[4];
		m_downdateArrow = attrList.m_lstGameObj[5];
		m_gridZoneTargets = attrList.m_lstGameObj[6].GetComponent<UIGrid>();
		m_prfbTargetItemObj = attrList.m_lstGameObj[7];
		m_heroArrow = attrList.m_lstGameObj[8];
		m_heroArrowTr = m_heroArrow.transform;
		m_zoneMapBg = attrList.m_lstGameObj[9];
		m_prfbTruePathPoint = attrList.m_lstGameObj[10];
		m_prfbNpcPoint = attrList.m_lstGameObj[11];
		m_prfbChiefMonsterPoint = attrList.m_lstGameObj[12];
		m_prfbTransfer = attrList.m_lstGameObj[13];
		m_monsterPointContainer = attrList.m_lstGameObj[14];
		m_monsterPointContainerTr = m_monsterPointContainer.transform;
		m_npcPointContainer = attrList.m_lstGameObj[15];
		m_teamerPointContainer = attrList.m_lstGameObj[16];
		m_transferPointContainer = attrList.m_lstGameObj[17];
		m_pathPointContainer = attrList.m_lstGameObj[18];
		m_pathPointContainerTr = m_pathPointContainer.transform;
		m_locationSprite = attrList.m_lstGameObj[19];
		m_sceneBtnContainer = attrList.m_lstGameObj[20];
		m_worldMapBgTexture = attrList.m_lstGameObj[21].GetComponent<UITexture>();
		m_targetTabBtnContainer = attrList.m_lstGameObj[22];
		RightTabBtns = attrList.m_lstGameObj[23];
		m_changeToWorldBtn = attrList.m_lstGameObj[24];
		m_returnToZoneBtn = attrList.m_lstGameObj[25];
		m_BtnGoSceneMirror = attrList.m_lstGameObj[26];
		// Makes sure the mirror button carries a UISelectSceneMirror component.
		CheckAndAddComp<UISelectSceneMirror>(m_BtnGoSceneMirror);
		m_monsterTipsPanel = attrList.m_lstGameObj[27];
		m_recommendLevelNameLabel = attrList.m_lstGameObj[28].GetComponent<UILabel>();
		m_recommendLevelValueLabel = attrList.m_lstGameObj[29].GetComponent<UILabel>();
		m_recommendDefenceNameLabel = attrList.m_lstGameObj[30].GetComponent<UILabel>();
		m_recommendDefenceValueLabel = attrList.m_lstGameObj[31].GetComponent<UILabel>();
		m_monsterInfoGrid = attrList.m_lstGameObj[32].GetComponent<UIGrid>();
		m_prfbInfoLine = attrList.m_lstGameObj[33];
		m_monsterTipsMainBg = attrList.m_lstGameObj[34].GetComponent<UISprite>();
		m_monsterTipsSubBg = attrList.m_lstGameObj[35].GetComponent<UISprite>();
		m_monsterTipsBoxCollider = attrList.m_lstGameObj[36].GetComponent<BoxCollider>();
		m_circle1 = attrList.m_lstGameObj[37];
		m_circle2 = attrList.m_lstGameObj[38];
		m_worldMapScrollView = attrList.m_lstGameObj[39].GetComponent<UIScrollView>();
		RightTabAttributePage = attrList.m_lstGameObj[40].GetComponent<UIAttributePage>();
		m_miniMapBgTexture = attrList.m_lstGameObj[41].GetComponent<UITexture>();
		m_nameAndCoordinate = attrList.m_lstGameObj[42].GetComponent<UILabel>();
		m_ChanelArrow = attrList.m_lstGameObj[46];
		m_ChanelBtn = attrList.m_lstGameObj[47];
		m_ChanelPanel = attrList.m_lstGameObj[48];
		m_TweenScale = attrList.m_lstGameObj[49].GetComponent<TweenScale>();
		m_ChooseLayerPanel = attrList.m_lstGameObj[50];
		m_LayerItem = attrList.m_lstGameObj[51];
		m_ChooseGrid = attrList.m_lstGameObj[52].GetComponent<UIGrid>();
		attrList.m_lstGameObj[53].GetComponent<UIButton>().onClick.Add(new EventDelegate(OnClickCloseChooseBtn));
		m_ChooseScrollView = attrList.m_lstGameObj[54].GetComponent<UIScrollView>();
		m_MapLabel = attrList.m_lstLabel[0];
		// Empty nodes under the panel, each paired with one kind of item in every GetChild,
		// HideChild and HideChildren call: 01 path points, 02 target list rows, 03 NPC points, 04
		// monster points, 05 tips lines, 06 layer items.
		if (itemRoot01 == null)
		{
			itemRoot01 = UIManager.CreateEmptyNode(gameObject);
		}
		if (itemRoot02 == null)
		{
			itemRoot02 = UIManager.CreateEmptyNode(gameObject);
		}
		if (itemRoot03 == null)
		{
			itemRoot03 = UIManager.CreateEmptyNode(gameObject);
		}
		if (itemRoot04 == null)
		{
			itemRoot04 = UIManager.CreateEmptyNode(gameObject);
		}
		if (itemRoot05 == null)
		{
			itemRoot05 = UIManager.CreateEmptyNode(gameObject);
		}
		if (itemRoot06 == null)
		{
			itemRoot06 = UIManager.CreateEmptyNode(gameObject);
		}
		// Buttons 43 to 45 switch tabs, go to the selected target and close the tips mask. The
		// arrow and the channel button both open the mirror panel.
		m_btnClose.GetComponent<UIButton>().onClick.Add(new EventDelegate(CloseBtnOnClick));
		attrList.m_lstGameObj[43].GetComponent<UIButton>().onClick.Add(new EventDelegate(SwitchPageBtnOnClick));
		attrList.m_lstGameObj[44].GetComponent<UIButton>().onClick.Add(new EventDelegate(GoToBtnOnClick));
		attrList.m_lstGameObj[45].GetComponent<UIButton>().onClick.Add(new EventDelegate(MonsterTipsMaskOnClick));
		m_ChanelArrow.GetComponent<UIButton>().onClick.Add(new EventDelegate(OnClickShowSceneMirror));
		m_ChanelBtn.GetComponent<UIButton>().onClick.Add(new EventDelegate(OnClickShowSceneMirror));
	}

	/// <summary>
	/// Hides the layer chooser panel; bound to attribute 53 in SetAttributes.
	/// </summary>
	private void OnClickCloseChooseBtn()
	{
		m_ChooseLayerPanel.SetActive(false);
	}

	private Obj_MainPlayer MainPlayer
	{
		get
		{
			return ObjManager.Instance.MainPlayer;
		}
	}

	/// <summary>
	/// Places the hero arrow, then snaps the map texture to one of three offsets per axis:
	/// unchanged, or shifted by the full DIFF amount when the arrow is past a quarter of the
	/// viewport. Example: with a viewport 400 wide, an arrow at x 120 is past 100, so the texture
	/// moves to -DIFF_X_OF_ZOOM_PANEL.
	/// </summary>
	private void FocusOnHero()
	{
		if (MainPlayer == null)
		{
			return;
		}
		m_heroArrowTr.localPosition = WorldPositConvertToPanelLocalPosit(MainPlayer.Position.x, MainPlayer.Position.z);
		float x = m_miniMapBgTexture.transform.localPosition.x;
		float y = m_miniMapBgTexture.transform.localPosition.y;
		float edgeRatio = 0.25f;
		// The arrow on the right side shifts the texture left and the arrow on the left side
		// shifts it right. The Y checks below do the same vertically.
		if (m_heroArrowTr.localPosition.x > m_mapBgLogicSprite.width * edgeRatio)
		{
			x = (float)(-DIFF_X_OF_ZOOM_PANEL);
		}
		if (m_heroArrowTr.localPosition.x < (0f - m_mapBgLogicSprite.width) * edgeRatio)
		{
			x = DIFF_X_OF_ZOOM_PANEL;
		}
		if (m_heroArrowTr.localPosition.y > m_mapBgLogicSprite.height * edgeRatio)
		{
			y = (float)(-DIFF_Y_OF_ZOOM_PANEL);
		}
		if (m_heroArrowTr.localPosition.y < (0f - m_mapBgLogicSprite.height) * edgeRatio)
		{
			y = DIFF_Y_OF_ZOOM_PANEL;
		}
		m_miniMapBgTexture.transform.localPosition = new Vector3(x, y, 0f);
	}

	/// <summary>
	/// Tab buttons are children named 0, 1 and 2. RightBottomTabBtnOnClick parses the name back as
	/// an eZoneTargetType, so the child names must equal the enum values.
	/// </summary>
	private void BindRightBottomTabBtnEvents()
	{
		for (int i = 0; i <= 2; i++)
		{
			UIEventListener.Get(m_targetTabBtnContainer.transform.Find(i.ToString()).gameObject).onClick = RightBottomTabBtnOnClick;
		}
	}

	/// <summary>
	/// Closes the tips first so a box for a monster on the old tab does not stay open. A
	/// non-numeric button name makes int.Parse throw.
	/// </summary>
	private void RightBottomTabBtnOnClick(GameObject go)
	{
		CloseMonsterTipsPanel();
		SetZoneTargetType((MiniMapData.eZoneTargetType)int.Parse(go.name));
	}

	/// <summary>
	/// Timer callback created in InitUIData. It sends a request only while the player is in a team.
	/// Positions come back to UpdateTeamerPosits, which is registered for
	/// Event_UpdateMiniMapTeamerPosits.
	/// </summary>
	private void CyclingRequestTeamerPosit(object o)
	{
		if (ObjManager.Instance.MainPlayer == null)
		{
			return;
		}
		if (ObjManager.Instance.MainPlayer.IsInTeam())
		{
			CG_RequestTeamerPosits cG_RequestTeamerPosits = new CG_RequestTeamerPosits();
			NetworkSystem.Instance.SendMessage(cG_RequestTeamerPosits);
		}
	}

	private void SetHeroArrowSign(bool isFlying)
	{
	}

	/// <summary>
	/// True from InitUIData until CloseBtnOnClick.
	/// </summary>
	public bool IsOnShow
	{
		get
		{
			return m_bOnShow;
		}
	}

	/// <summary>
	/// Loads one scene's row and prepares the zone map for it. Path spacing scales with scene
	/// width: width 512 gives 512 / 256 * 5 = 10 world units between path dots.
	/// </summary>
	public void InitSceneData(int nSceneId)
	{
		m_playerData = GameManager.gameManager.PlayerDataPool;
		m_isCanClick = true;
		m_isInitSceneBtn = false;
		m_miniMapData = GameManager.gameManager.PlayerDataPool.MiniMapData;
		int panelIndex = 0;
		m_arrPanels = new GameObject[2];
		m_arrPanels[panelIndex++] = m_plnZone;
		m_arrPanels[panelIndex++] = m_plnWorld;
		m_nSceneId = nSceneId;
		m_currentSceneClassData = FB_SceneClassProvider.Instance.GetDataById(m_nSceneId);
		PATH_POINT_SPACE = m_currentSceneClassData.SceneMapLogicWidth / 256f * 5f;
		m_strMapPlaceName = m_currentSceneClassData.Name;
		// The table offset is added to the background's current position instead of replacing it,
		// so each call moves the background by the offset again.
		m_zoneMapBg.transform.localPosition += new Vector3(m_currentSceneClassData.MiniMapXOffset, m_currentSceneClassData.MiniMapYOffset);
		SetPanelTitle(m_strMapPlaceName);
		// A click anywhere on the map background becomes a move order through
		// LittleMapPanelOnClick.
		UIEventListener.Get(m_zoneMapBg).onClick = LittleMapPanelOnClick;
		// Runs after the offset so the collider copies the shifted background position.
		SetContainerSize();
	}

	/// <summary>
	/// A scene row of Type -1 has no zone map, so the panel closes with the same UI id that
	/// CloseBtnOnClick uses.
	/// </summary>
	private void InitUIData()
	{
		if (m_currentSceneClassData.Type == -1)
		{
			UIManager.CloseUI(41);
			return;
		}
		// The hero arrow is shown only when the map is of the scene the player is actually in.
		m_heroArrow.SetActive(GameManager.gameManager.RunningScene == m_nSceneId);
		if (m_monsterTipsPanel.activeSelf)
		{
			CloseMonsterTipsPanel();
		}
		if (m_heroArrow.activeSelf)
		{
			m_circle1.SetActive(true);
		}
		// Needs m_mapBgLogicSprite, which SetContainerSize set during InitSceneData.
		CalcMapBoardSize();
		m_bOnShow = true;
		// Fills m_lstMinimapData, which the target list and the markers read, so it must come
		// before SetZoneTargetType.
		SetMapData();
		m_eCurrentZoneTargetType = MiniMapData.eZoneTargetType.ZIT_NONE;
		m_currentTargetTabBtn = null;
		BindRightBottomTabBtnEvents();
		SetActiveContentPanel(ePanelIndex.ZoneTab);
		SetZoneTargetType(MiniMapData.eZoneTargetType.ZTT_MONSTER);
		m_changeToWorldBtn.SetActive(true);
		m_returnToZoneBtn.SetActive(!m_changeToWorldBtn.activeSelf);
		m_ChooseLayerPanel.SetActive(false);
		// Integer halves of the size difference; they are read by FocusOnHero.
		DIFF_X_OF_ZOOM_PANEL = (m_miniMapBgTexture.width - m_mapBgLogicSprite.width) / 2;
		DIFF_Y_OF_ZOOM_PANEL = (m_miniMapBgTexture.height - m_mapBgLogicSprite.height) / 2;
		SetHeroArrowSign(ObjManager.Instance.MainPlayer.IsFlying);
		// A path still being walked is redrawn from the stored points. Otherwise the stored points
		// are cleared so an old path is not drawn later.
		if (GameManager.gameManager.AutoSearch.IsAutoSearching)
		{
			DrawPathPoint(m_miniMapData.m_currentPathVectorPoint);
		}
		else
		{
			m_miniMapData.m_currentPathVectorPoint.Clear();
		}
		m_arrTeamerPoint = new TeamerPoint[3];
		for (int i = 0; i < 3; i++)
		{
			m_arrTeamerPoint[i] = CheckAndAddComp<TeamerPoint>(m_teamerPointContainer.transform.Find("TeamerPoint_" + i).gameObject);
		}
		HideAllTeamerPoints();
		// A first delay of 0 asks for teamer positions right away, then every
		// REQUEST_TEAMER_POSIT_INTERVAL seconds.
		m_CyclingRequestTeamerPositId = CreateAndAddTimer(0f, REQUEST_TEAMER_POSIT_INTERVAL, -1, false, CyclingRequestTeamerPosit);
		// The mirror button is hidden when the viewed scene is not the current one, or when the
		// current scene has no mirrors. Otherwise its label is the scene name, the instance number
		// counted from 1, then m_Xian; instance id 0 shows as 1.
		if (m_nSceneId == GameManager.gameManager.RunningScene)
		{
			if (GameManager.Instance.ServerCfg.GetCurSceneMirrorCount() == 0)
			{
				m_BtnGoSceneMirror.SetActive(false);
			}
			else
			{
				FB_SceneClass dataById = FB_SceneClassProvider.Instance.GetDataById(GameManager.Instance.PlayerDataPool.CurSceneClassId);
				if (dataById != null)
				{
					m_BtnGoSceneMirror.GetComponentInChildren<UILabel>().text = dataById.Name + (GameManager.Instance.PlayerDataPool.CurSceneInstId + 1) + m_Xian;
				}
			}
		}
		else
		{
			m_BtnGoSceneMirror.SetActive(false);
		}
	}

	/// <summary>
	/// Waits 0.4 seconds, then shows the second circle.
	/// </summary>
	private IEnumerator DelayToShowNextCircle2()
	{
		yield return new WaitForSeconds(0.4f);
		m_circle2.SetActive(true);
	}

	/// <summary>
	/// Reloads the scene row and copies its logic size and X offset, which every position
	/// conversion reads. It then queues the map texture load, filters the table rows and draws
	/// transfer points; NPC and monster points are drawn per tab.
	/// </summary>
	private void SetMapData()
	{
		m_currentSceneClassData = FB_SceneClassProvider.Instance.GetDataById(m_nSceneId);
		m_sceneLogicWidth = m_currentSceneClassData.SceneMapLogicWidth;
		m_sceneLogicHeight = m_currentSceneClassData.SceneMapLogicHeight;
		m_deltaX = m_currentSceneClassData.SceneMapLogicDeltaX;
		GameManager.gameManager.ABManager.AddLoadTask(new TexutrueLoadTask(m_currentSceneClassData.SceneMapTexture, m_miniMapBgTexture));
		LoadSceneData();
		DrawTransferPoints();
	}

	/// <summary>
	/// Keeps the rows for this scene. For scenes 981, 982 and 985 a row is also kept only when its
	/// RefreshLevel is -1 or equals the player's ShenYuLevel. Example: at ShenYuLevel 3, rows with
	/// levels 3 and -1 stay and a level 2 row is dropped. For other scenes RefreshLevel is ignored.
	/// </summary>
	private void LoadSceneData()
	{
		m_lstMinimapData.Clear();
		List<FB_MiniMap> listData = FB_MiniMapProvider.Instance.ListData;
		for (int i = 0; i < listData.Count; i++)
		{
			FB_MiniMap fB_MiniMap = listData[i];
			if (fB_MiniMap.Scene == m_nSceneId && ((fB_MiniMap.Scene != 981 && fB_MiniMap.Scene != 982 && fB_MiniMap.Scene != 985) || fB_MiniMap.RefreshLevel == -1 || fB_MiniMap.RefreshLevel == GameManager.gameManager.PlayerDataPool.OtherWorldData.ShenYuLevel))
			{
				m_lstMinimapData.Add(fB_MiniMap);
			}
		}
	}

	/// <summary>
	/// Type 0 rows become NPC dots drawn one depth above the path container, so they sit over path
	/// points.
	/// </summary>
	private void DrawNpcPoints()
	{
		int pointDepth = m_pathPointContainer.GetComponent<UIWidget>().depth + 1;
		for (int i = 0; i < m_lstMinimapData.Count; i++)
		{
			if (m_lstMinimapData[i].Type == 0)
			{
				GameObject npcPointGo = NGUITools.GetChild(m_npcPointContainer, itemRoot03, m_prfbNpcPoint);
				npcPointGo.GetComponent<UIWidget>().depth = pointDepth;
				npcPointGo.transform.localPosition = WorldPositConvertToPanelLocalPosit(m_lstMinimapData[i].PosX, m_lstMinimapData[i].PosZ);
			}
		}
	}

	/// <summary>
	/// Maps world X/Z to panel coordinates with the texture centre as origin. Example: texture
	/// 1024x512, logic size 256x128, deltaX 0. World (64, 32) gives x 1024*64/256 = 256 and y
	/// 512*32/128 = 128, so the result is (-512+256, -256+128) = (-256, -128).
	/// </summary>
	private Vector3 WorldPositConvertToPanelLocalPosit(float worldX, float worldZ)
	{
		float x = m_miniMapBgTexture.width * (worldX + m_deltaX) / m_sceneLogicWidth;
		float y = m_miniMapBgTexture.height * worldZ / m_sceneLogicHeight;
		return new Vector3((0f - m_miniMapBgTexture.width) * 0.5f + x, (0f - m_miniMapBgTexture.height) * 0.5f + y, 0f);
	}

	/// <summary>
	/// Type 2 rows get a named marker. It is made with AddChild instead of the pooled GetChild used
	/// for NPC and monster points, so each call adds new objects.
	/// </summary>
	private void DrawTransferPoints()
	{
		for (int i = 0; i < m_lstMinimapData.Count; i++)
		{
			if (m_lstMinimapData[i].Type == 2)
			{
				GameObject transferPointGo = NGUITools.AddChild(m_transferPointContainer.gameObject, m_prfbTransfer, false);
				transferPointGo.GetComponent<UIWidget>();
				transferPointGo.GetComponent<UIWidget>().depth = m_pathPointContainer.GetComponent<UIWidget>().depth + 1;
				UILabel nameLabel = transferPointGo.transform.Find("Label").GetComponent<UILabel>();
				// The Unity bool conversion skips the label when the component is missing or
				// destroyed.
				if ((bool)nameLabel)
				{
					nameLabel.depth = m_pathPointContainer.GetComponent<UIWidget>().depth + 1;
					nameLabel.text = m_lstMinimapData[i].Name;
				}
				transferPointGo.transform.localPosition = WorldPositConvertToPanelLocalPosit(m_lstMinimapData[i].PosX, m_lstMinimapData[i].PosZ);
			}
		}
	}

	/// <summary>
	/// Rebuilds the monster markers and m_monsterPointList, which ChangeTuTengEffect searches
	/// later. Each marker is named with its row Id so FindMonsterPointById can find it. Quality
	/// indexes arrColor at Quality - 1, so Quality must be at least 1.
	/// </summary>
	private void DrawMonsterPoints()
	{
		int pointDepth = m_pathPointContainer.GetComponent<UIWidget>().depth + 1;
		m_monsterPointList.Clear();
		for (int i = 0; i < m_lstMinimapData.Count; i++)
		{
			if (m_lstMinimapData[i].Type != 1)
			{
				continue;
			}
			GameObject monsterPointGo = NGUITools.GetChild(m_monsterPointContainer.gameObject, itemRoot04, m_prfbChiefMonsterPoint);
			monsterPointGo.name = m_lstMinimapData[i].Id.ToString();
			monsterPointGo.GetComponent<UIWidget>().depth = pointDepth;
			MonsterPoint monsterPoint = CheckAndAddComp<MonsterPoint>(monsterPointGo);
			monsterPoint.m_data = m_lstMinimapData[i];
			m_monsterPointList.Add(monsterPoint);
			UIManager.SetLabelColor(monsterPoint.m_nameLabel, MiniMapData.arrColor[m_lstMinimapData[i].Quality - 1]);
			monsterPoint.m_redPointSprite.depth = pointDepth + 6;
			monsterPoint.m_redPointSprite.gameObject.SetActive(false);
			// ShowType 0 keeps only the sprite, and ShowType 1 keeps only the name.
			if (m_lstMinimapData[i].ShowType == 0)
			{
				monsterPoint.m_nameLabel.gameObject.SetActive(false);
			}
			else if (m_lstMinimapData[i].ShowType == 1)
			{
				monsterPointGo.GetComponent<UISprite>().enabled = false;
				monsterPoint.m_nameLabel.gameObject.SetActive(true);
				monsterPoint.m_nameLabel.depth = pointDepth;
				monsterPoint.m_nameLabel.text = m_lstMinimapData[i].Name;
			}
			else if (m_lstMinimapData[i].ShowType == 4 && GameManager.gameManager.PlayerDataPool.CurSceneClassId == 982)
			{
				List<SMDShenYuFlagData> flagData = GameManager.gameManager.PlayerDataPool.ShenYuData.FlagData;
				string spriteName = null;
				switch ((ESceneCamp)flagData[m_lstMinimapData[i].Id % 10].Camp)
				{
				case ESceneCamp.ESC_RED:
					spriteName = "Flag_Red";
					break;
				case ESceneCamp.ESC_BLUE:
					spriteName = "Flag_Blue";
					break;
				case ESceneCamp.ESC_YELLOW:
					spriteName = "Flag_Yellow";
					break;
				default:
					spriteName = "Flag_Occupation";
					break;
				}
				monsterPointGo.GetComponent<UISprite>().spriteName = spriteName;
				monsterPointGo.GetComponent<UISprite>().MakePixelPerfect();
				monsterPoint.m_nameLabel.gameObject.SetActive(false);
				monsterPointGo.GetComponent<UIWidget>().depth = pointDepth + 4;
			}
			else
			{
				monsterPointGo.GetComponent<UISprite>().enabled = false;
				monsterPoint.m_nameLabel.gameObject.SetActive(false);
				monsterPoint.m_effect.SetActive(false);
				bool isTuTengActive = false;
				// The first totem within 1 unit of the marker decides. If its State is not 1 the
				// loop stops and the effect stays off.
				for (int j = 0; j < BossData.m_TuTengList.Count; j++)
				{
					if (!(MyUtility.GetDistance2D(new Vector3(m_lstMinimapData[i].PosX, 0f, m_lstMinimapData[i].PosZ), new Vector3(BossData.m_TuTengList[j].Posx, 0f, BossData.m_TuTengList[j].Posz)) <= 1f))
					{
						continue;
					}
					if (BossData.m_TuTengList[j].State != 1)
					{
						break;
					}
					isTuTengActive = true;
					break;
				}
				if (isTuTengActive)
				{
					// The effect object is created once per marker; effectName records that it
					// exists, so later passes only turn it on.
					if (monsterPoint.effectName != EFFECT_NAME_TUTENG)
					{
						EffectManager.Instance.CreateEffect("WSUIEffect/" + EFFECT_NAME_TUTENG, monsterPoint.m_effect, 0, EFFECT_NAME_TUTENG, -1);
						monsterPoint.effectName = EFFECT_NAME_TUTENG;
					}
					monsterPoint.m_effect.SetActive(true);
				}
			}
			monsterPointGo.transform.localPosition = WorldPositConvertToPanelLocalPosit(m_lstMinimapData[i].PosX, m_lstMinimapData[i].PosZ);
		}
	}

	private void myUpdate(object o)
	{
	}

	private WorldBossData BossData
	{
		get
		{
			return GameManager.gameManager.PlayerDataPool.WorldBossData;
		}
	}

	/// <summary>
	/// Sizes each marker container to the viewport and centres it at zero, so positions from
	/// WorldPositConvertToPanelLocalPosit line up the same way in every container.
	/// </summary>
	private void SetContainerSize()
	{
		m_mapBgLogicSprite = m_zoneMapBg.GetComponent<UITexture>();
		BoxCollider bgCollider = m_zoneMapBg.GetComponent<BoxCollider>();
		// The collider covers the whole viewport so a click anywhere on it reaches
		// LittleMapPanelOnClick.
		bgCollider.size = new Vector3(m_mapBgLogicSprite.width, m_mapBgLogicSprite.height, 1f);
		bgCollider.transform.localPosition = m_zoneMapBg.transform.localPosition;
		UISprite monsterContainerSprite = m_monsterPointContainer.GetComponent<UISprite>();
		monsterContainerSprite.width = m_mapBgLogicSprite.width;
		monsterContainerSprite.height = m_mapBgLogicSprite.height;
		monsterContainerSprite.transform.localPosition = Vector3.zero;
		UISprite npcContainerSprite = m_npcPointContainer.GetComponent<UISprite>();
		npcContainerSprite.width = m_mapBgLogicSprite.width;
		npcContainerSprite.height = m_mapBgLogicSprite.height;
		npcContainerSprite.transform.localPosition = Vector3.zero;
		UISprite transferContainerSprite = m_transferPointContainer.GetComponent<UISprite>();
		transferContainerSprite.width = m_mapBgLogicSprite.width;
		transferContainerSprite.height = m_mapBgLogicSprite.height;
		transferContainerSprite.transform.localPosition = Vector3.zero;
		UISprite pathContainerSprite = m_pathPointContainer.GetComponent<UISprite>();
		pathContainerSprite.width = m_mapBgLogicSprite.width;
		pathContainerSprite.height = m_mapBgLogicSprite.height;
		pathContainerSprite.transform.localPosition = Vector3.zero;
		UISprite teamerContainerSprite = m_teamerPointContainer.GetComponent<UISprite>();
		teamerContainerSprite.width = m_mapBgLogicSprite.width;
		teamerContainerSprite.height = m_mapBgLogicSprite.height;
		teamerContainerSprite.transform.localPosition = Vector3.zero;
		// Halved in integers before the float conversion: a width of 401 gives 200.
		m_fHalfMapBgLogicWidth = m_mapBgLogicSprite.width / 2;
		m_fHalfMapBgLogicHeight = m_mapBgLogicSprite.height / 2;
	}

	public void EmptyClick()
	{
		MessageTipManager.ShowTips(11207);
	}

	/// <summary>
	/// Reverses WorldPositConvertToPanelLocalPosit. Example: texture 1024 wide, logic width 256,
	/// touch x 512 gives 256*512/1024 = 128, then deltaX is subtracted. The result is clamped to
	/// the scene bounds, and the move is sent at Y 0 with no target type and no NPC.
	/// </summary>
	private void LittleMapPanelOnClick(GameObject go)
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
		Vector2 touchPoint = GetTouchPoint(m_miniMapBgTexture);
		float targetX = m_sceneLogicWidth * touchPoint.x / m_miniMapBgTexture.width;
		float targetZ = m_sceneLogicHeight * touchPoint.y / m_miniMapBgTexture.height;
		targetX -= m_deltaX;
		targetX = Mathf.Clamp(targetX, 0f - m_deltaX, m_sceneLogicWidth - m_deltaX);
		targetZ = Mathf.Clamp(targetZ, 0f, m_sceneLogicHeight);
		PlayerMoveTo(targetX, 0f, targetZ, MiniMapData.eZoneTargetType.ZIT_NONE, -1);
	}

	/// <summary>
	/// Puts the last NGUI ray hit into the widget's local space, then moves the origin from the
	/// centre to the lower-left corner. Example: width 1024 and local x -100 give 412.
	/// </summary>
	private Vector2 GetTouchPoint(UIWidget vWidget)
	{
		Vector3 localHitPos = vWidget.transform.worldToLocalMatrix.MultiplyPoint(UICamera.lastHit.point);
		return new Vector2(localHitPos.x + vWidget.width / 2f, localHitPos.y + vWidget.height / 2f);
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

	/// <summary>
	/// Stores the target type, stop distance and NPC id in MiniMapData first, because the path-end
	/// callbacks read them later. Only NPC targets stop DISTANCE_TO_NPC short. When BuildPath
	/// succeeds, the points now in m_currentPathVectorPoint are drawn; when it fails, old path
	/// points are hidden.
	/// </summary>
	private void PlayerMoveTo(float targetX, float targetY, float targetZ, MiniMapData.eZoneTargetType targetType, int npcId)
	{
		m_miniMapData.m_targetType = targetType;
		if (m_miniMapData.m_targetType == MiniMapData.eZoneTargetType.ZTT_NPC)
		{
			m_miniMapData.m_distOffset = DISTANCE_TO_NPC;
		}
		else
		{
			m_miniMapData.m_distOffset = 0f;
		}
		m_miniMapData.m_selectedNpcId = npcId;
		Vector3 targetPosition = new Vector3(targetX, targetY, targetZ);
		AutoSearchPoint targetPoint = new AutoSearchPoint(m_nSceneId, targetPosition, -1);
		AutoSearch.PathSearchDelegate onEnd = null;
		if (targetType == MiniMapData.eZoneTargetType.ZTT_NPC)
		{
			onEnd = m_miniMapData.AutoSelectNpcOnEnd;
		}
		else if (targetType == MiniMapData.eZoneTargetType.ZTT_MONSTER)
		{
			onEnd = m_miniMapData.AutoSelectMonsterOnEnd;
		}
		if (GameManager.gameManager.AutoSearch.BuildPath(targetPoint, true, true, m_miniMapData.m_distOffset, onEnd, new object[2]))
		{
			DrawPathPoint(m_miniMapData.m_currentPathVectorPoint);
		}
		else
		{
			NGUITools.HideChildren(m_pathPointContainer, itemRoot01, 0);
		}
	}

	/// <summary>
	/// Acts only for monster or NPC targets. It finds the scene NPC row whose Id matches
	/// m_selectedNpcId and selects that row's DataID; with no match nothing is selected.
	/// </summary>
	public void AutoSelectTargetOnEnd(params object[] objects)
	{
		if (m_miniMapData.m_targetType != MiniMapData.eZoneTargetType.ZTT_MONSTER)
		{
			if (m_miniMapData.m_targetType != MiniMapData.eZoneTargetType.ZTT_NPC)
			{
				return;
			}
		}
		List<FB_SceneNpc> listData = FB_SceneNpcProvider.Instance.ListData;
		for (int i = 0; i < listData.Count; i++)
		{
			FB_SceneNpc fB_SceneNpc = listData[i];
			if (fB_SceneNpc.Id == m_miniMapData.m_selectedNpcId)
			{
				ObjManager.Instance.MainPlayer.SelectNcp(fB_SceneNpc.DataID);
				break;
			}
		}
	}

	/// <summary>
	/// Takes a pooled dot, puts it at the world point and turns it by the given angle. The end
	/// point is named 10000 plus the counter, shows EndSprite and is not rotated, so reaching it
	/// hides every earlier dot in RemovePathPointByWalkPass.
	/// </summary>
	private GameObject MakePathPoint(Vector3 pos, float angle, bool isLast)
	{
		GameObject pathPointGo = NGUITools.GetChild(m_pathPointContainer.gameObject, itemRoot01, m_prfbTruePathPoint);
		CheckAndAddComp<TruePathPointData>(pathPointGo);
		pathPointGo.GetComponent<UIWidget>().depth = m_pathPointContainer.GetComponent<UIWidget>().depth + 1;
		pathPointGo.transform.localPosition = WorldPositConvertToPanelLocalPosit(pos.x, pos.z);
		pathPointGo.transform.rotation = Quaternion.Euler(0f, 0f, angle);
		if (isLast)
		{
			pathPointGo.name = (10000 + m_pathPointIndex).ToString();
			pathPointGo.GetComponent<UISprite>().enabled = false;
			pathPointGo.transform.Find("EndSprite").gameObject.SetActive(true);
			pathPointGo.transform.rotation = Quaternion.Euler(0f, 0f, 0f);
		}
		else
		{
			pathPointGo.GetComponent<UISprite>().enabled = true;
			pathPointGo.transform.Find("EndSprite").gameObject.SetActive(false);
			pathPointGo.name = m_pathPointIndex.ToString();
		}
		m_pathPointIndex++;
		return pathPointGo;
	}

	/// <summary>
	/// Re-reads the MiniMapData singleton before drawing the stored path.
	/// </summary>
	internal void DrawPathPoint()
	{
		m_miniMapData = Singleton<MiniMapData>.Instance;
		DrawPathPoint(m_miniMapData.m_currentPathVectorPoint);
	}

	/// <summary>
	/// Draws one arrow dot per waypoint plus filler dots between them. Names rise along the path,
	/// so the walk-over logic can hide everything before a reached dot. An empty or null list
	/// leaves the old dots untouched.
	/// </summary>
	private void DrawPathPoint(List<Vector3> pathPoints)
	{
		if (pathPoints == null || pathPoints.Count == 0)
		{
			return;
		}
		NGUITools.HideChildren(m_pathPointContainer, itemRoot01, 0);
		Vector3 to = Vector3.zero;
		Vector3 pathPoint = Vector3.zero;
		Vector3 zero = Vector3.zero;
		m_pathPointIndex = 0;
		if (pathPoints.Count > 1)
		{
			// When the stored path has fewer points than m_intPathCount, filler dots are first
			// laid from the player to the first waypoint.
			if (pathPoints.Count < m_miniMapData.m_intPathCount)
			{
				PatchPoints(ObjManager.Instance.MainPlayer.ObjTransform.position, pathPoints[0], pathPoints.Count == 1);
			}
			for (int i = 0; i < pathPoints.Count; i++)
			{
				pathPoint = pathPoints[i];
				float deltaX;
				float deltaZ;
				bool isLast;
				if (i != pathPoints.Count - 1)
				{
					isLast = false;
					zero = pathPoints[i + 1];
					deltaX = zero.x - pathPoint.x;
					deltaZ = zero.z - pathPoint.z;
				}
				else
				{
					// The last waypoint has no next point, so its heading is taken from the
					// previous waypoint; MakePathPoint then resets its rotation anyway.
					isLast = true;
					deltaX = pathPoint.x - to.x;
					deltaZ = pathPoint.z - to.z;
				}
				// Heading in degrees folded into 0 to 360. Example: delta (x 0, z -5) gives atan2
				// = -90, and (-90 + 360) % 360 = 270.
				float angle = (Mathf.Atan2(deltaZ, deltaX) * 57.29578f + 360f) % 360f;
				MakePathPoint(pathPoint, angle, isLast);
				if (i != pathPoints.Count - 1)
				{
					// Filler dots are made right after waypoint i, so their numbers fall between
					// those of waypoint i and waypoint i + 1.
					PatchPoints(pathPoint, zero, i + 1 == pathPoints.Count - 1);
				}
				to = pathPoint;
			}
			return;
		}
		// A single waypoint is the end point. It is made first, so it is named 10000, and the
		// filler dots from the player toward it follow.
		zero = pathPoints[0];
		float playerDeltaX = zero.x - MainPlayer.ObjTransform.position.x;
		float playerDeltaZ = zero.z - MainPlayer.ObjTransform.position.z;
		float angle2 = (Mathf.Atan2(playerDeltaZ, playerDeltaX) * 57.29578f + 360f) % 360f;
		MakePathPoint(zero, angle2, true);
		PatchPoints(ObjManager.Instance.MainPlayer.ObjTransform.position, zero, true);
	}

	/// <summary>
	/// Spaces dots PATH_POINT_SPACE apart and rounds the count to the nearest step. Example, space
	/// 10: distance 23 gives 2 dots and distance 27 gives 3. The first dot sits on currentPoint.
	/// The last dot goes halfway between the previous dot and nextPoint, so 27 puts dots at 0, 10
	/// and 18.5, and it is skipped when closer than MIN_DIST_BETWEEN_TOW_POINT to nextPoint.
	/// </summary>
	private void PatchPoints(Vector3 currentPoint, Vector3 nextPoint, bool isNextPointLastPoint)
	{
		Vector3 direction = Vector3.zero;
		float distance = MyUtility.GetDistance2D(new Vector3(currentPoint.x, 0f, currentPoint.z), new Vector3(nextPoint.x, 0f, nextPoint.z));
		float remainder = distance % PATH_POINT_SPACE;
		int extraPoint = 0;
		if (remainder >= PATH_POINT_SPACE * 0.5f)
		{
			extraPoint = 1;
		}
		int pointCount = (int)(distance / PATH_POINT_SPACE) + extraPoint;
		direction = (nextPoint - currentPoint).normalized;
		Vector3 patchPoint = Vector3.zero;
		Vector3 from = currentPoint;
		float deltaX = nextPoint.x - currentPoint.x;
		float angle = (Mathf.Atan2(nextPoint.z - currentPoint.z, deltaX) * 57.29578f + 360f) % 360f;
		for (int i = 0; i < pointCount; i++)
		{
			if (i == pointCount - 1)
			{
				patchPoint = from + direction * (MyUtility.GetDistance2D(from, nextPoint) * 0.5f);
				if (MyUtility.GetDistance2D(patchPoint, nextPoint) < MIN_DIST_BETWEEN_TOW_POINT)
				{
					continue;
				}
			}
			else
			{
				patchPoint = currentPoint + direction * (PATH_POINT_SPACE * (float)i);
			}
			MakePathPoint(patchPoint, angle, false);
			from = patchPoint;
		}
	}

	/// <summary>
	/// Needs a row picked in the target list, and shows a tip otherwise. The row's coordinates and
	/// NpcID are used, and the item's Type becomes the target type.
	/// </summary>
	public void GoToBtnOnClick()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
		CloseMonsterTipsPanel();
		if (m_currentSelectTableItem == null)
		{
			MessageTipManager.ShowTips(11005);
		}
		else
		{
			PlayerMoveTo(m_currentSelectTableItem.m_miniMapData.PosX, m_currentSelectTableItem.m_miniMapData.PosY, m_currentSelectTableItem.m_miniMapData.PosZ, (MiniMapData.eZoneTargetType)m_currentSelectTableItem.Type, m_currentSelectTableItem.m_miniMapData.NpcID);
		}
	}

	/// <summary>
	/// Toggles the Point child. The boss sprite is swapped only outside ShenYu scenes, so the flag
	/// sprites set in DrawMonsterPoints stay.
	/// </summary>
	private void SetMonsterPointSelected(GameObject vGo, bool bSelected)
	{
		vGo.transform.Find("Point").gameObject.SetActive(bSelected);
		if (bSelected)
		{
			if (!Utils.IsInShenYu(GameManager.gameManager.PlayerDataPool.CurSceneClassId))
			{
				vGo.GetComponent<UISprite>().spriteName = "UI_littlemap_boss_selected";
			}
		}
		else if (!Utils.IsInShenYu(GameManager.gameManager.PlayerDataPool.CurSceneClassId))
		{
			vGo.GetComponent<UISprite>().spriteName = "UI_littlemap_boss";
		}
	}

	/// <summary>
	/// Linear search by the name DrawMonsterPoints gave each marker; returns null when no child has
	/// that name.
	/// </summary>
	private GameObject FindMonsterPointById(int nId)
	{
		int childCount = m_monsterPointContainerTr.childCount;
		string b = nId.ToString();
		for (int i = 0; i < childCount; i++)
		{
			if (m_monsterPointContainerTr.GetChild(i).gameObject.name == b)
			{
				return m_monsterPointContainerTr.GetChild(i).gameObject;
			}
		}
		return null;
	}

	/// <summary>
	/// Moves the selection to the clicked row. For monster rows it also highlights the marker and
	/// fills a tips box from the row's offline-reward entry. The box is closed when the entry id is
	/// -1 or missing.
	/// </summary>
	public void TargetItemOnClick(GameObject targetItem)
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
		TargetItemData targetItemData = CheckAndAddComp<TargetItemData>(targetItem);
		if (m_currentSelectTableItem != null)
		{
			m_currentSelectTableItem.Selected = false;
		}
		m_currentSelectTableItem = targetItemData;
		m_currentSelectTableItem.Selected = true;
		if (targetItemData.Type != 1)
		{
			return;
		}
		if (m_currentMonsterPoint != null)
		{
			SetMonsterPointSelected(m_currentMonsterPoint, false);
		}
		m_currentMonsterPoint = FindMonsterPointById(targetItemData.m_miniMapData.Id);
		SetMonsterPointSelected(m_currentMonsterPoint, true);
		if (m_currentSelectTableItem.m_miniMapData.OfflineRewardID == -1)
		{
			CloseMonsterTipsPanel();
			return;
		}
		FB_OfflineReward dataById = FB_OfflineRewardProvider.Instance.GetDataById(m_currentSelectTableItem.m_miniMapData.OfflineRewardID);
		if (dataById == null)
		{
			CloseMonsterTipsPanel();
			return;
		}
		if (!m_monsterTipsPanel.activeSelf)
		{
			m_monsterTipsPanel.SetActive(true);
		}
		// Lines are blue drop, purple drop and exp, one fewer for each drop slot whose level or
		// number is -1. Exp always takes the last index, and a YuanShen exp line, when present,
		// goes after it.
		int infoLineCount = 3;
		if (dataById.SceneType == 0 || dataById.SceneType == 2)
		{
			string levelText = "";
			bool nEnough = false;
			// SceneType 2 stores a YuanShen level as RecMinLv minus 10000, so 10035 is shown and
			// checked as 35. SceneType 0 compares RecMinLv with the player's level.
			if (dataById.SceneType == 2)
			{
				levelText = string.Format(StrDictionary.GetClientDictionaryString(60000033), dataById.RecMinLv - 10000);
				nEnough = m_playerData.YuanShenData.YuanShenLevel >= dataById.RecMinLv - 10000;
			}
			else
			{
				levelText = dataById.RecMinLv.ToString();
				nEnough = m_playerData.MainPlayerBaseAttr.Level >= dataById.RecMinLv;
			}
			m_recommendLevelValueLabel.text = levelText;
			SetLabelColorByEnough(m_recommendLevelNameLabel, nEnough);
			SetLabelColorByEnough(m_recommendLevelValueLabel, nEnough);
			m_recommendDefenceValueLabel.text = dataById.RecMinDef.ToString();
			nEnough = m_playerData.AttrData.PMDefence >= dataById.RecMinDef;
			SetLabelColorByEnough(m_recommendDefenceNameLabel, nEnough);
			SetLabelColorByEnough(m_recommendDefenceValueLabel, nEnough);
			infoLineCount = 3;
			bool purpleDropMissing = false;
			if (dataById.GetViewDroplevelList(0) == -1 || dataById.GetViewDropNumList(0) == -1)
			{
				infoLineCount--;
			}
			if (dataById.GetViewDroplevelList(1) == -1 || dataById.GetViewDropNumList(1) == -1)
			{
				infoLineCount--;
				purpleDropMissing = true;
			}
			NGUITools.HideChildren(m_monsterInfoGrid, itemRoot05, 0);
			for (int i = 0; i < infoLineCount; i++)
			{
				GameObject infoLineGo = NGUITools.GetChild(m_monsterInfoGrid.gameObject, itemRoot05, m_prfbInfoLine);
				infoLineGo.name = i.ToString();
				infoLineGo.SetActive(true);
			}
			if (dataById.YuanShenExp != -1)
			{
				GameObject huaShenExpLine = NGUITools.GetChild(m_monsterInfoGrid.gameObject, itemRoot05, m_prfbInfoLine);
				huaShenExpLine.name = infoLineCount.ToString();
				huaShenExpLine.SetActive(true);
				SetMonsterTipsLine(EInfoLineType.HuaShenExp, infoLineCount, StrDictionary.GetClientDictionaryString(650013), GetExpString(dataById.YuanShenExp));
			}
			m_monsterInfoGrid.Reposition();
			SetMonsterTipsLine(EInfoLineType.Exp, infoLineCount - 1, StrDictionary.GetClientDictionaryString(1667030), GetExpString(dataById.StandardExp));
			if (infoLineCount > 1 && infoLineCount < 3)
			{
				if (purpleDropMissing)
				{
					SetMonsterTipsLine(EInfoLineType.BlueEquip, 0, GetDropEquipName(dataById.GetViewDroplevelList(0)), GetEquipUnitString(dataById.GetViewDropNumList(0)), dataById.GetViewDroplevelList(0));
				}
				else
				{
					SetMonsterTipsLine(EInfoLineType.PurPleEquip, 0, GetDropEquipName(dataById.GetViewDroplevelList(1)), GetEquipUnitString(dataById.GetViewDropNumList(1)));
				}
			}
			else if (infoLineCount == 3)
			{
				SetMonsterTipsLine(EInfoLineType.BlueEquip, 0, GetDropEquipName(dataById.GetViewDroplevelList(0)), GetEquipUnitString(dataById.GetViewDropNumList(0)), dataById.GetViewDroplevelList(0));
				SetMonsterTipsLine(EInfoLineType.PurPleEquip, 1, GetDropEquipName(dataById.GetViewDroplevelList(1)), GetEquipUnitString(dataById.GetViewDropNumList(1)));
			}
		}
		else
		{
			// Other scene types show two recommended attributes, looked up by id, in place of
			// level and defence.
			m_recommendLevelValueLabel.text = dataById.GetRecAttrValueList(0).ToString();
			m_recommendLevelNameLabel.text = StrDictionary.GetClientDictionaryString(11006) + StrDictionary.GetClientDictionaryString(dataById.GetRecAttrIdList(0)) + "：";
			bool nEnough2 = IsJieYuanPropertyEnough(dataById.GetRecAttrIdList(0), dataById.GetRecAttrValueList(0));
			SetLabelColorByEnough(m_recommendLevelNameLabel, nEnough2);
			SetLabelColorByEnough(m_recommendLevelValueLabel, nEnough2);
			m_recommendDefenceValueLabel.text = dataById.GetRecAttrValueList(1).ToString();
			m_recommendDefenceNameLabel.text = StrDictionary.GetClientDictionaryString(11006) + StrDictionary.GetClientDictionaryString(dataById.GetRecAttrIdList(1)) + "：";
			nEnough2 = IsJieYuanPropertyEnough(dataById.GetRecAttrIdList(1), dataById.GetRecAttrValueList(1));
			SetLabelColorByEnough(m_recommendDefenceNameLabel, nEnough2);
			SetLabelColorByEnough(m_recommendDefenceValueLabel, nEnough2);
			infoLineCount = 0;
		}
		// Box heights follow the number of lines in the grid; for example, 3 lines give 238 and
		// 168.
		int lineCount = m_monsterInfoGrid.transform.childCount;
		switch (lineCount)
		{
		case 4:
			m_monsterTipsMainBg.height = 258;
			m_monsterTipsSubBg.height = 192;
			break;
		case 3:
			m_monsterTipsMainBg.height = 238;
			m_monsterTipsSubBg.height = 168;
			break;
		case 2:
			m_monsterTipsMainBg.height = 218;
			m_monsterTipsSubBg.height = 144;
			break;
		case 1:
			m_monsterTipsMainBg.height = 194;
			m_monsterTipsSubBg.height = 120;
			break;
		default:
			m_monsterTipsMainBg.height = 161;
			m_monsterTipsSubBg.height = 86;
			break;
		}
		// Places the box beside the marker in UIRoot space. A marker left of -150 puts the box on
		// its right: with width 300 and marker x -200, x = -200 + 150 + 50 = 0. Otherwise the box
		// sits left of the marker. A marker below -50 raises the box: with height 238 and marker y
		// -100, y = -100 + 119 - 40 = -21.
		Vector3 monsterPointPos = UIRoot.list[0].transform.InverseTransformPoint(m_currentMonsterPoint.transform.position);
		float offsetX = m_monsterTipsMainBg.width * 0.5f;
		float offsetY = 0f;
		if (monsterPointPos.x < -150f)
		{
			offsetX *= -1f;
			offsetX += -50f;
		}
		else
		{
			offsetX -= 20f;
		}
		if (monsterPointPos.y < -50f)
		{
			offsetY = (float)(-m_monsterTipsMainBg.height) * 0.5f + 40f;
		}
		else
		{
			offsetY = (float)m_monsterTipsMainBg.height * 0.5f;
		}
		m_monsterTipsMainBg.transform.localPosition = new Vector3(monsterPointPos.x - offsetX, monsterPointPos.y - offsetY);
	}

	private PlayerData PlayerData
	{
		get
		{
			return GameManager.gameManager.PlayerDataPool;
		}
	}

	/// <summary>
	/// Checks the player's attribute for one of six attribute ids against the required value; any
	/// other id counts as not enough.
	/// </summary>
	private bool IsJieYuanPropertyEnough(int nId, int nRequireValue)
	{
		switch ((EPropertyType)nId)
		{
		case EPropertyType.EPET_XuanMingAttack:
			return PlayerData.AttrData.XuanMingAttack >= nRequireValue;
		case EPropertyType.EPET_XuanMingDefence:
			return PlayerData.AttrData.XuanMingDefence >= nRequireValue;
		case EPropertyType.EPET_ChunYangAttack:
			return PlayerData.AttrData.ChunYangAttack >= nRequireValue;
		case EPropertyType.EPET_ChunYangDefence:
			return PlayerData.AttrData.ChunYangDefence >= nRequireValue;
		case EPropertyType.EPET_WuJiAttack:
			return PlayerData.AttrData.WuJiAttack >= nRequireValue;
		case EPropertyType.EPET_WuJiDefence:
			return PlayerData.AttrData.WuJiDefence >= nRequireValue;
		default:
			return false;
		}
	}

	/// <summary>
	/// Fills grid child nChildIndex, which must already exist. Blue lines use arrColor[0] when
	/// quality / 100 is 1 (150 gives 1) and arrColor[2] otherwise (250 gives 2). Level and Defence
	/// fall into default and keep their colour.
	/// </summary>
	private void SetMonsterTipsLine(EInfoLineType nType, int nChildIndex, string sName, string sValue, int nQuality = -1)
	{
		Transform child = m_monsterInfoGrid.transform.GetChild(nChildIndex);
		UILabel nameLabel = child.Find("NameLabel").GetComponent<UILabel>();
		UILabel valueLabel = child.Find("ValueLabel").GetComponent<UILabel>();
		nameLabel.text = sName;
		valueLabel.text = sValue;
		switch (nType)
		{
		default:
			return;
		case EInfoLineType.BlueEquip:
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
		case EInfoLineType.HuaShenExp:
			UIManager.SetLabelColor(nameLabel, MiniMapData.arrColor[3]);
			break;
		}
	}

	/// <summary>
	/// The count followed by a unit word from the dictionary.
	/// </summary>
	private string GetEquipUnitString(int nCount)
	{
		return new StringBuilder().Append(nCount).Append(StrDictionary.GetClientDictionaryString(1667031))
			.ToString();
	}

	/// <summary>
	/// The drop name is dictionary entry 29000 + id, so id 5 reads 29005, followed by a full-width
	/// colon.
	/// </summary>
	private string GetDropEquipName(int nStrId)
	{
		StringBuilder stringBuilder = new StringBuilder();
		int strBaseId = 29000;
		stringBuilder.Append("#{").Append(strBaseId + nStrId).Append("}");
		string clientDictionaryString = StrDictionary.GetClientDictionaryString(strBaseId + nStrId);
		stringBuilder.Remove(0, stringBuilder.Length);
		stringBuilder.Append(clientDictionaryString).Append("：");
		return stringBuilder.ToString();
	}

	/// <summary>
	/// Experience formatted with Utils.GetHpString, followed by a unit word from the dictionary.
	/// </summary>
	private string GetExpString(long nExp)
	{
		StringBuilder stringBuilder = new StringBuilder();
		stringBuilder.Remove(0, stringBuilder.Length);
		stringBuilder.Append(Utils.GetHpString(nExp, false));
		stringBuilder.Append(StrDictionary.GetClientDictionaryString(1667032));
		return stringBuilder.ToString();
	}

	/// <summary>
	/// Met requirements get the fixed colour string; unmet ones get a colour string read from the
	/// dictionary. A null label is ignored.
	/// </summary>
	public static void SetLabelColorByEnough(UILabel label, bool nEnough)
	{
		if (label == null)
		{
			return;
		}
		string colorStr = "";
		if (nEnough)
		{
			colorStr = "5FFFB9ff";
			label.color = UIManager.Instance().getColorByString(colorStr);
			return;
		}
		colorStr = StrDictionary.GetClientDictionaryString(3717);
		label.color = UIManager.Instance().getColorByString(colorStr);
	}

	private void CloseMonsterTipsPanel()
	{
		m_monsterTipsPanel.SetActive(false);
	}

	/// <summary>
	/// Runs every zone-tab frame. Each dot within EAT_POINT_RANGE of the arrow is hidden, and every
	/// dot numbered below it is hidden too. Example: reaching dot 4 also hides 0 to 3. A scan
	/// starts over when earlier dots were removed, because the list shifted; j-- rechecks the entry
	/// that moved into slot j. Dot names must parse as integers.
	/// </summary>
	private void RemovePathPointByWalkPass()
	{
		if (m_pathPointContainer == null)
		{
			return;
		}
		List<Transform> pathPointTrs = new List<Transform>();
		for (int i = 0; i < m_pathPointContainerTr.childCount; i++)
		{
			Transform child = m_pathPointContainerTr.GetChild(i);
			pathPointTrs.Add(child);
		}
		bool restart = true;
		while (restart)
		{
			restart = false;
			for (int j = 0; j < pathPointTrs.Count; j++)
			{
				Transform pointTr = pathPointTrs[j];
				if (Vector3.Distance(m_heroArrowTr.localPosition, pointTr.localPosition) < EAT_POINT_RANGE)
				{
					int currentIndex = int.Parse(pointTr.name);
					NGUITools.HideChild(itemRoot01, pointTr.gameObject);
					pathPointTrs.RemoveAt(j);
					if (RemovePassOverPoint(pathPointTrs, currentIndex))
					{
						restart = true;
						break;
					}
					j--;
				}
			}
		}
		pathPointTrs.Clear();
		pathPointTrs = null;
	}

	/// <summary>
	/// Hides and removes every dot numbered below currentIndex, and reports whether any were
	/// removed.
	/// </summary>
	private bool RemovePassOverPoint(List<Transform> arr, int currentIndex)
	{
		if (arr == null || arr.Count == 0)
		{
			return false;
		}
		bool result = false;
		for (int i = 0; i < arr.Count; i++)
		{
			Transform pointTr = arr[i];
			if (int.Parse(pointTr.name) < currentIndex)
			{
				result = true;
				NGUITools.HideChild(itemRoot01, pointTr.gameObject);
				arr.RemoveAt(i);
				i--;
			}
		}
		return result;
	}

	/// <summary>
	/// Heading in radians measured from +Z toward +X; (1, 0, 0) gives π/2.
	/// </summary>
	public static float GetDirFromVector(Vector3 vect)
	{
		return Mathf.Atan2(vect.x, vect.z);
	}

	/// <summary>
	/// Also fires on Event_OnOpenMiniMap. The world tab is refused inside ShenYu and other-world
	/// scenes. Otherwise it toggles between tabs, and the two page buttons always show opposite
	/// states.
	/// </summary>
	public void SwitchPageBtnOnClick()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
		if (Utils.IsInShenYu(GameManager.gameManager.PlayerDataPool.CurSceneClassId))
		{
			MessageTipManager.ShowTips(99244);
		}
		else if (Utils.IsInOtherWorld(true, 0))
		{
			MessageTipManager.ShowTips(99115);
		}
		else if (m_eCurrentPanelIndex == ePanelIndex.ZoneTab)
		{
			m_changeToWorldBtn.SetActive(false);
			m_returnToZoneBtn.SetActive(!m_changeToWorldBtn.activeSelf);
			SetActiveContentPanel(ePanelIndex.WorldTab);
		}
		else
		{
			m_changeToWorldBtn.SetActive(true);
			m_returnToZoneBtn.SetActive(!m_changeToWorldBtn.activeSelf);
			SetActiveContentPanel(ePanelIndex.ZoneTab);
		}
	}

	/// <summary>
	/// Turns all panels off, then the chosen one on. Opening the world tab plays the scale tween,
	/// closes the tips and refreshes the scene buttons; the world texture is queued only the first
	/// time, guarded by m_isInitSceneBtn.
	/// </summary>
	private void SetActiveContentPanel(ePanelIndex panelIndex)
	{
		m_eCurrentPanelIndex = panelIndex;
		for (ePanelIndex ePanelIndex = ePanelIndex.ZoneTab; ePanelIndex <= ePanelIndex.WorldTab; ePanelIndex++)
		{
			m_arrPanels[(int)ePanelIndex].SetActive(false);
		}
		m_arrPanels[(int)panelIndex].SetActive(true);
		switch (panelIndex)
		{
		case ePanelIndex.ZoneTab:
			m_MapLabel.text = StrDictionary.GetClientDictionaryString(2003218);
			break;
		case ePanelIndex.WorldTab:
			m_MapLabel.text = StrDictionary.GetClientDictionaryString(2003219);
			PlayTween();
			CloseMonsterTipsPanel();
			InitSceneBtns(m_isInitSceneBtn);
			if (!m_isInitSceneBtn)
			{
				m_isInitSceneBtn = true;
				GameManager.gameManager.ABManager.AddLoadTask(new TexutrueLoadTask("Texture/MiniMap/worldmap", m_worldMapBgTexture));
			}
			break;
		}
	}

	/// <summary>
	/// Creates the tween when the prefab has none, with a scale from 1.25 to 1 over 0.8 seconds.
	/// Scale is reset to the start value each time so the tween replays from the beginning.
	/// </summary>
	private void PlayTween()
	{
		if (m_TweenScale == null)
		{
			m_TweenScale = m_plnWorld.AddComponent<TweenScale>();
			m_TweenScale.duration = 0.8f;
			m_TweenScale.from = Vector3.one * 1.25f;
			m_TweenScale.to = Vector3.one;
		}
		m_TweenScale.transform.localScale = m_TweenScale.from;
		m_TweenScale.ResetToBeginning();
		m_TweenScale.PlayForward();
	}

	/// <summary>
	/// Boss count of the first entry for this scene with more than zero bosses, or -1 when there is
	/// none.
	/// </summary>
	public int GetFestivalBoss(int sceneId)
	{
		List<SMDSceneBossInfo> sceneBoss = GameManager.gameManager.PlayerDataPool.GetSceneBoss();
		if (sceneBoss != null)
		{
			for (int i = 0; i < sceneBoss.Count; i++)
			{
				if (sceneBoss[i].BossNum > 0 && sceneBoss[i].SceneId == sceneId)
				{
					return sceneBoss[i].BossNum;
				}
			}
		}
		return -1;
	}

	/// <summary>
	/// Scene rows of Type 0 with a WorldMap value drive the buttons named Btn_ plus that value;
	/// rows without a matching button are skipped.
	/// </summary>
	private void InitSceneBtns(bool isInit)
	{
		List<FB_SceneClass> listData = FB_SceneClassProvider.Instance.ListData;
		bool isFirstLayerScene = true;
		for (int i = 0; i < listData.Count; i++)
		{
			FB_SceneClass fB_SceneClass = listData[i];
			if (fB_SceneClass.Type != 0 || fB_SceneClass.WorldMap == -1)
			{
				continue;
			}
			Transform sceneBtnTr = m_sceneBtnContainer.transform.Find("Btn_" + fB_SceneClass.WorldMap);
			if (sceneBtnTr == null)
			{
				continue;
			}
			SceneEnterBtn sceneEnterBtn = CheckAndAddComp<SceneEnterBtn>(sceneBtnTr.gameObject);
			sceneEnterBtn.SetCityName(fB_SceneClass.Name);
			sceneEnterBtn.SetBossNum(GetFestivalBoss(fB_SceneClass.SceneID));
			sceneEnterBtn.SetLevelLimit(fB_SceneClass.LevelRange);
			sceneEnterBtn.SetMapIcon(fB_SceneClass.WorldMap.ToString());
			sceneEnterBtn.m_sc = fB_SceneClass;
			sceneEnterBtn.ShowCurrentSign(false);
			// A button is active when the player's level meets a LevelLimit of at least 1, or the
			// YuanShen level meets a YuanShenLevelLimit of at least 1. Rows with both limits at 0
			// stay gray.
			if ((GameManager.gameManager.PlayerDataPool.AttrData.Level >= fB_SceneClass.LevelLimit && fB_SceneClass.LevelLimit >= 1) || ((fB_SceneClass.YuanShenLevelLimit <= 0 || GameManager.gameManager.PlayerDataPool.YuanShenData.YuanShenLevel >= fB_SceneClass.YuanShenLevelLimit) && fB_SceneClass.YuanShenLevelLimit >= 1))
			{
				sceneEnterBtn.ShowBtn(SceneEnterBtn.eStatus.NORMAL);
				if (GameManager.gameManager.RunningScene == fB_SceneClass.SceneID)
				{
					sceneEnterBtn.ShowCurrentSign(true);
					// Scrolls the world map so the current scene's button comes into view, keeping
					// the panel x at most 70. Example: panel at 0 and button at 600 gives -600,
					// which is below -328, so x becomes 328 - 600 = -272; the clip offset -x + 70
					// = 342 keeps the clip area still.
					Vector3 btnPos = UIRoot.list[0].transform.InverseTransformPoint(sceneEnterBtn.transform.position);
					Vector3 panelPos = m_worldMapScrollView.panel.transform.localPosition;
					panelPos -= new Vector3(btnPos.x, 0f);
					if (panelPos.x > 70f)
					{
						panelPos = new Vector3(70f, panelPos.y);
					}
					if (panelPos.x < -328f)
					{
						panelPos = new Vector3(-328f * (-btnPos.x / -328f - 1f), panelPos.y);
					}
					m_worldMapScrollView.panel.transform.localPosition = panelPos;
					m_worldMapScrollView.panel.clipOffset = new Vector2(0f - panelPos.x + 70f, 0f);
				}
			}
			else
			{
				sceneEnterBtn.ShowBtn(SceneEnterBtn.eStatus.GRAY);
			}
			// Only the first layered row, one with a YuanShen limit, builds the layer chooser and
			// opens it on click. Later layered rows get no click handler here, and unlayered rows
			// change scene directly.
			if (fB_SceneClass.YuanShenLevelLimit > 0)
			{
				if (isFirstLayerScene)
				{
					isFirstLayerScene = false;
					InitChooseLayerPanel(fB_SceneClass.SceneID, sceneBtnTr);
					UIEventListener.Get(sceneEnterBtn.gameObject).onClick = OnClickShowChooseBtn;
				}
			}
			else
			{
				UIEventListener.Get(sceneEnterBtn.gameObject).onClick = SceneEnterBtnOnClick;
			}
		}
	}

	/// <summary>
	/// Scrolls the layer list to the recommended row at 45 units per row, capped at 45 * (CengCount
	/// - 3). Example: 8 layers cap at 225; vRecommend 2 scrolls 90 and vRecommend 7 stops at 225.
	/// The clip offset moves opposite to keep the view in place.
	/// </summary>
	private void OnClickShowChooseBtn(GameObject go)
	{
		MaxPostion = 45 * (CengCount - 3);
		m_ChooseLayerPanel.SetActive(true);
		int scrollOffset = Mathf.Min(45 * vRecommend, MaxPostion);
		m_ChooseScrollView.panel.transform.localPosition = new Vector3(m_ChooseScrollView.panel.transform.localPosition.x, -94 + scrollOffset, 0f);
		m_ChooseScrollView.panel.clipOffset = new Vector2(0f, 0 - scrollOffset);
	}

	/// <summary>
	/// Treats layers as consecutive scene ids starting at SceneID and counts them from the rows
	/// with a positive YuanShen limit. The chooser is placed 120 left of and 100 above the button.
	/// </summary>
	private void InitChooseLayerPanel(int SceneID, Transform postition)
	{
		List<FB_SceneClass> listData = FB_SceneClassProvider.Instance.ListData;
		CengCount = 0;
		for (int i = 0; i < listData.Count; i++)
		{
			if (listData[i].YuanShenLevelLimit > 0)
			{
				CengCount++;
			}
		}
		NGUITools.HideChildren(m_ChooseGrid, itemRoot06, 0);
		m_ChooseLayerPanel.transform.localPosition = new Vector3(postition.localPosition.x - 120f, postition.localPosition.y + 100f, postition.localPosition.z);
		int yuanShenLevel = GameManager.gameManager.PlayerDataPool.YuanShenData.YuanShenLevel;
		long combatValue = GameManager.gameManager.PlayerDataPool.AttrData.CombatValue;
		int itemCount = 0;
		for (int j = 0; j < CengCount; j++)
		{
			GameObject child = NGUITools.GetChild(m_ChooseGrid.transform, itemRoot06, m_LayerItem);
			FB_SceneClass dataById = FB_SceneClassProvider.Instance.GetDataById(SceneID + j);
			// Stops at the first missing layer or the first one with a negative limit, which skips
			// the recommendation and the grid repositioning below.
			if (dataById == null || dataById.YuanShenLevelLimit < 0)
			{
				return;
			}
			// The last layer the player qualifies for wins. These indices are not reset first, so
			// with no qualifying layer they keep earlier values.
			if (yuanShenLevel >= dataById.YuanShenLevelLimit)
			{
				vYuanshenLV = j;
			}
			if (combatValue >= dataById.PowerLimit)
			{
				vPowerCeng = j;
			}
			child.name = (SceneID + j).ToString();
			child.transform.Find("Label").GetComponent<UILabel>().text = dataById.Name;
			UIEventListener.Get(child).onClick = OnClickChangeYuanShenMap;
			itemCount++;
		}
		if (vYuanshenLV > vPowerCeng)
		{
			vRecommend = vYuanshenLV;
		}
		else
		{
			vRecommend = vPowerCeng;
		}
		m_ChooseGrid.Reposition();
	}

	/// <summary>
	/// Each layer item is named with its scene id; the scene changes only when
	/// MiniMapData.CheckChangeSceneCondition passes.
	/// </summary>
	private void OnClickChangeYuanShenMap(GameObject go)
	{
		StartCoroutineManager.inst.StopCoroutine(RestoreClickState());
		AddAndProcessCoroutine(RestoreClickState());
		int sceneId = int.Parse(go.name);
		FB_SceneClass dataById = FB_SceneClassProvider.Instance.GetDataById(sceneId);
		if (GameManager.gameManager.PlayerDataPool.MiniMapData.CheckChangeSceneCondition(dataById, true, -1))
		{
			ChangeScene(dataById);
		}
	}

	/// <summary>
	/// Re-enables scene buttons two seconds after a click.
	/// </summary>
	private IEnumerator RestoreClickState()
	{
		yield return new WaitForSeconds(2f);
		m_isCanClick = true;
	}

	/// <summary>
	/// m_isCanClick blocks repeat clicks until RestoreClickState sets it again.
	/// </summary>
	private void SceneEnterBtnOnClick(GameObject go)
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
		if (m_isCanClick)
		{
			m_isCanClick = false;
			AddAndProcessCoroutine(RestoreClickState());
			AddAndProcessCoroutine(RestoreClickState());
			if (!(go == null))
			{
				SceneEnterBtn sceneEnterBtn = CheckAndAddComp<SceneEnterBtn>(go);
				if (sceneEnterBtn != null && GameManager.gameManager.PlayerDataPool.MiniMapData.CheckChangeSceneCondition(sceneEnterBtn.m_sc, true, -1))
				{
					ChangeScene(sceneEnterBtn.m_sc);
				}
			}
		}
	}

	/// <summary>
	/// Clears cached UI and closes this panel before asking the player object to change scene.
	/// </summary>
	private void ChangeScene(FB_SceneClass sc)
	{
		UIManager.ClearAllCacheUI();
		UIManager.CloseUI(41);
		CG_WorldTrans cG_WorldTrans = new CG_WorldTrans();
		cG_WorldTrans.SceneId = sc.SceneID;
		ObjManager.Instance.MainPlayer.ChangeScene(cG_WorldTrans);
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

	/// <summary>
	/// Rows whose Type equals the target type. For monsters, ShowType 2 rows are listed only in
	/// scenes 981, 982 and 985 and only at a matching refresh level. ShowType 2 rows of other
	/// scenes still get map markers but no list row.
	/// </summary>
	private List<FB_MiniMap> GetTargetListByType(MiniMapData.eZoneTargetType type)
	{
		List<FB_MiniMap> targetList = new List<FB_MiniMap>();
		for (int i = 0; i < m_lstMinimapData.Count; i++)
		{
			if (m_lstMinimapData[i].Type == (int)type)
			{
				if (type == MiniMapData.eZoneTargetType.ZTT_MONSTER)
				{
					if (m_lstMinimapData[i].ShowType != 2)
					{
						targetList.Add(m_lstMinimapData[i]);
					}
					else if ((m_lstMinimapData[i].Scene == 981 || m_lstMinimapData[i].Scene == 982 || m_lstMinimapData[i].Scene == 985) && (m_lstMinimapData[i].RefreshLevel == -1 || m_lstMinimapData[i].RefreshLevel == GameManager.gameManager.PlayerDataPool.OtherWorldData.ShenYuLevel))
					{
						targetList.Add(m_lstMinimapData[i]);
					}
				}
				else
				{
					targetList.Add(m_lstMinimapData[i]);
				}
			}
		}
		return targetList;
	}

	/// <summary>
	/// Rebuilds the list and the markers for one target type. Rows are added or hidden to match the
	/// count: with 5 present and 8 needed, 3 are added; with 8 present and 5 needed, rows from
	/// index 5 on are hidden. The row whose offline reward equals the ideal idle-farm id is then
	/// selected after a delay.
	/// </summary>
	private void SetZoneTargetType(MiniMapData.eZoneTargetType type)
	{
		if (type == m_eCurrentZoneTargetType)
		{
			return;
		}
		NGUITools.HideChildren(m_npcPointContainer, itemRoot03, 0);
		NGUITools.HideChildren(m_monsterPointContainer, itemRoot04, 0);
		List<FB_MiniMap> targetListByType = GetTargetListByType(type);
		int countDiff = targetListByType.Count - m_gridZoneTargets.transform.childCount;
		bool countChanged = countDiff != 0;
		if (countDiff > 0)
		{
			GameObject gridGo = m_gridZoneTargets.gameObject;
			for (int i = 0; i < countDiff; i++)
			{
				GameObject child = NGUITools.GetChild(gridGo, itemRoot02, m_prfbTargetItemObj);
				UIEventListener.Get(child).onClick = TargetItemOnClick;
			}
		}
		else if (countDiff < 0)
		{
			NGUITools.HideChildren(m_gridZoneTargets, itemRoot02, targetListByType.Count);
		}
		switch (type)
		{
		case MiniMapData.eZoneTargetType.ZTT_NPC:
			DrawNpcPoints();
			break;
		case MiniMapData.eZoneTargetType.ZTT_MONSTER:
			DrawMonsterPoints();
			break;
		}
		GameObject targetItemObj = null;
		TargetItemData targetItemData = null;
		int perfectGuaJiOffLineId = MiniMapData.GetPerfectGuaJiOffLineId();
		m_autoSelectItem = null;
		GameObject go = null;
		Transform gridTr = m_gridZoneTargets.transform;
		for (int j = 0; j < targetListByType.Count; j++)
		{
			FB_MiniMap fB_MiniMap = targetListByType[j];
			targetItemObj = gridTr.GetChild(j).gameObject;
			// Rows are placed by hand: with cellHeight 60, row 3 sits at -180.
			targetItemObj.transform.localPosition = new Vector3(0f, (float)(-j) * m_gridZoneTargets.cellHeight, 0f);
			targetItemData = CheckAndAddComp<TargetItemData>(targetItemObj);
			targetItemData.m_miniMapData = fB_MiniMap;
			targetItemData.Selected = false;
			targetItemData.Index = j;
			targetItemData.SetTargetName(fB_MiniMap.Name, fB_MiniMap.Quality);
			targetItemData.Type = (int)type;
			targetItemData.m_levelRangeLabel.text = new StringBuilder().Append("Lv.").Append(fB_MiniMap.MinLvl)
				.Append("-")
				.Append(fB_MiniMap.MaxLvl)
				.ToString();
			targetItemData.SetShoeIcon(fB_MiniMap.IsShowFlyShoe);
			Vector3 localPosition = targetItemData.m_selectedNameLabel.transform.localPosition;
			Vector3 localPosition2 = targetItemData.m_unSelectedNameLabel.transform.localPosition;
			// Flag rows centre their names and hide the level range.
			if (fB_MiniMap.ShowType == 4)
			{
				targetItemData.m_selectedNameLabel.transform.localPosition = Vector3.zero;
				targetItemData.m_unSelectedNameLabel.transform.localPosition = Vector3.zero;
				targetItemData.m_levelRangeLabel.gameObject.SetActive(false);
			}
			else
			{
				targetItemData.m_selectedNameLabel.transform.localPosition = localPosition;
				targetItemData.m_unSelectedNameLabel.transform.localPosition = localPosition2;
				targetItemData.m_levelRangeLabel.gameObject.SetActive(true);
			}
			if (perfectGuaJiOffLineId != -1 && m_autoSelectItem == null && fB_MiniMap.OfflineRewardID == perfectGuaJiOffLineId)
			{
				go = targetItemObj;
				m_autoSelectItem = targetItemData.gameObject.GetComponent<ScrollviewItemFit>();
			}
		}
		if (countChanged)
		{
			m_scrollView.ResetPosition();
		}
		m_eCurrentZoneTargetType = type;
		if (m_currentTargetTabBtn != null)
		{
			m_currentTargetTabBtn.transform.Find("Selected").gameObject.SetActive(false);
			m_currentTargetTabBtn.transform.Find("UnSelected").gameObject.SetActive(true);
		}
		// The tab button is found by the target type's integer name, the same naming
		// BindRightBottomTabBtnEvents uses.
		m_currentTargetTabBtn = m_targetTabBtnContainer.transform.Find(((int)m_eCurrentZoneTargetType).ToString()).gameObject;
		m_currentTargetTabBtn.transform.Find("Selected").gameObject.SetActive(true);
		m_currentTargetTabBtn.transform.Find("UnSelected").gameObject.SetActive(false);
		AddAndProcessCoroutine(DelayToSelect(go));
	}

	/// <summary>
	/// Yields once before selecting so the rows built by SetZoneTargetType are in place. Rows at
	/// index 5 or below in the list are then centred in the scroll view.
	/// </summary>
	private IEnumerator DelayToSelect(GameObject vGo)
	{
		yield return 5;
		if (vGo != null)
		{
			TargetItemOnClick(vGo);
			if (m_autoSelectItem != null && m_currentSelectTableItem != null && m_currentSelectTableItem.Index >= 5)
			{
				m_autoSelectItem.MoveToCenter(-150f);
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

	/// <summary>
	/// Clears both effect groups and the teamer markers, then closes the panel.
	/// </summary>
	public void CloseBtnOnClick()
	{
		m_bOnShow = false;
		EffectManager.Instance.RemoveByGroupName("HeroArrowEffect");
		EffectManager.Instance.RemoveByGroupName("TargetPointEffect");
		HideAllTeamerPoints();
		UIManager.CloseUI(41);
		GameManager.gameManager.SoundManager.PlaySoundEffect(22002);
	}

	private void HideAllTeamerPoints()
	{
		for (int i = 0; i < m_arrTeamerPoint.Length; i++)
		{
			m_arrTeamerPoint[i].HideAllIcon();
		}
	}

	/// <summary>
	/// Scale from UI units to screen pixels. When both fit flags are set, a design aspect above 1.5
	/// uses widths and otherwise heights. Example: design 1920x1080 (1.78) on a 1280 wide screen
	/// turns a 400-unit viewport into 400 * 1280 / 1920 ≈ 266.7 pixels.
	/// </summary>
	private void CalcMapBoardSize()
	{
		if (m_mapBgLogicSprite == null)
		{
			return;
		}
		UIRoot uIRoot = NGUITools.FindInParents<UIRoot>(UICamera.mainCamera.gameObject);
		float uiSize = 0f;
		float screenSize = 0f;
		if (uIRoot.fitWidth && uIRoot.fitHeight)
		{
			if ((float)uIRoot.manualWidth / uIRoot.manualHeight > 1.5f)
			{
				uiSize = uIRoot.manualWidth;
				screenSize = (float)Screen.width;
			}
			else
			{
				uiSize = uIRoot.manualHeight;
				screenSize = (float)Screen.height;
			}
		}
		else if (uIRoot.fitWidth)
		{
			uiSize = uIRoot.manualWidth;
			screenSize = (float)Screen.width;
		}
		else if (uIRoot.fitHeight)
		{
			uiSize = uIRoot.manualHeight;
			screenSize = (float)Screen.height;
		}
		m_fMapBgScreenPhysicWidth = m_mapBgLogicSprite.width * screenSize / uiSize;
		m_fMapBgScreenPhysicHeight = m_mapBgLogicSprite.height * screenSize / uiSize;
		m_fMapBgTxtureScreenPhysicWidth = m_miniMapBgTexture.width * screenSize / uiSize;
		m_fMapBgTxtureScreenPhysicHeight = m_miniMapBgTexture.height * screenSize / uiSize;
	}

	private void SetPanelTitle(string title)
	{
		m_nameAndCoordinate.text = title;
	}

	/// <summary>
	/// Works only on the zone tab with the hero arrow shown. Yaw is negated because a UI Z rotation
	/// turns the other way from a world Y rotation seen from above; yaw 90 becomes Z -90.
	/// </summary>
	public override void Update()
	{
		Obj_MainPlayer mainPlayer = ObjManager.Instance.MainPlayer;
		if (mainPlayer == null)
		{
			return;
		}
		if (m_eCurrentPanelIndex != ePanelIndex.ZoneTab)
		{
			return;
		}
		if (EnvUtils.IsUnity_Editor())
		{
			CalcMapBoardSize();
		}
		if (!(m_heroArrow != null) || !m_heroArrow.activeSelf)
		{
			return;
		}
		m_heroArrowTr.localPosition = WorldPositConvertToPanelLocalPosit(mainPlayer.Position.x, mainPlayer.Position.z);
		RemovePathPointByWalkPass();
		float y = mainPlayer.gameObject.transform.rotation.eulerAngles.y;
		m_heroArrowTr.rotation = Quaternion.Euler(0f, 0f, 0f - y);
	}

	/// <summary>
	/// Checks only that the active page has a known tab name, then shows the zone panel whichever
	/// tab that is.
	/// </summary>
	public void SwitchZoneTab()
	{
		string tabName = RightTabAttributePage.curActivePage.gameObject.name;
		if (GetTabType(tabName) == TabType.InvalidTab)
		{
			LogModule.ErrorLog("MiniMapPanel : SwitchZoneTab () is error TabType .");
		}
		else
		{
			SetActiveContentPanel(ePanelIndex.ZoneTab);
		}
	}

	public void SwitchWorldTab()
	{
		string tabName = RightTabAttributePage.curActivePage.gameObject.name;
		if (GetTabType(tabName) == TabType.InvalidTab)
		{
			LogModule.ErrorLog("MiniMapPanel : SwitchWorldTab () is error TabType .");
		}
		else
		{
			SetActiveContentPanel(ePanelIndex.WorldTab);
		}
	}

	/// <summary>
	/// Shows the panel, then calls the InactiveBtn handler of the tab button named after the enum
	/// value so the tab buttons match.
	/// </summary>
	private void SwitchTab(ePanelIndex type)
	{
		SetActiveContentPanel(type);
		GameObject tabGo = RightTabBtns.transform.Find(type.ToString()).gameObject;
		if (tabGo != null)
		{
			ProUIButton inactiveBtn = tabGo.transform.Find("InactiveBtn").GetComponent<ProUIButton>();
			if (inactiveBtn != null && inactiveBtn.onClickObj != null)
			{
				inactiveBtn.onClickObj(inactiveBtn);
			}
		}
	}

	public void GoToZoneMap()
	{
		SwitchTab(ePanelIndex.ZoneTab);
	}

	/// <summary>
	/// Maps a page object name to a tab; any other name is InvalidTab.
	/// </summary>
	private TabType GetTabType(string FB_Name)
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

	private void WorldTransferRespond()
	{
		GameManager.gameManager.PlayerDataPool.MiniMapData.m_isRequestWorldTrans = false;
	}

	/// <summary>
	/// Fills the three slots in message order. A slot is hidden when its teammate is in another
	/// scene, is the player, or has no entry; only the first three entries are used.
	/// </summary>
	private void UpdateTeamerPosits(GC_RetTeamerPosits vMsg)
	{
		Obj_MainPlayer mainPlayer = ObjManager.Instance.MainPlayer;
		if (mainPlayer == null)
		{
			return;
		}
		if (!mainPlayer.IsInTeam())
		{
			HideAllTeamerPoints();
			return;
		}
		for (int i = 0; i < m_arrTeamerPoint.Length; i++)
		{
			TeamerPoint teamerPoint = m_arrTeamerPoint[i];
			if (i < vMsg.Data.Count)
			{
				TeamerPosits teamerPosits = vMsg.Data[i];
				if (teamerPosits.SceneId != GameManager.gameManager.RunningScene)
				{
					teamerPoint.HideAllIcon();
				}
				else if (teamerPosits.UserGuid == mainPlayer.GUID)
				{
					teamerPoint.HideAllIcon();
				}
				else
				{
					teamerPoint.transform.localPosition = WorldPositConvertToPanelLocalPosit(teamerPosits.X, teamerPosits.Z);
					teamerPoint.ShowIcon(teamerPosits.IsLeader);
				}
			}
			else
			{
				teamerPoint.HideAllIcon();
			}
		}
	}

	private void UpdateDrawPath()
	{
		DrawPathPoint(m_miniMapData.m_currentPathVectorPoint);
	}

	public void MonsterTipsMaskOnClick()
	{
		CloseMonsterTipsPanel();
	}

	/// <summary>
	/// Opens the channel panel and turns the arrow 180 degrees.
	/// </summary>
	public void OnClickShowSceneMirror()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
		m_ChanelPanel.SetActive(true);
		m_ChanelArrow.transform.localRotation = Quaternion.Euler(0f, 0f, 180f);
	}

	/// <summary>
	/// Each registration has a matching removal in OnDisable.
	/// </summary>
	public override void OnEnable()
	{
		CEventManager.Instance.RegisterEvent(EEventType.Event_WorldTransferRespond, WorldTransferRespond);
		CEventManager.Instance.RegisterEvent<bool>(EEventType.Event_ChangeMiniMapHeroSign, SetHeroArrowSign);
		CEventManager.Instance.RegisterEvent<GC_RetTeamerPosits>(EEventType.Event_UpdateMiniMapTeamerPosits, UpdateTeamerPosits);
		CEventManager.Instance.RegisterEvent(EEventType.Event_HideAllMiniMapTeamerPoints, HideAllTeamerPoints);
		CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateMiniMap, UpdateDrawPath);
		CEventManager.Instance.RegisterEvent(EEventType.Event_OnOpenMiniMap, SwitchPageBtnOnClick);
		CEventManager.Instance.RegisterEvent<int>(EEventType.Event_ChangeMiniMapTuTengEffect, ChangeTuTengEffect);
	}

	/// <summary>
	/// Setting SceneId to -1 makes the next Awake fall back to the running scene. Nulling
	/// m_monsterPointList makes ChangeTuTengEffect ignore later events.
	/// </summary>
	public override void OnDisable()
	{
		CEventManager.Instance.UnRegisterEvent(EEventType.Event_WorldTransferRespond, WorldTransferRespond);
		CEventManager.Instance.UnRegisterEvent<bool>(EEventType.Event_ChangeMiniMapHeroSign, SetHeroArrowSign);
		CEventManager.Instance.UnRegisterEvent<GC_RetTeamerPosits>(EEventType.Event_UpdateMiniMapTeamerPosits, UpdateTeamerPosits);
		CEventManager.Instance.UnRegisterEvent(EEventType.Event_HideAllMiniMapTeamerPoints, HideAllTeamerPoints);
		CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateMiniMap, UpdateDrawPath);
		CEventManager.Instance.UnRegisterEvent(EEventType.Event_OnOpenMiniMap, SwitchPageBtnOnClick);
		CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_ChangeMiniMapTuTengEffect, ChangeTuTengEffect);
		GameManager.gameManager.PlayerDataPool.MiniMapData.SceneId = -1;
		EffectManager.Instance.RemoveByGroupName(EFFECT_NAME_TUTENG);
		if (m_monsterPointList != null)
		{
			m_monsterPointList.Clear();
			m_monsterPointList = null;
		}
		RemoveTimer(m_myUpdateId);
	}

	/// <summary>
	/// Runs the same teardown as OnDisable.
	/// </summary>
	public override void OnDestroy()
	{
		OnDisable();
	}

	/// <summary>
	/// Takes the last totem with this ObjId, then turns the effect on or off on the first
	/// totem-type monster marker within 1 unit of it.
	/// </summary>
	private void ChangeTuTengEffect(int nObjId)
	{
		if (m_monsterPointList == null)
		{
			return;
		}
		TuTengOccupyStateData tuTengOccupyStateData = null;
		for (int i = 0; i < BossData.m_TuTengList.Count; i++)
		{
			if (BossData.m_TuTengList[i].ObjId == nObjId)
			{
				tuTengOccupyStateData = BossData.m_TuTengList[i];
			}
		}
		if (tuTengOccupyStateData == null)
		{
			return;
		}
		for (int j = 0; j < m_monsterPointList.Count; j++)
		{
			if (m_monsterPointList[j].m_data.Type != 1 || m_monsterPointList[j].m_data.ShowType != 2 || !(MyUtility.GetDistance2D(new Vector3(m_monsterPointList[j].m_data.PosX, 0f, m_monsterPointList[j].m_data.PosZ), new Vector3(tuTengOccupyStateData.Posx, 0f, tuTengOccupyStateData.Posz)) <= 1f))
			{
				continue;
			}
			if (tuTengOccupyStateData.State == 1)
			{
				if (m_monsterPointList[j].effectName != EFFECT_NAME_TUTENG)
				{
					EffectManager.Instance.CreateEffect("WSUIEffect/" + EFFECT_NAME_TUTENG, m_monsterPointList[j].m_effect, 0, EFFECT_NAME_TUTENG, -1);
					m_monsterPointList[j].effectName = EFFECT_NAME_TUTENG;
				}
				m_monsterPointList[j].m_effect.SetActive(true);
			}
			else
			{
				m_monsterPointList[j].m_effect.SetActive(false);
			}
			break;
		}
	}

	/// <summary>
	/// Table rows for the current scene after LoadSceneData's filter.
	/// </summary>
	private List<FB_MiniMap> m_lstMinimapData = new List<FB_MiniMap>();
	public static float REQUEST_TEAMER_POSIT_INTERVAL = 0.5f;
	/// <summary>
	/// Default spacing; InitSceneData replaces it from the scene width.
	/// </summary>
	private float PATH_POINT_SPACE = 8f;
	private float MIN_DIST_BETWEEN_TOW_POINT = 3f;
	private float LAST_POINT_MOD_SCALE = 0.5f;
	private float DISTANCE_TO_NPC = 1.8f;
	/// <summary>
	/// Serves as the effect path suffix, effect name and group name, so OnDisable removes every
	/// totem effect by this one string.
	/// </summary>
	private string EFFECT_NAME_TUTENG = "WS_UI_ditu_04";
	private int m_myUpdateId = -1;
	private int m_CyclingRequestTeamerPositId = -1;

	/// <summary>
	/// Values for the page object names checked by GetTabType.
	/// </summary>
	private enum TabType : int
	{
		InvalidTab = -1,
		ZoneTab = 0,
		WorldTab = 1
	}

	/// <summary>
	/// Indexes m_arrPanels, filled in this order in InitSceneData.
	/// </summary>
	private enum ePanelIndex : int
	{
		ZoneTab = 0,
		WorldTab = 1
	}

	/// <summary>
	/// Level and Defence lines get no colour in SetMonsterTipsLine.
	/// </summary>
	private enum EInfoLineType
	{
		Level = 0,
		Defence = 1,
		BlueEquip = 2,
		PurPleEquip = 3,
		Exp = 4,
		HuaShenExp = 5
	}

	/// <summary>
	/// Values match the FB_MiniMap.Type checks: 0 NPC, 1 monster, 2 transfer.
	/// </summary>
	public enum ePointType : int
	{
		PT_NPC = 0,
		PT_MONSTER = 1,
		PT_TRANSFER = 2
	}

	/// <summary>
	/// Values match the ShowType branches in DrawMonsterPoints: 0 sprite, 1 name, 2 totem effect, 4
	/// flag.
	/// </summary>
	public enum eShowType : int
	{
		ST_POINT = 0,
		ST_NAME = 1,
		ST_TUTENG_EFFECT = 2,
		ST_Flag = 4
	}
}
