/*
 * Starts the hot-fix side of the client. Start binds joystick and resource-load delegates, Init
 * builds the camera-effect and projector objects and the GameManager and registers proto types,
 * and then StartGame runs as a coroutine. StartGame waits for the CDN hotfix config and a
 * background table load while advancing a simulated progress bar, requests the server list, notice
 * and maintenance texts up to three times, and then shows the login UI. OverWriteServerLst loads
 * the downloaded texts into the server and notice tables and falls back to the built-in FB tables
 * when a table is still empty. A retry re-enters StartGame with isReTry true, which skips the
 * one-time setup.
 */
using System;
using System.Collections;
using UnityEngine;
using System.Collections.Generic;
using System.Threading;
using Games.GlobeDefine;
using Games.ShareBattle;
using Games.LogicObj;
using Shark;
using EmailNs = Shark.Email;
using Newtonsoft.Json.Linq;
using Shark.SceneBattle;
using Newtonsoft.Json;
using Debug = UnityEngine.Debug;
using Object = UnityEngine.Object;
using Random = UnityEngine.Random;
using ILRuntime.CLR.Method;
using Shark.TianTiCompetition;
using MidasSdk;

public class HotFixStart
{
	/// <summary>
	/// HotFixStart has no base class, so its coroutine is driven by StartCoroutineManager. The
	/// delegates are bound before Init and StartGame run.
	/// </summary>
	static public void Start ()
	{
		QKDot.Instance.RecordDot("HotFixCodeLoaded");
		JoyStickLogic._DragInSky = GfxEventHandler.OnJoyStickDragFly;
		JoyStickLogic._DragOnLand = GfxEventHandler.OnJoyStickDragMove;
		JoyStickLogic._DragStopNextSkill = GfxEventHandler.OnJoyStickDragStopNextSkill;
		UILoadTask._actExecute = ResourceLoadDel.OnLoadUI;
		CharModelLoadTask._actExecute = ResourceLoadDel.OnLoadModel;
		StoryAnimationLoadTask._actExecute = ResourceLoadDel.OnLoadStoryAnimation;
		SoundLoadtask._actExecute = ResourceLoadDel.OnLoadSound;
		HotFixStart hotFixStart = new HotFixStart();
		hotFixStart.Init();
		StartCoroutineManager.inst.StartCoroutine(hotFixStart.StartGame());
	}

	public void Init()
	{
		// Instantiated with a null parent, so the manager sits at the scene root.
		GameObject cameraManager = UnityEngine.Object.Instantiate(Resources.Load("Prefab/Logic/CameraEffectManager") as GameObject, null) as GameObject;
		GfxLogicBrige.Instance.CameraEffectManager = cameraManager.GetComponent<CameraEffectManager>();
		Shader.DisableKeyword("ClipSelf");
		GfxLogicBrige.Instance.SetIsDynamicBone(true);

		GameObject projectorprt = Object.Instantiate(Resources.Load("Prefab/Logic/Projector") as GameObject, null) as GameObject;
		ProjectorManager projectorManager = projectorprt.GetComponent<ProjectorManager>();
		// Awake runs before the quit and pause hooks are bound, and those hooks are read from the
		// static GameManager.gameManager.
		GameManager m_GameManager = new GameManager();
		m_GameManager.SetProjectManager(projectorManager);
		m_GameManager.Awake();
		UnityInvoke.Instance.ActOnApplicationQuit = GameManager.gameManager.OnApplicationQuit;
		UnityInvoke.Instance.ActOnApplicationPause = GameManager.gameManager.OnApplicationPause;

		InitProto();
    }

