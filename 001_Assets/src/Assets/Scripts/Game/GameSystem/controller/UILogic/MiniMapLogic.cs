/*
 * Drives a HUD minimap panel. On scene load it reads the scene's name and logic size from scene
 * table data. Each frame it maps the main player's world X/Z onto the background texture to place
 * and rotate the hero arrow and scroll the texture, and every 32nd frame it moves NPC and monster
 * markers, which it finds by server-ID name. A repeating timer asks the server for teammate
 * positions, and the reply comes back through an event into a fixed array of teammate markers. The
 * M key and a button both lead to EnterMiniMapPanelBtnOnClick, which picks a UI to open from the
 * scene type or ID.
 */
using System;
using System.Collections.Generic;
using Games.Events;
using UnityEngine;
using Games.LogicObj;
using Shark;

namespace GameSystem
{
	public class MiniMapLogic : ComponentBase
	{

		/// <summary>
		/// Written only through SetTime.
		/// </summary>
		private UILabel m_timeLabel;
		private UILabel m_SceneNameLabel;
		/// <summary>
		/// When active, Update writes the player's position here as an integer pair in
		/// texture-local coordinates.
		/// </summary>
		private UILabel m_PlayerPointLab;
		private UIScrollView m_scrollView;
		private UITexture m_miniMapBgTexture;
		private GameObject m_heroArrow;
		private GameObject m_prfbNpcPoint;
		private GameObject m_prfbChiefMonsterPoint;
		private GameObject m_prfbTransfer;
		private GameObject m_monsterPointContainer;
		private GameObject m_npcPointContainer;
		private GameObject m_teamerPointContainer;
		private GameObject m_transferPointContainer;
		private GameObject m_DestinyRedPoint;
		private GameObject m_DestinyBg;
		private GameObject m_radarPanel;

		/// <summary>
		/// Guards the one-time half of Init (timer, radar click, map data). The scene-refresh half
		/// runs on every call.
		/// </summary>
		private bool m_bInit = false;
		
		private int m_intSceneId;
		private FB_SceneClass m_sceneClassData;
		private List<FB_MiniMap> m_lstMinimapData = new List<FB_MiniMap>();

		/// <summary>
		/// Denominators in WorldPositConvertToPanelLocalPosit, taken from the scene table in
		/// OnEndLoadingScene.
		/// </summary>
		private float m_sceneLogicWidth;
		private float m_sceneLogicHeight;

		private int m_umyUpdate_id = -1;
		/// <summary>
		/// Handle returned by CreateAndAddTimer in Init; stays -1 until Init first runs.
		/// </summary>
		private int m_CyclingRequestTeamerPosit_id = -1;

		private int m_camAnchorX;
		private int m_camAnchorY;
		/// <summary>
		/// Update sets these to the negated hero-arrow position, so the background texture moves
		/// opposite to the hero and keeps it in view.
		/// </summary>
		private int m_camX;
		private int m_camY;
		private int m_viewPortWidth;
		private int m_viewPortHeight;
		private int m_viewHalfWidth;
		private int m_viewHalfHeight;
		/// <summary>
		/// Bounds that Update clamps m_camX and m_camY against before it moves the background
		/// texture.
		/// </summary>
		private int m_minCamX;
		private int m_maxCamX;
		private int m_minCamY;
		private int m_maxCamY;

		/// <summary>
		/// Slot i shows entry i of the server's teammate reply, so the array length caps how many
		/// teammates can be drawn.
		/// </summary>
		private TeamerPoint[] m_arrTeamerPoint;
		/// <summary>
		/// Frame counter read by UpdatePointsPosit; only its low five bits matter.
		/// </summary>
		private int timerCount = 0;

		/// <summary>
		/// Empty pool nodes created in Awake and passed to NGUITools.GetChild/HideChild: 01 for
		/// NPCs, 02 for monsters, 03 for transfer points.
		/// </summary>
		private GameObject itemRoot01;
		private GameObject itemRoot02;
		private GameObject itemRoot03;

		private ServerTimeHelper m_serverTimeHelper;

