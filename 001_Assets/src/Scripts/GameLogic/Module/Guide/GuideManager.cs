/*
 * Runs the client's tutorial guides. InitGuide groups the guide types that are not yet done by
 * activation type. OnGuideLimitChange moves the types whose Param matches into a wait queue, then
 * OnUIChange rebuilds the map of active UI layers and either shows the current guide again or
 * starts the newest queued guide whose target UI is open. ActiveGuideNode makes a step current
 * and, if its UI is in the layer map, shows the guide UI through a coroutine. OnGuideLoad then
 * fires Event_SetGuide and takes the type off the queue. NextGuide walks NextID links, and
 * SetGuideCompleted reports completion to the server and drops the type from its group.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Shark;
using ScriptableFramework;
using LogicSystem;
using Games.GlobeDefine;

    public class GuideManager
    {
        /// <summary>
        /// The single guide step being shown; null lets OnUIChange start a queued guide instead.
        /// </summary>
        private ActiveGuide m_CurrentActiveGuide;
		/// <summary>
		/// Guide type ids waiting to be shown. AddWaitGuide keeps the ids unique, and OnGuideLoad
		/// removes an id once its guide appears.
		/// </summary>
		private List<int> m_WaitGuides = new List<int>();
		/// <summary>
		/// Pending guide types keyed by activation type. Each list is taken from MyListPool, and
		/// SetGuideCompleted recycles it once it becomes empty.
		/// </summary>
		private Dictionary<GameDefine_Globe.EGuideActiveType, List<FB_GuideType>> m_dictGuideTypes = new Dictionary<GameDefine_Globe.EGuideActiveType, List<FB_GuideType>>();
		/// <summary>
		/// UI name mapped to that UI's root object, replaced on each OnUIChange; a step can be
		/// shown only while its UIName is a key here.
		/// </summary>
		private Dictionary<string, GameObject> m_CurrentActiveUILayer = new Dictionary<string, GameObject>();
		private Dictionary<string, GameObject> m_OtherUILayers = new Dictionary<string, GameObject>();
        public ActiveGuide ActiveGuide
        {
            get
            {
                return m_CurrentActiveGuide;
            }
            set
            {
                m_CurrentActiveGuide = value;
            }
        }

		/// <summary>
		/// OnGuideLoad sets this to true for the step after TowerAppear in the open-function guide
		/// and for the employee-recruit main guide step.
		/// </summary>
		public bool DelayShow;


		/// <summary>
		/// This guide type skips the completion check in InitGuide and the copy-scene and network
		/// checks in OnUIChange.
		/// </summary>
		public const int GuideBloodId = 33;
		/// <summary>
		/// IsTriggerGuide treats this type as replaceable even though its GuideType is -1.
		/// </summary>
		public const int GuideLookEquipId = 7;

		public void InitGuide()
        {
			var dataArray = FB_GuideTypeProvider.Instance.ListData;
			for (int i = 0; i < dataArray.Count; i++)
			{
				var data = dataArray[i];
				if (null == data)
					continue;

				// A guide type counts as done when the mission flag with the same id is set.
				if (GameManager.gameManager.MissionManager.Missions.GetMissionFlagById((EMissionFlagId)data.Id) && !GuideUnSave(data.Id))		// 已开启的引导，如果不是要做本地记录，就不再处理了
					continue;

				var eGuideActiveType = (GameDefine_Globe.EGuideActiveType)data.GuideType;
				List<FB_GuideType> listGuideTypes;
				if (!m_dictGuideTypes.TryGetValue(eGuideActiveType, out listGuideTypes))
                {
					listGuideTypes = MyListPool<FB_GuideType>.Get();
					m_dictGuideTypes.Add(eGuideActiveType, listGuideTypes);
				}
				listGuideTypes.Add(data);
			}

			if (m_dictGuideTypes.Count > 0)
            {
                CEventManager.Instance.FireEvent(EEventType.Event_ShowOrHideRightMenu, true);
                // If no guide is current when the UI finishes loading, OnGuideLoad takes its else
                // branch and closes the UI again.
                UIManager.ShowUI(UIInfo.GuideUI, OnGuideLoad, -1);          // 默认就启动了一个引导界面
			}
		}

		#region Event Guide

		/// <summary>
		/// True only when the current type's OpenDepUI is FUNCTION_SHOW and the current step is
		/// that type's first step, GuideID.
		/// </summary>
		public bool ShowNeedUI()
		{
			if (m_CurrentActiveGuide != null && m_CurrentActiveGuide.GuideType.OpenDepUI == (int)GuideDefine.GUIDE_OPENDEP.GUIDEOPENDEP_FUNCTION_SHOW)
				if (m_CurrentActiveGuide.GuideBase.Id == m_CurrentActiveGuide.GuideType.GuideID)
					return true;

			return false;
		}

		/// <summary>
		/// Queues each pending type of this activation type whose Param equals nParam and whose
		/// flag is not set. For example, nParam 10 queues the rows with Param 10. OnUIChange runs
		/// even when no group exists for the type.
		/// </summary>
		public void OnGuideLimitChange(GameDefine_Globe.EGuideActiveType eGuideActiveType, int nParam)
		{
			bool bAdded = false;
			List<FB_GuideType> listGuideTypes;
			if (m_dictGuideTypes.TryGetValue(eGuideActiveType, out listGuideTypes))
			{
				for (int i = 0; i < listGuideTypes.Count; i++)
				{
					var data = listGuideTypes[i];
					if (IsCanActive(data, nParam))
					{
						AddWaitGuide(data.Id);
						bAdded = true;
					}
				}

				if (bAdded && m_WaitGuides.Count > 0 && m_CurrentActiveGuide != null)
				{
					// A replaceable current guide is dropped and its UI closed so that OnUIChange
					// can start the newly queued one.
					if (IsTriggerGuide(m_CurrentActiveGuide.GuideType))
					{
						LogModule.WarningLog("replace guide" + m_CurrentActiveGuide.GuideId);
						m_CurrentActiveGuide = null;
						UIManager.CloseUI(UIInfo.GuideUI, true);                    // 有新手引导则顶掉
					}
				}
			}

			OnUIChange();
		}

		public void AddWaitGuide(int nGuideTypeId)
		{
			if (!m_WaitGuides.Contains(nGuideTypeId))
				m_WaitGuides.Add(nGuideTypeId);
		}

		public bool IsTriggerGuide(FB_GuideType vGuideType)
		{
			// Any type with a GuideType other than -1 can be replaced, plus GuideLookEquipId.
			return (vGuideType.GuideType != -1 || vGuideType.Id == GuideLookEquipId);        // 主线也要顶掉
		}

		public void OnUIChange()
		{
			// While any UI is still loading the layer map would be incomplete, so nothing is
			// changed.
			if (UIManager.Instance().DicWaitLoad.Count > 0)
				return;

			// 下层过滤UI可能会卡帧，当卡帧时，过滤UI，就会出现引导也已经加载出来的异常，这里改为需要的时候再获取
			// 需要引导在过滤层也还需要提示
			if (UIManager.IsFilterInput())
				m_CurrentActiveUILayer = UIManager.Instance().GetAcitiveUILayer(true);
			else
			{
				// When input is not filtered, only the ObjectAdaption UI counts as a target for a
				// guide.
				m_CurrentActiveUILayer = new Dictionary<string, GameObject>();
				m_CurrentActiveUILayer.Add(UIPathData.GetUIPathData(UIInfo.ObjectAdaption).name, UIManager.GetUIByUIInfo(UIInfo.ObjectAdaption));
			}

			var player = Singleton<ObjManager>.Instance.MainPlayer;
			if (player == null)
				return;

			// The blood guide may continue in copy scenes and while network messages are blocked.
			if (m_CurrentActiveGuide == null || m_CurrentActiveGuide.GuideType.Id != GuideBloodId)
            {
				if (GameDefine_Globe.SCENE_TYPE.SCENETYPE_COPYSCENE == player.GetCurrentSceneType())
					return;

				if (!NetworkSystem.Instance.CanProcessMsg)
					return;
			}

			if (m_CurrentActiveGuide == null)
				ExecWaitGuids();
			else
				ActiveGuideNode(m_CurrentActiveGuide);
		}

		/// <summary>
		/// Scans from the newest queued id to the oldest. It starts the first type whose function
		/// is open (or whose FuncId is -1), whose first step exists, and whose target UI is in the
		/// layer map. Entries stay in the queue until OnGuideLoad removes them.
		/// </summary>
		private void ExecWaitGuids()
		{
			if (m_WaitGuides.Count == 0)
				return;

			for (var i = m_WaitGuides.Count - 1; i >= 0; i--)
			{
				var guideTypeData = FB_GuideTypeProvider.Instance.GetDataById(m_WaitGuides[i]);
				if (guideTypeData == null)
					continue;

				if (guideTypeData.FuncId != -1 && !BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, guideTypeData.FuncId))
					continue;

				var guideData = FB_GuideBaseProvider.Instance.GetDataById(guideTypeData.GuideID);
				if (guideData == null)
					continue;

				if (m_CurrentActiveUILayer == null || !m_CurrentActiveUILayer.ContainsKey(guideData.UIName))
					continue;

				ActiveGuideNode(new ActiveGuide(guideTypeData, guideData));
				return;

			}
		}

		/// <summary>
		/// Starts a type's first step right away, without the queue, function or Param checks, and
		/// tags it with the mission id.
		/// </summary>
		public void ActiveMissionGuide(int nGuidTypeId, int nMissionId)
		{
			var guideTypeData = FB_GuideTypeProvider.Instance.GetDataById(nGuidTypeId);
			if (guideTypeData == null)
				return;

			var guideData = FB_GuideBaseProvider.Instance.GetDataById(guideTypeData.GuideID);
			if (guideData == null)
				return;

			ActiveGuideNode(new ActiveGuide(guideTypeData, guideData, nMissionId));				
		}

		/// <summary>
		/// A guide whose state is not State_Inviald has already been shown. If its UI has gone,
		/// listeners are told to refresh, and while the guide UI is visible the call stops so the
		/// step is not shown twice.
		/// </summary>
		public void ActiveGuideNode(ActiveGuide vGuide)
		{
			if (vGuide == null)
				return;

			if (Singleton<ObjManager>.Instance.MainPlayer == null)
				return;

			if (vGuide.State != ActiveGuide.GuideState.State_Inviald)
			{
				if (m_CurrentActiveUILayer != null && (!m_CurrentActiveUILayer.ContainsKey(vGuide.GuideBase.UIName) || !m_CurrentActiveUILayer[vGuide.GuideBase.UIName].activeInHierarchy))
					CEventManager.Instance.FireEvent(EEventType.Event_UIChangeNotify);		// 没有引导要退到前台，那么前台要刷新引导点哦

				// 菜单激活态没GameObject.active
				if (UIManager.GetUIByUIInfo(UIInfo.GuideUI) && UIManager.GetUIByUIInfo(UIInfo.GuideUI).activeInHierarchy)
                {
					return;		// 返回到前台也会触发激活，需要判等否则会跳过
                }
			}

            // The step becomes current even if its UI is absent. It then stays State_Inviald, so a
            // later OnUIChange can try it again.
            m_CurrentActiveGuide = vGuide;

			if (m_CurrentActiveUILayer != null && m_CurrentActiveUILayer.ContainsKey(m_CurrentActiveGuide.GuideBase.UIName))
            {
                m_CurrentActiveGuide.State = ActiveGuide.GuideState.State_Active;

				StartCoroutineManager.inst.StartCoroutine(ShowGuideNextFrame());
			}
            else
            {
				UIManager.CloseUI(UIInfo.GuideUI, true);
			}
		}

		/// <summary>
		/// Waits until the end of the frame unless the target is the ObjectAdaption UI itself, then
		/// checks the layer map again, because it may have been rebuilt in the meantime.
		/// </summary>
		private IEnumerator ShowGuideNextFrame()
		{
			if (m_CurrentActiveGuide == null || m_CurrentActiveGuide.GuideBase == null)
			{
				LogModule.WarningLog("guide is null?" + m_CurrentActiveGuide + ":" + (m_CurrentActiveGuide == null ? "-" : m_CurrentActiveGuide.GuideBase));
				yield break;
			}

			var filterUIInfo = UIPathData.GetUIPathData(UIInfo.ObjectAdaption);
			if (filterUIInfo == null)
				yield break;
			if (!m_CurrentActiveGuide.GuideBase.UIName.Equals(filterUIInfo.name))
				yield return new WaitForEndOfFrame();			// 过滤场景存在计时器，这里过滤场景会导致在过滤一帧

			if (m_CurrentActiveUILayer != null && m_CurrentActiveUILayer.ContainsKey(m_CurrentActiveGuide.GuideBase.UIName))
            {
				CEventManager.Instance.FireEvent(EEventType.Event_ShowOrHideRightMenu, true);
				UIManager.ShowUI(UIInfo.GuideUI, OnGuideLoad);
			}
            else
            {
				// Resetting to State_Inviald lets ActiveGuideNode treat the step as new on the
				// next attempt.
				m_CurrentActiveGuide.State = ActiveGuide.GuideState.State_Inviald;		// 还没眼熟，就可以放第二个出来，出现错误
			}

			yield return 0;
		}

		/// <summary>
		/// Callback for loading the guide UI. It goes on only if the target UI is still mapped and
		/// active in the hierarchy; otherwise it closes the guide UI and marks the step
		/// State_Inviald.
		/// </summary>
		private void OnGuideLoad(bool bSuccessed, params object[] obj)
		{
			if (m_CurrentActiveUILayer != null && m_CurrentActiveGuide != null &&
				m_CurrentActiveUILayer.ContainsKey(m_CurrentActiveGuide.GuideBase.UIName) &&
				m_CurrentActiveUILayer[m_CurrentActiveGuide.GuideBase.UIName].activeInHierarchy)
			{
				if (UIManager.GetUIByUIInfo(UIInfo.NavigationUI))
					UIManager.CloseUI(UIInfo.NavigationUI, true);		// 一个引导的Navigation消失

				CEventManager.Instance.FireEvent(EEventType.Event_CloseChatWindow);

				var guideId = m_CurrentActiveGuide.GuideBase.Id;
				var guideTypeId = m_CurrentActiveGuide.GuideType.Id;
				//Tower
				if (guideId == (int)GuideStepId.TowerAppear && guideTypeId == (int)GuideTypeId.GuideOpenFunction)
					GameManager.gameManager.PlayerDataPool.IsOnTowerGuide = true;

				// && binds tighter than ||, so each id-and-type pair is tested as one unit.
				if (guideId == (int)GuideStepId.TowerAppear + 1 && guideTypeId == (int)GuideTypeId.GuideOpenFunction ||        //魔塔之前必须延时引导
					(guideId == (int)MainGuide.MainGuideStepEmployee && guideTypeId == (int)MainGuide.MainGuideTypeId))         //员工招募之前需要延时引导
					GameManager.gameManager.GuideManager.DelayShow = true;

				CEventManager.Instance.FireEvent(EEventType.Event_SetGuide, m_CurrentActiveGuide.GuideType, m_CurrentActiveGuide.GuideBase, m_CurrentActiveGuide.MissionId, m_CurrentActiveUILayer[m_CurrentActiveGuide.GuideBase.UIName]);

				// Only the first display of a queued type enters here; steps started by
				// ActiveMissionGuide or NextGuide without the queue skip it.
				if (ActiveGuide != null && m_WaitGuides.Contains(ActiveGuide.GuideType.Id))		// 触发过后就移除，请求领奖丢给特殊模块做
				{
					m_WaitGuides.Remove(ActiveGuide.GuideType.Id);

					switch (ActiveGuide.GuideType.OpenDepUI)
					{
						case (int)GuideDefine.GUIDE_OPENDEP.GUIDEOPENDEP_SHOW_NEXTGUIDE:		// 主线指引显示
							OpenDepUI(ActiveGuide.GuideType.OpenDepUI);
							break;
						case (int)GuideDefine.GUIDE_OPENDEP.GUIDEOPENDEP_FUNCTION_SHOW:			// 开启右侧功能按钮
							CEventManager.Instance.FireEvent(EEventType.Event_Update_Common_FunctionOpen);
							break;
						default:
							break;
					}

                    if (ActiveGuide.GuideBase.Id == (int)GuideStepId.MenuOpen)          //菜单开启引导节点要处理逻辑
                    {
                        CEventManager.Instance.FireEvent(EEventType.Event_ShowMissionPanelByTween);
                    }
				}

			}
			else
			{
				UIManager.CloseUI(UIInfo.GuideUI, true);
				if (m_CurrentActiveGuide != null)
					m_CurrentActiveGuide.State = ActiveGuide.GuideState.State_Inviald;
			}
		}

		private void OpenDepUI(int nId)
		{
			// Fires Event_OpenMenuBtn only when BitOperator.GetBitFlag finds the SHOW_MAINMENUUI
			// flag in the OpenDepUI value.
			if (BitOperator.GetBitFlag(nId, (int)GuideDefine.GUIDE_OPENDEP.GUIDEOPENDEP_SHOW_MAINMENUUI))					// 锁住主菜单UI
				CEventManager.Instance.FireEvent(EEventType.Event_OpenMenuBtn);
		}

		/// <summary>
		/// Clears only the current guide and its UI; the wait queue is left as it is.
		/// </summary>
		public void DisposeCurrentGuide()
		{
			LogModule.WarningLog("dispose guide");
			m_CurrentActiveGuide = null;
			UIManager.CloseUI(UIInfo.GuideUI, true);
		}

		/// <summary>
		/// A step with FinishGuide set marks its type completed but still moves on to NextID. A
		/// step with NextID -1 and no FinishGuide ends the guide. If the next step's row is
		/// missing, the guide is also completed and disposed. Each new ActiveGuide starts as
		/// State_Inviald, so ActiveGuideNode treats it as fresh.
		/// </summary>
		public void NextGuide(FB_GuideType vGuideType, FB_GuideBase vGuideBase, int nMissionId)
		{
			if (vGuideBase == null)
				return;

			if (vGuideType == null)
				return;

			if (vGuideBase.FinishGuide)
				SetGuideCompleted(vGuideType.Id);

			if (vGuideBase.NextID == -1 && !vGuideBase.FinishGuide)
			{
				SetGuideCompleted(vGuideType.Id);
				DisposeCurrentGuide();
				return;
			}

			var data = FB_GuideBaseProvider.Instance.GetDataById(vGuideBase.NextID);
			if (data != null)
				ActiveGuideNode(new ActiveGuide(vGuideType, data, nMissionId));
			else
			{
				SetGuideCompleted(vGuideType.Id);
				DisposeCurrentGuide();
			}
		}
		#endregion

		#region Tools
		private bool IsCanActive(FB_GuideType vGuideType, int nParam)
		{
			// Never activates a type whose completion flag is already set.
			if (GameManager.gameManager.MissionManager.Missions.GetMissionFlagById((EMissionFlagId)vGuideType.Id))
				return false;

			return nParam == vGuideType.Param;
		}

		/// <summary>
		/// Ignores -1. If the flag is not set, it sends CG_GuideCompleted and drops the type from
		/// its pending group. It does not set the flag itself, so calls made before the flag
		/// changes send the message again.
		/// </summary>
		public void SetGuideCompleted(int nGuideId)
		{
			if (nGuideId == -1)
				return;

			if (!GameManager.gameManager.MissionManager.Missions.GetMissionFlagById((EMissionFlagId)nGuideId))
			{
				CG_GuideCompleted vMsg = new CG_GuideCompleted();
				vMsg.nGuideId = nGuideId;
				NetworkSystem.Instance.SendMessage(vMsg);

				var guideTypeData = FB_GuideTypeProvider.Instance.GetDataById(nGuideId);
				if (guideTypeData != null)
                {
					var eGuideActiveType = (GameDefine_Globe.EGuideActiveType)guideTypeData.GuideType;
					List<FB_GuideType> listGuideTypes;
					if (m_dictGuideTypes.TryGetValue(eGuideActiveType, out listGuideTypes))
                    {
						listGuideTypes.Remove(guideTypeData);
						if (listGuideTypes.Count == 0)
                        {
							MyListPool<FB_GuideType>.Recycle(listGuideTypes);
							m_dictGuideTypes.Remove(eGuideActiveType);
						}
					}
                }
			}
		}

		public void DisposeMissionGuide(int nMissionId)
		{
			// Does not close the guide UI; it only forgets the step.
			if (m_CurrentActiveGuide != null && m_CurrentActiveGuide.MissionId == nMissionId)
				m_CurrentActiveGuide = null;
		}
        #endregion

        #region Local Guide

        // 特殊引导由特殊模块做的，适用于不保存任务数据的情况

        private bool GuideUnSave(int nId)
		{
			return nId == GuideBloodId;
		}

		public void CreateGuideBlood(int nMissionId)
        {
		}

		public void DisposeGuideBlood(int nMissionId)
		{
        }

		public void CreateSpecialGuide(int nGuideId)
        {
			// Queues the type directly without adding it to m_dictGuideTypes, so only the queue
			// and the flag decide whether it shows.
			if (!GameManager.gameManager.MissionManager.Missions.GetMissionFlagById((EMissionFlagId)nGuideId))
				AddWaitGuide(nGuideId);			// 和保存分开，不会保存进Guides 里面，不然变魔塔的登录逻辑会有影响
		}
		#endregion
	}