	public IEnumerator StartGame (bool isReTry = false)
	{
		
		// With step 5, each UpdateProgress call adds deltaTime*0.05. At 60 fps that is about
		// 0.00083 per frame, so moving from 0.3 to 0.9 takes about 720 frames, roughly 12 s. Each
		// StartGame run, including a retry, starts again from 0.3.
		float curProgress = 0.3f;
		float toProgress = 0.9f;
		int step = 5;
		System.Action UpdateProgress = () => 
		{
			if(curProgress < toProgress)
			{
				curProgress += Time.deltaTime * 0.01f * step;
				SetUpdateTargetPorgress(curProgress, curProgress);
			}
		};
		// On a retry, the table loading, GameManager init and Unity update hooks are skipped
		// because they have already run once.
		if (!isReTry)
		{
			ResourceManager.RegisterHanderForNoData();
			ChanConnector.CustomizedEvent("HotFixStart.StartGame_1", "", "");
			using (new OcWatchDog("GetHotfixCfgFromCDN"))
				{
					if (!EnvUtils.IsUnity_Editor())
				{
						Singleton<HotfixCfgMgr>.Instance.GetHotfixCfgFromCDN();
					
				    // Polls once per frame until the config reports initialised. The editor skips
				    // this wait entirely.
				    while (!Singleton<HotfixCfgMgr>.Instance.IsInit())
				    {
				        UpdateProgress();
				        yield return new WaitForEndOfFrame();
				    }
					}
				}

			using (new OcWatchDog("LoadFBTable"))
			{
				// Tables load on a lowest-priority thread. The coroutine keeps polling until the
				// asset-bundle manager is idle and GameManager.IsFinishReadTables is set.
				Thread thread = new Thread(()=>{ResourceManager.LoadFBTable();});
				thread.Priority = System.Threading.ThreadPriority.Lowest;
                thread.Start();
				while (GameManager.gameManager.ABManager.isCurrentLoading || !GameManager.IsFinishReadTables)
				{
					UpdateProgress();
					yield return new WaitForEndOfFrame();
				}
			}
			GameStatics.DeviceActivationMonitor(320);
			GameManager.gameManager.InitManagerScript ();
			GameManager.gameManager.InitGame (UnityInvoke.Instance.gameObject);
			// The per-frame update hooks are bound only after InitGame, so no update runs on an
			// uninitialised manager.
			UnityInvoke.Instance.ActUpdate = GameManager.gameManager.UIUpdate;
			UnityInvoke.Instance.ActLateUpdate = GameManager.gameManager.LateUpdate;
			UnityPlayerInvoke.Instance.ActUpdate = GameManager.gameManager.ObjUpdate;
		}

        GfxLogicBrige.GfxEventManager.FireEvent(GfxEventType.Gfx_RefreshUpdateChangeIsFrame);
        yield return new WaitForEndOfFrame();
		
		int nCount = 0;
		Debug.Log(string.Format("<color=orange>### fwqlist:{0} Notice:{1} maintain:{2}</color>",
			string.IsNullOrEmpty(GfxLogicBrige.Instance.TxtServerList) ,
			string.IsNullOrEmpty(GfxLogicBrige.Instance.TxtNoticeList) ,
			string.IsNullOrEmpty(GfxLogicBrige.Instance.TxtMaintainInfo)));
		if (UpdateUILogic.CanVisitCDN())
		{
			// Makes at most three attempts, one second apart, and stops early once all three texts
			// are filled. For example, if the second request fills them, the loop ends with nCount
			// at 2.
			while ( (nCount<3) &&
				(string.IsNullOrEmpty(GfxLogicBrige.Instance.TxtServerList) ||
				string.IsNullOrEmpty(GfxLogicBrige.Instance.TxtNoticeList) ||
				string.IsNullOrEmpty(GfxLogicBrige.Instance.TxtMaintainInfo) ) )
			{
				nCount++;
				// An exception is logged and still counts as an attempt, so the loop cannot run
				// past three.
				try
				{
					UpdateUILogic.RequestConfig ();
					UpdateProgress();
				}
				catch (System.Exception e)
				{
					Debug.LogError(string.Format("### {0} {1}", nCount, e));
				}
				yield return new WaitForSeconds(1f);
			}
			// If any text is still empty, this run ends without showing the login UI. OK starts a
			// fresh StartGame(true) coroutine and Cancel exits the game.
			if (string.IsNullOrEmpty(GfxLogicBrige.Instance.TxtServerList)
			    || string.IsNullOrEmpty(GfxLogicBrige.Instance.TxtNoticeList)
			    || string.IsNullOrEmpty(GfxLogicBrige.Instance.TxtMaintainInfo))
			{
					MessageBoxLogic.OpenOKCancelBox("区服列表载失败，是否重试?", "提示",
						() =>
						{
							StartCoroutineManager.inst.StartCoroutine(StartGame(true));
						},
						() => { ChanConnector.ExitGame(); });
					yield break;
			}
		}
		
		// The final phase raises the target to 1 and speeds the fill tenfold, to about 0.0083 per
		// frame at 60 fps, before the login UI appears.
		toProgress = 1f;
		step = 50;
		while (curProgress < toProgress)
		{
			UpdateProgress();
			yield return new WaitForEndOfFrame();
		}

		// Resolves string-dictionary ids through the FB table. A missing id yields "<id> not
		// found" instead of null.
		UILabelStrDicDataProvider.GetStrDictionFromHotFix = (int id) =>
		{
			FB_StrDictionary fbStrDic = FB_StrDictionaryProvider.Instance.GetDataById(id);
			if (fbStrDic != null)
			{
				return FB_StrDictionaryProvider.Instance.GetDataById(id).StrDictionary;
			}
			return string.Format("{0} not found", id);
		};

		// The server and notice tables are applied only after the config request loop, so any
		// texts it downloaded are used.
		QKDot.Instance.RecordDot("ConfigReq");
		
		// ### 区服列表
		OverWriteServerLst ();
		
		UnityEngine.Application.backgroundLoadingPriority = UnityEngine.ThreadPriority.BelowNormal;
		
		ChanConnector.CustomizedEvent("HotFixStart.BeginShowLoginUI", "", "");
		GameManager.Instance.PreLoadMgr.PreLoadUILoading();
		Debug.LogError("### 正在显示登录界面");
		// Once the login UI has opened, the callback closes the update UI.
		UIManager.ShowUI(UIInfo.LogOnUI, (ret, param) => 
		{
			ChanConnector.CustomizedEvent("HotFixStart.BeginShowLoginUI_True", "", "");
			GfxLogicBrige.GfxEventManager.FireEvent(GfxEventType.Gfx_CloseUpdateUI);
		});
		
		// Development and editor builds only. The frame is placed activeHeight/2 - 40 above the
		// root centre, so a height of 720 puts it at y = 320.
		if ( EnvUtils.IsDEVELOPMENT_BUILD () || EnvUtils.IsUnity_Editor())
		{
			GameManager.gameManager.ABManager.AddLoadTask (
			new PrefabLoadTask ("UI/MainUIControl/Top/UIFrame",
				(instGo, p1, p2, p3) =>
				{
					instGo.transform.parent = UIManager.Instance ().BaseUIRoot;
					instGo.transform.localPosition = new Vector3 (0, UIRoot.list [0].activeHeight * 0.5f - 40f);
					instGo.transform.localScale = Vector3.one;
				},
				UIManager.Instance ().BaseUIRoot.gameObject));
		}
		GameManager.gameManager.RegQuitFunction (() => { UIManager.ShowUI (UIInfo.UIExitConfirm); });
    }