		/// <summary>
		/// Set by the M-key handler so the next opening branch pushes a cache entry by key before
		/// showing the UI; each branch clears it again.
		/// </summary>
		private bool ByKey;

		/// <summary>
		/// Re-reads scene data and updates the PvP button on every call, so repeated calls from the
		/// button, the M key or Event_MiniMapLogicInit keep them current.
		/// </summary>
		public void Init ()
        {
			OnEndLoadingScene();
			bool bOpen = GameManager.gameManager.PlayerDataPool.CardGameData.ShouldOpenPanel;
			if (m_sceneClassData != null)
			{
				// Scenes of type 2 always close the PvP button; other scenes show it only when the
				// contest data asks for it.
				if (m_sceneClassData.Type == 2)
				{
					CEventManager.Instance.FireEvent(EEventType.Event_ClosePvpBtn);
				}
				else
				{
					if (GameManager.gameManager.PlayerDataPool.PvPContestData.IsShowPvpEntryBtn)
                    {
						CEventManager.Instance.FireEvent(EEventType.Event_ShowPvpBtn);
					}
				}
			}
			// Everything below runs once per instance.
			if (m_bInit)
            {
				return;
            }
			m_bInit = true;

			// Starts at zero delay, repeats at the panel's request interval and passes -1 as the
			// count.
			m_CyclingRequestTeamerPosit_id = CreateAndAddTimer(0f, MiniMapPanel.REQUEST_TEAMER_POSIT_INTERVAL, -1, false, CyclingRequestTeamerPosit);

			UIEventListener.Get(m_radarPanel.gameObject).onClick = RadarPanelOnClick;

			GameManager.gameManager.PlayerDataPool.MiniMapData.InitShiLiMapData();
        }

		/// <summary>
		/// Needs a valid RunningScene; the name label, logic size and coordinate mapping all come
		/// from the looked-up row.
		/// </summary>
		public void OnEndLoadingScene()
		{
			m_intSceneId = GameManager.gameManager.RunningScene;

			m_sceneClassData = FB_SceneClassProvider.Instance.GetDataById(m_intSceneId);


			SetEnterButtonMapPlaceName(m_sceneClassData.Name);


			m_sceneLogicWidth = m_sceneClassData.SceneMapLogicWidth;
			m_sceneLogicHeight = m_sceneClassData.SceneMapLogicHeight;

            // Hiding the radar makes every radar-gated method below return early until the panel
            // is shown again.
            m_radarPanel.SetActive(false);
		}

		private void HideAllTeamerPoints()
		{
			if (!m_radarPanel.activeSelf)
			{
				return;
			}

			for (int i = 0; i < m_arrTeamerPoint.Length; i++)
			{
				m_arrTeamerPoint[i].HideAllIcon();
			}
		}

		/// <summary>
		/// Matches reply entries to marker slots by index. With 3 entries and 4 slots, slots 0–2
		/// are filled and slot 3 is hidden. An entry from another scene, or the player's own entry,
		/// still uses up its slot, which stays hidden.
		/// </summary>
		private void UpdateTeamerPosits(GC_RetTeamerPosits vMsg)
		{
			Obj_MainPlayer objPlayer = ObjManager.GetInstance().MainPlayer;
			if (objPlayer == null)
			{
				return;
			}

			if (!m_radarPanel.activeSelf)
			{
				return;
			}

			if (!objPlayer.IsInTeam())
			{
				HideAllTeamerPoints();
				return;
			}

			TeamerPoint point;
			TeamerPosits posits;
			for (int i = 0; i < m_arrTeamerPoint.Length; i++)
			{
				point = m_arrTeamerPoint[i];
				if (i < vMsg.Data.Count)
				{
					posits = vMsg.Data[i];

					if (posits.SceneId != GameManager.gameManager.RunningScene)
					{
						point.HideAllIcon();
						continue;
					}

					//玩家自己不作显示
					if (posits.UserGuid == objPlayer.GUID)
					{
						point.HideAllIcon();
						continue;
					}

					point.transform.localPosition = WorldPositConvertToPanelLocalPosit(posits.X, posits.Z);
					point.ShowIcon(posits.IsLeader);
				}
				else
				{
					point.HideAllIcon();
				}
			}
		}

		/// <summary>
		/// Takes a pooled child from itemRoot01 and names it by table Id, so a later name lookup
		/// can find it. Its depth is one above the container.
		/// </summary>
		private void AddOneNpcPoint(FB_MiniMap tData)
		{
			GameObject itemGo = NGUITools.GetChild(m_npcPointContainer.gameObject, itemRoot01, m_prfbNpcPoint);
			itemGo.name = tData.Id + "";
			itemGo.GetComponent<UIWidget>().depth = m_npcPointContainer.GetComponent<UIWidget>().depth + 1;
			itemGo.transform.localPosition = WorldPositConvertToPanelLocalPosit(tData.PosX, tData.PosZ);
		}

		/// <summary>
		/// Type 0 uses the NPC container and pool; any other type uses the monster ones. The name
		/// check below keeps one marker per id, so a repeat add does nothing.
		/// </summary>
		private void AddObjPoint(int type, int id, float x, float z)
		{
			if (!m_radarPanel.activeSelf)
            {
				return;
            }

			GameObject temp = null;
			GameObject go = null;
			GameObject itemRoot = null;
			if (type == 0)  //NPC
			{
				temp = this.m_npcPointContainer;
				go = this.m_prfbNpcPoint;
				itemRoot = itemRoot01;
			}
			else //怪物
			{
				temp = this.m_monsterPointContainer;
				go = this.m_prfbChiefMonsterPoint;
				itemRoot = itemRoot02;
			}

			if (temp.transform.Find(id + "") != null)
				return;

			GameObject itemGo = NGUITools.GetChild(temp.gameObject, itemRoot, go);
			itemGo.name = id + "";
			itemGo.GetComponent<UIWidget>().depth = temp.GetComponent<UIWidget>().depth + 1;
			itemGo.transform.localPosition = WorldPositConvertToPanelLocalPosit(x, z);
			// Only type exactly 1 hides the label; other non-zero types keep it.
			if (type == 1)
			{
				itemGo.transform.Find("Label").gameObject.SetActive(false);
			}
		}

		/// <summary>
		/// Reached through Event_MinimapRemoveObjPoint with (type, id). It finds the marker by its
		/// id name and gives it back to the pool that created it.
		/// </summary>
		private void RemoveObjPoint(int type, int id)
        {
			if (!m_radarPanel.activeSelf)
			{
				return;
			}

			if (type == 0)  //NPC
			{
				Transform tta = m_npcPointContainer.transform.Find(id + "");
				if (null != tta)
				{
					NGUITools.HideChild(itemRoot01,tta.gameObject);
                }
			}
			else //怪物
			{
				Transform tta = m_monsterPointContainer.transform.Find(id + "");
				if (tta != null)
				{
					NGUITools.HideChild(itemRoot02, tta.gameObject);
				}
			}
		}

		/// <summary>
		/// Places one marker for each table row of Type 1. ShowType 0 shows only the icon; any
		/// other ShowType clears the sprite and shows the row's name instead. These markers keep
		/// their pooled names.
		/// </summary>
		private void DrawMonsterPoints()
		{
			GameObject itemGo;
			for (int i = 0; i < m_lstMinimapData.Count; i++)
			{
				if (m_lstMinimapData[i].Type == 1)
				{
					itemGo = NGUITools.GetChild(m_monsterPointContainer.gameObject,itemRoot02, m_prfbChiefMonsterPoint);
					itemGo.GetComponent<UIWidget>().depth = m_monsterPointContainer.GetComponent<UIWidget>().depth + 1;

					UILabel tmpLabel = itemGo.transform.Find("Label").GetComponent<UILabel>();
					if (m_lstMinimapData[i].ShowType == 0)
					{
						if (tmpLabel)
						{
							tmpLabel.enabled = false;
						}
					}
					else
					{
						if (tmpLabel)
						{
							itemGo.GetComponent<UISprite>().spriteName = "";
							tmpLabel.enabled = true;
							tmpLabel.depth = m_monsterPointContainer.GetComponent<UIWidget>().depth + 1;
							tmpLabel.text = m_lstMinimapData[i].Name;
						}
					}
					itemGo.transform.localPosition = WorldPositConvertToPanelLocalPosit(m_lstMinimapData[i].PosX, m_lstMinimapData[i].PosZ);
				}
			}
		}