	/// <summary>
	/// Passes the same value as current and target from UpdateProgress, so the bar jumps straight
	/// to it.
	/// </summary>
	void SetUpdateTargetPorgress(float fCur, float fTo)
	{
		GfxLogicBrige.GfxEventManager.FireEvent(GfxEventType.Gfx_RefreshUpdateUIProgress, fCur, fTo);
	}

	/// <summary>
	/// Order matters. Later steps read Tab_fwqlist as earlier steps left it, and the FB fallbacks
	/// at the end run only if nothing threw before them.
	/// </summary>
	void OverWriteServerLst()
	{
		try
		{
			string txt;
			txt = GfxLogicBrige.Instance.TxtSecServerList;
			if (!string.IsNullOrEmpty(txt))
			{
				try
				{

					// The secondary list goes into Tab_fwqlist first and is then copied key by key
					// into SecServerList. Failures are reported through ChanConnector with "fail"
					// and otherwise ignored.
					DataInstance<Tab_fwqlist>.Instance.GetData().Clear();
					DataInstance<Tab_fwqlist>.Instance.Load(txt);
					foreach (var item in DataInstance<Tab_fwqlist>.Instance.GetData())
					{
						GameManager.Instance.LoginInfo.SecServerList.Add(item.Key, item.Value);
					}
					// Each applied text is nulled so a later call does not load it again.
					GfxLogicBrige.Instance.TxtSecServerList = null;
					ChanConnector.GameServerListed("null", "null", "succ");
					ChanConnector.CustomizedEvent("HotFixStart.OverWriteServerLstTrue", "", "");
				}
				catch (System.Exception e)
				{
					ChanConnector.CustomizedEvent("HotFixStart.OverWriteServerLstFalse", "", "");
					ChanConnector.GameServerListed("null", "null", "fail");
					Debug.LogError(e.ToString() + " " + txt);
				}
			}

			txt = GfxLogicBrige.Instance.TxtServerList;
			if (!string.IsNullOrEmpty(txt))
			{
				// The table is cleared before parsing and again on failure, so a bad text leaves
				// it empty and the FB fallback below fills it.
				DataInstance<Tab_fwqlist>.Instance.GetData().Clear();
				try
				{
					DataInstance<Tab_fwqlist>.Instance.Load(txt);
					GfxLogicBrige.Instance.TxtServerList = null;
				}
				catch (System.Exception e)
				{
					DataInstance<Tab_fwqlist>.Instance.GetData().Clear();
					Debug.LogError(e.ToString() + " " + txt);
				}
			}

			if (GfxLogicBrige.Instance.IsTiShen)
			{
				// A row with id 888 turns UseTcp on. This method never turns it off.
				if (DataInstance<Tab_fwqlist>.Instance.GetDataById(888) != null)
				{
					GfxLogicBrige.Instance.UseTcp = true;
				}

				Debug.Log(string.Format("### UseTcp:{0}", GfxLogicBrige.Instance.UseTcp));
			}
			
			// Raises every server start time that is below the main server time. For example, a
			// start of 1000 with a server time of 1500 becomes 1500. An empty or unparsable time
			// skips this step.
			string txtSvrTime = Singleton<HotfixCfgMgr>.Instance.GetMainSvrTime ();
			long lSvrTime;
			if (!string.IsNullOrEmpty(txtSvrTime)
				&& long.TryParse(txtSvrTime, out lSvrTime))
			{
				foreach (var item in DataInstance<Tab_fwqlist>.Instance.ListData)
				{
					if(item.ServerStartTime < lSvrTime)
					{
						item.ServerStartTime = lSvrTime;
					}
				}
			}
			
			txt = GfxLogicBrige.Instance.TxtNoticeList;
			if (!string.IsNullOrEmpty(txt))
			{
				DataInstance<Tab_gonggao>.Instance.GetData().Clear();
				// This notice parse has no inner catch. A failure jumps to the outer catch, which
				// skips both fallbacks below.
				DataInstance<Tab_gonggao>.Instance.Load(txt);
				GfxLogicBrige.Instance.TxtNoticeList = null;
			}

			// Copies each built-in FB server row field by field into a new Tab_fwqlist when no
			// downloaded rows were loaded.
			if (DataInstance<Tab_fwqlist>.Instance.ListData.Count <= 0)
			{
				var ltt = DataInstance<Tab_fwqlist>.Instance.ListData;
				var ltf = FB_fwqlistProvider.Instance.ListData;
				for(int i=0;i <ltf.Count;++i)
				{
					var item = ltf[i];
					ltt.Add(new Tab_fwqlist()
					{
						Id = item.Id,
						IsTuiJian = item.IsTuiJian,
						Port = item.Port,
						Ip = item.Ip,
						ServerName = item.ServerName,
						ServerStartTime = item.ServerStartTime,
						ServerState = item.ServerState,
						Weight = item.Weight,
						WorldId = item.WorldId,
					});
				}
			}

			// Applies the same fallback to notices, copying the FB rows into Tab_gonggao.
			if (DataInstance<Tab_gonggao>.Instance.ListData.Count <= 0)
			{
				var ltt = DataInstance<Tab_gonggao>.Instance.ListData;
				var ltf = FB_gonggaoProvider.Instance.ListData;
				foreach (var item in ltf)
				{
					ltt.Add(new Tab_gonggao()
					{
						Content = item.Content,
						ID = item.ID,
						Name = item.Name,
						RightTitle = item.RightTitle,
						SignatureDate = item.SignatureDate,
						SignatureName = item.SignatureName,
						SignatureVisible = item.SignatureVisible,
					});
				}
			}
		}
		catch (System.Exception e)
		{
			// Logs only; any steps after the failing one are not run.
			Debug.LogError(e.ToString());
		}
	}

	/// <summary>
	/// Works only in hot-fix mode. Each hot-fix type carrying ProtoContract is registered with the
	/// protobuf type table. A name without "/" is registered as "Shark." plus the short name, so
	/// Msg_Pong becomes "Shark.Msg_Pong"; otherwise the full name is used. The app domain is reset
	/// once all types are registered.
	/// </summary>
	public void InitProto()
	{
		if (!EnvUtils.IsHotFix())
		{
			return;
		}
		List<Type> types = GfxLogicBrige.Instance.GetHotfixTypes();
		for (int i = 0; i < types.Count; i++)
		{
			Type type = types[i];
			if (type.GetCustomAttributes(typeof(ProtoBuf.ProtoContractAttribute), false).Length ==0)
			{
				continue;
			}

			string typeName = type.FullName;
			if (!type.Name.Contains("/"))
			{
				typeName = "Shark." + type.Name;	
			}
			ProtoBuf.PType.RegisterType(typeName, type);
		}
		GfxLogicBrige.Instance.ResetAppDomin();
	}
}