		/// <summary>
		/// Places a named marker for each table row of Type 2, using the transfer pool. The label
		/// depth matches the marker's depth.
		/// </summary>
		private void DrawTransferPoints()
		{
			for (int i = 0; i < m_lstMinimapData.Count; i++)
			{
				if (m_lstMinimapData[i].Type == 2 )	//传送点
				{
					GameObject itemGo = NGUITools.GetChild(m_transferPointContainer.gameObject, itemRoot03, m_prfbTransfer);
					UIWidget tmpSprite = itemGo.GetComponent<UIWidget>();
					itemGo.GetComponent<UIWidget>().depth = m_transferPointContainer.GetComponent<UIWidget>().depth + 1;
					UILabel tmpLabel = itemGo.transform.Find("Label").GetComponent<UILabel>();
					if (tmpLabel)
					{
						tmpLabel.depth = m_transferPointContainer.GetComponent<UIWidget>().depth + 1;
						tmpLabel.text = m_lstMinimapData[i].Name;
					}
					itemGo.transform.localPosition = WorldPositConvertToPanelLocalPosit(m_lstMinimapData[i].PosX, m_lstMinimapData[i].PosZ);

				}
			}
		}

		/// <summary>
		/// The coordinate label updates even while the radar is hidden. The arrow, the scrolling
		/// and the marker refresh need the radar to be active.
		/// </summary>
		public override void Update()
		{
			Obj_MainPlayer objPlayer = ObjManager.GetInstance().MainPlayer;
			if (objPlayer == null)
			{
				return;
			}

			if(this.m_PlayerPointLab.gameObject.activeSelf)
			{
				Vector3 plyPos = WorldPositConvertToPanelLocalPosit(objPlayer.Position.x, objPlayer.Position.z);
				this.m_PlayerPointLab.text = string.Format("（{0}，{1}）", (int)plyPos.x, (int)plyPos.y);
			}

			if (!m_radarPanel.activeSelf)
			{
				return;
			}

			float rotVal;
			if (m_heroArrow != null)
            {
				m_heroArrow.transform.localPosition = WorldPositConvertToPanelLocalPosit(objPlayer.Position.x, objPlayer.Position.z);
				
				// World yaw turns about Y, but the panel's up axis is world Z. Negating the angle
				// about the UI's Z axis keeps the arrow turning the same way as the player.
				rotVal = objPlayer.gameObject.transform.rotation.eulerAngles.y;
				m_heroArrow.transform.rotation = Quaternion.Euler(0,0,-rotVal);

				// Example: with the arrow at (120, -80), m_camX is -120 and m_camY is 80 before
				// clamping. X is clamped by absolute value, Y by signed value.
				m_camX = -(int)m_heroArrow.transform.localPosition.x;
				m_camY = -(int)m_heroArrow.transform.localPosition.y;
				m_camX = (Math.Abs(m_camX) < Math.Abs(m_minCamX)) ? (m_minCamX) : (m_camX);
				m_camY = (m_camY < m_minCamY) ? (m_minCamY) : (m_camY);
				m_camX = (Math.Abs(m_camX) > Math.Abs(m_maxCamX)) ? (m_maxCamX) : (m_camX);
				m_camY = (m_camY > m_maxCamY) ? (m_maxCamY) : (m_camY);
				m_miniMapBgTexture.transform.localPosition = new Vector3(m_camX, m_camY, 0);
			}

			UpdatePointsPosit();
		}

		/// <summary>
		/// Runs its body when timerCount is 31, 63, 95 and so on, which is once every 32 calls.
		/// Characters with MiniMapPointType 0 look in the NPC container and type 1 in the monster
		/// container. Other types, non-characters and markers with no matching name are skipped.
		/// </summary>
		private void UpdatePointsPosit()
		{
			if ((timerCount & 31) == 31)
			{
				List<Obj> monsters = ObjManager.GetInstance().ObjPoolsValues;
				Obj_Character obj;
				Transform trans;
				for (int i = 0; i < monsters.Count; i++)
				{
					obj = monsters[i] as Obj_Character;

					if (obj != null)
					{
						trans = null;
						if (obj.MiniMapPointType == 0)
						{
							trans = FindPointTransById(true, obj.ServerID);
						}
						else if (obj.MiniMapPointType == 1)
						{
							trans = FindPointTransById(false, obj.ServerID);
						}

						if (trans != null)
						{
							trans.localPosition = WorldPositConvertToPanelLocalPosit(obj.ObjTransform.position.x, obj.ObjTransform.position.z);
						}
					}
				}
			}
			timerCount++;
		}

		/// <summary>
		/// Looks among the chosen container's direct children for a child named by the decimal
		/// server ID, the same naming AddObjPoint uses.
		/// </summary>
		private Transform FindPointTransById(bool isNpc, int serverId)
		{
			GameObject go = null;
			if (isNpc)
			{
				go = this.m_npcPointContainer;
			}
			else
			{
				go = this.m_monsterPointContainer;
			}
			return go.transform.Find(serverId + "");
		}


        /// <summary>
        /// Calls Init first so m_sceneClassData matches the running scene. Type-4 scenes open UI
        /// 306. Scene IDs 600, 105 and 106 open UI 41 straight away, skipping the UI 32 and type-2
        /// checks that follow.
        /// </summary>
        public void EnterMiniMapPanelBtnOnClick()
		{
			Init();
			if (m_sceneClassData.Type == 4)
			{
				if (ByKey)
                {
					ByKey = false;
					UIManager.PushCacheByKey(306);
				}
				UIManager.ShowUI(306);
				return;
			}
			else if(m_sceneClassData.SceneID == 600 || m_sceneClassData.SceneID == 105 || m_sceneClassData.SceneID == 106)
            {
				if (ByKey)
				{
					ByKey = false;
					UIManager.PushCacheByKey(41);
				}
				UIManager.ShowUI(41);
				return;
			}

			// While UI 32 is open, the click does nothing.
			if (UIManager.GetUIByUIInfo(32) != null)
			{
				return;
			}

			if (m_sceneClassData == null)
			{
				return;
			}

			// Type-2 scenes show a tip instead of the map.
			if (m_sceneClassData.Type == 2)
			{
				MessageTipManager.ShowTips(11003);
				return;
			}
			if (ByKey)
			{
				ByKey = false;
				UIManager.PushCacheByKey(41);
			}
			UIManager.ShowUI(41);
		}

		public void SetTime(string strTime)
		{
			m_timeLabel.text = strTime;
		}

		/// <summary>
		/// Resolves children and button bindings before registering events, so handlers have their
		/// targets. The pool roots are created only if still null. The frame update timer is
		/// created last and drives Update.
		/// </summary>
		public override void Awake()
		{
			InitAttr();
			OnEnable();

			if (null == itemRoot01)
			{
				itemRoot01 = UIManager.CreateEmptyNode(gameObject);
			}
				
			if (null == itemRoot02)
			{
				itemRoot02 = UIManager.CreateEmptyNode(gameObject);
			}
				
			if (null == itemRoot03)
			{
				itemRoot03 = UIManager.CreateEmptyNode(gameObject);
			}

			m_serverTimeHelper = new ServerTimeHelper();
            UpdateDestinyRedPoint();
			SetDestinyBtnState();

            CreateUpdateTimer(UpdateTimerType.FRAME);
		}

		/// <summary>
		/// Depends on fixed hierarchy paths and attribute-list positions. GameObjects: [0] scroll
		/// view, [1] NPC prefab, [2] monster prefab, [3] transfer prefab, [5] gets FuncPerUILogic.
		/// Labels: [1] scene name, [3] player point. Buttons: [0] free camera, [1] destiny, [2]
		/// minimap. Reordering the list rebinds these.
		/// </summary>
		private void InitAttr()
		{
			m_heroArrow = transform.Find("Right/RadarPanel/Scroll View/Texture/HeroArrow").gameObject;
			m_monsterPointContainer = transform.Find("Right/RadarPanel/Scroll View/Texture/MonsterPointContainer").gameObject;
			m_npcPointContainer = transform.Find("Right/RadarPanel/Scroll View/Texture/NpcPointContainer").gameObject;
			m_teamerPointContainer = transform.Find("Right/RadarPanel/Scroll View/Texture/TeamerPointContainer").gameObject;
			m_transferPointContainer = transform.Find("Right/RadarPanel/Scroll View/Texture/TransferPointContainer").gameObject;
			m_radarPanel = transform.Find("Right/RadarPanel").gameObject;
			m_DestinyRedPoint = transform.Find("Top/DestinyUI/Bg/RedPoint").gameObject;
			m_DestinyBg = transform.Find("Top/DestinyUI/Bg").gameObject;

			AttributeList attList = GetAttrList();
			List<GameObject> GoLst = attList.m_lstGameObj;
			this.m_scrollView = GoLst[0].GetComponent<UIScrollView>();
			this.m_miniMapBgTexture = attList.m_lstTexture[0];
			this.m_prfbNpcPoint = GoLst[1];
			this.m_prfbChiefMonsterPoint = GoLst[2];
			this.m_prfbTransfer = GoLst[3];
			this.CheckAndAddComp<FuncPerUILogic>(GoLst[5]);
			List<UILabel> labLst = attList.m_lstLabel;
			this.m_SceneNameLabel = labLst[1];
			this.m_PlayerPointLab = labLst[3];
			List<UIButton> btnLst = attList.m_lstUIButton;
			btnLst[0].onClick.Add(new EventDelegate(() =>
			{
                ShowFreeCameraUI();
            }));

			btnLst[1].onClick.Add(new EventDelegate(OnDestinyBtnClick));

			btnLst[2].onClick.Add(new EventDelegate(EnterMiniMapPanelBtnOnClick));
			GameObject TopRightMenu = transform.Find("Top/TopRightMenu").gameObject;
			if (TopRightMenu)
			{
				this.CheckAndAddComp<TopRightMenuUILogic>(TopRightMenu);
			}

			GameObject TopMenuRoot = transform.Find("Top/ActivityMenuRoot").gameObject;
			if (TopMenuRoot)
			{
				this.CheckAndAddComp<TopRightActivityMenuUILogic>(TopMenuRoot);
			}
		}

		public void SetEnterButtonMapPlaceName(string scaneName)
		{
			m_SceneNameLabel.text = scaneName;
		}

		/// <summary>
		/// Sends a request only when there is a main player, the radar is active and the player is
		/// in a team. The reply returns through Event_UpdateMiniMapTeamerPosits to
		/// UpdateTeamerPosits.
		/// </summary>
		private void CyclingRequestTeamerPosit(object o)
		{
			if (ObjManager.GetInstance().MainPlayer == null)
			{
				return;
			}

			if (!m_radarPanel.activeSelf)
			{
				return;
			}

			//每隔一段时间向服务器请求队友的位置
			if (ObjManager.GetInstance().MainPlayer.IsInTeam())
			{
				CG_RequestTeamerPosits vMsg = new CG_RequestTeamerPosits();
				NetworkSystem.Instance.SendMessage(vMsg);
			}
		}

        #region 主界面红点逻辑
        private void UpdateArtifactRedPoint()
        {
			GameManager.gameManager.UpAndRedPointManager.CheckArtifactRedPoint();
        }

        /// <summary>
        /// Lights the red point if any of the three int checks is above zero or the blood check is
        /// true. It is refreshed on item updates, combat-power changes and its own explicit event.
        /// </summary>
        private void UpdateDestinyRedPoint()
        {
			int canOpenNatalChart = DestinyUI_NatalChart.IsMeetCondition();
			bool canOpenBlood = DestinyUI_Blood.IsMeetCondition();
			int canOpenGalaxy = DestinyUI_Galaxy.IsMeetCondition();
			int canOpenSpirit = DestinyUI_Spirit.IsMeetCondition();

			m_DestinyRedPoint.SetActive(canOpenNatalChart > 0 | canOpenBlood | canOpenGalaxy > 0 | canOpenSpirit > 0);
        }
		#endregion

		/// <summary>
		/// Each registration here has a matching unregister in OnDisable; adding a handler to one
		/// means adding it to the other.
		/// </summary>
		public override void OnEnable()
		{
			CEventManager.Instance.RegisterEvent(EEventType.Event_HideAllMiniMapTeamerPoints, HideAllTeamerPoints);
			CEventManager.Instance.RegisterEvent<GC_RetTeamerPosits>(EEventType.Event_UpdateMiniMapTeamerPosits, UpdateTeamerPosits);
			CEventManager.Instance.RegisterEvent<int, int>(EEventType.Event_MinimapRemoveObjPoint, RemoveObjPoint);
			CEventManager.Instance.RegisterEvent(EEventType.Event_MiniMapLogicInit, Init);
			CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateItem, UpdateArtifactRedPoint);
			CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateItem, UpdateDestinyRedPoint);
			CEventManager.Instance.RegisterEvent(EEventType.Event_CombatPower, UpdateDestinyRedPoint);

			CEventManager.Instance.RegisterEvent(EEventType.Event_MiniMapLogicUpdateDestiny, UpdateDestinyRedPoint);


			List<KeyCode> keyCodes = new List<KeyCode>() { KeyCode.M };
			GameManager.Instance.KeyEvent.RegisterKeyEvent("EnterMiniMapEvent", OnMKeyEvent, keyCodes);
		}

		public override void OnDisable()
		{
			CEventManager.Instance.UnRegisterEvent(EEventType.Event_HideAllMiniMapTeamerPoints, HideAllTeamerPoints);
			CEventManager.Instance.UnRegisterEvent<GC_RetTeamerPosits>(EEventType.Event_UpdateMiniMapTeamerPosits, UpdateTeamerPosits);
			CEventManager.Instance.UnRegisterEvent<int, int>(EEventType.Event_MinimapRemoveObjPoint, RemoveObjPoint);
			CEventManager.Instance.UnRegisterEvent(EEventType.Event_MiniMapLogicInit, Init);
			CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateItem, UpdateArtifactRedPoint);
			CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateItem, UpdateDestinyRedPoint);
			CEventManager.Instance.UnRegisterEvent(EEventType.Event_CombatPower, UpdateDestinyRedPoint);


			CEventManager.Instance.UnRegisterEvent(EEventType.Event_MiniMapLogicUpdateDestiny, UpdateDestinyRedPoint);


			GameManager.Instance.KeyEvent.UnRegisterKeyEvent("EnterMiniMapEvent", OnMKeyEvent);
		}

		/// <summary>
		/// Scales world X and Z by texture size over logic size, then shifts Y down by the texture
		/// height. Example: a 512×512 texture, 256×256 logic size and world (64, 192) give x = 128
		/// and y = 384 − 512 = −128. So world Z = 0 maps to the bottom edge at −height.
		/// </summary>
		private Vector3 WorldPositConvertToPanelLocalPosit(float worldX, float worldZ)
		{
			float x = m_miniMapBgTexture.width * worldX / m_sceneLogicWidth;
			float y = m_miniMapBgTexture.height * worldZ / m_sceneLogicHeight;

			float panelLocalX = x;
			float panelLocalY = (-m_miniMapBgTexture.height) + y;

			return new Vector3(panelLocalX, panelLocalY, 0);
		}

		public void FuLiBtnOnClick()
        {
            UIManager.ShowUI(153); 
        }

		public void ActivityBtnOnClick()
        {
			// The callback fires Event_InitActivityItemList with argument 1 after UI 142 is shown.
			UIManager.ShowUI(142, (bool bSync, object[] vParam)=>
			{
				CEventManager.Instance.FireEvent<int>(EEventType.Event_InitActivityItemList, 1);
			});
		}

		public void ShopBtnOnClick()
        {
			UIManager.ShowUI(18);
		}

		public void ShopJiFenBtnOnClick()
		{
			UIManager.ShowUI(159);
		}

		public void LuaOnClick(GameObject go)
        {
			UIManager.ShowUI(141);
		}

		public void PvPBtnOnClick()
		{
		}
        public void RadarPanelOnClick(GameObject go)
        {
			UIManager.ShowUI(41);
		}
		/// <summary>
		/// Stops auto pathing, and also auto combat together with team follow, before opening UI
		/// 30.
		/// </summary>
		public void ShowFreeCameraUI()
		{
			if (GameManager.gameManager.AutoSearch != null && GameManager.gameManager.AutoSearch.IsAutoSearching)
			{
				GameManager.gameManager.AutoSearch.Stop();
			}

			if (GameManager.gameManager.IsAutoCombat)
			{
				ObjManager.Instance.MainPlayer.LeaveAutoCombat();
				ObjManager.Instance.MainPlayer.LeaveTeamFollow(true);
			}

			UIManager.ShowUI(30);
		}

		public void AuctionBtnonClick()
		{
			UIManager.ShowUI(107);
		}

		public void RankBtnOnClick()
		{
			UIManager.ShowUI(134);
		}

		public void GMBtnOnClick()
		{
			NGUIDebug.Clear();
			UIManager.ShowUI(47);
		}
        #region 命运按键
        /// <summary>
        /// When function bit 517 is set, plays forward every tweener under the destiny background.
        /// </summary>
        private void SetDestinyBtnState()
        {
            if (BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, 517))
            {
				UITweener[] m_DestinyEffects = m_DestinyBg.GetComponentsInChildren<UITweener>();
				foreach (UITweener uiTween in m_DestinyEffects)
				{
					uiTween.PlayForward();
				}
			}
        }

		/// <summary>
		/// Picks DestinyUI.jumpId before opening UI 506, testing the branches in order. If the
		/// unlock row is missing or its Class is not 1–3, jumpId keeps its earlier value. When bit
		/// 517 is clear, it shows that function row's locked tip instead.
		/// </summary>
		private void OnDestinyBtnClick()
        {
			if (BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, 517))
			{
				if (GameManager.gameManager.TheDestinyManager.IsOpenGalaxy(false) && !GameManager.gameManager.TheDestinyManager.GetMovOpenState())
				{
					DestinyUI.jumpId = 0;
				}
				else if (GameManager.gameManager.TheDestinyManager.UnlockId != -1)
				{
					FB_DestinyBase data = FB_DestinyBaseProvider.Instance.GetDataById(GameManager.gameManager.TheDestinyManager.UnlockId);
					if(data != null)
                    {
						if (data.Class == 1)
						{
							DestinyUI.jumpId = 0;
						}
						else if (data.Class == 2)
						{
							DestinyUI.jumpId = 3;
						}
						else if (data.Class == 3)
						{
							DestinyUI.jumpId = 4;
						}
					}
					
				}
				else if (GameManager.gameManager.TheDestinyManager.GetSpiritMovOpenState() && GameManager.gameManager.TheDestinyManager.IsOpenSpirit(false) && DestinyUI_Galaxy.IsMeetCondition() <= 0)
				{
					DestinyUI.jumpId = 4;
				}
				else if (GameManager.gameManager.TheDestinyManager.GetGalaxyMovOpenState() && GameManager.gameManager.TheDestinyManager.IsOpenGalaxy(false) && DestinyUI_NatalChart.IsMeetCondition() <= 0)
				{
					DestinyUI.jumpId = 3;
				}
				else
				{
					DestinyUI.jumpId = 0;
				}
				UIManager.ShowUI(506);
			}
			else
            {
				MessageTipManager.ShowTips(StrDictionary.GetClientDictionaryString(FB_FunctionBaseProvider.Instance.GetDataById(517).LockedTipsID));
			}
		}
		#endregion

		/// <summary>
		/// Ignores the key while the target UI is already open: UI 306 in type-4 scenes, UI 41
		/// elsewhere. Otherwise it marks the call as key-driven and goes through the same path as
		/// the button.
		/// </summary>
		private void OnMKeyEvent(string obj, params object[] param)
		{
			if(m_sceneClassData.Type == 4)
            {
				if (UIManager.UIIsOpenedById(306))
				{
					return;
				}
			}
            else
            {
				if (UIManager.UIIsOpenedById(41))
				{
					return;
				}
			}

			ByKey = true;
			EnterMiniMapPanelBtnOnClick();
		}
	}
}
