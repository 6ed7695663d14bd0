/*
 * Holds shared presentation-side state in one instance that Instance creates lazily. The event
 * manager is a separate static, created with the type, so both sides can exchange events without
 * touching Instance. Most members are plain fields and flag setters. ABManager builds its host
 * object on first access, and the names of missing resources collect in a list.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using GfxFramework;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// 表现层与逻辑层之间的桥：表现层的状态与开关放在这里，两边通过 GfxEventManager 互发事件
/// </summary>
public partial class GfxLogicBrige
{
	private static GfxLogicBrige s_Instance;

	public static GfxLogicBrige Instance
	{
		get
		{
			if (s_Instance == null)
			{
				// Created on first access from any caller; nothing here resets it.
				s_Instance = new GfxLogicBrige();
			}
			return s_Instance;
		}
	}

	private static readonly GfxEventManager s_GfxEventManager = new GfxEventManager();

	public static GfxEventManager GfxEventManager
	{
		get { return s_GfxEventManager; }
	}

	// 启动时从CDN取来的区服列表、二级区服列表、公告与维护信息（没取到时为空）
	public string TxtServerList;
	public string TxtSecServerList;
	public string TxtNoticeList;
	public string TxtMaintainInfo;

	// 提审包（应用商店审核用的包）
	public bool IsTiShen = false;
	// the game connection is TCP (NetWorkHelper over NettyWorkHelper's TcpClient): the server's kick (GC_KickMe_Ret) closes it
	public bool UseTcp = true;

	public string GameVersion = "1.0.0";
	public float GameStartTime = 0f;
	public string ServerName = string.Empty;
	public string DeviceSN = string.Empty;
	public string Idfa = string.Empty;
	public string UMID = string.Empty;
	public string MacAddr = string.Empty;

	private ABManager m_ABManager;

	/// <summary>
	/// 资源加载管理：第一次用到时挂在它自己的常驻物体上，每帧执行加载任务
	/// </summary>
	public ABManager ABManager
	{
		get
		{
			// Unity's null check is also true after the host object is destroyed, so the next
			// access builds a new ABManager.
			if (m_ABManager == null)
			{
				GameObject go = new GameObject("ABManager");
				// Keeps the host alive across scene loads.
				Object.DontDestroyOnLoad(go);
				m_ABManager = go.AddComponent<ABManager>();
			}
			return m_ABManager;
		}
	}

	public CameraEffectManager CameraEffectManager;
	public GameObject GoMainPlayer;

	public bool IsAutocombat;
	public bool IsFitting;
	public bool IsFittingMount;
	public bool IsSceneLoading;
	public bool IsFirstUpdateSubResources = true;
	public bool MainPlayerDie;
	public bool OutOfAutoOnMainMissionLevel;
	public int CurMainMissionId;
	public int SceneSpecialEffectState;

	// 当前场景：场景上的逻辑脚本（启动时登记），两张光照贴图的编号，远处物体的裁剪距离（按层）
	public MonoBehaviour SceneLogic;
	public int FirstLightMap;
	public int SecLightMap;
	public List<float> SceneCullParams = new List<float>();
	public int SceneSpecialModelAndEffectState;

	private bool m_bIsDynamicBone;
	private bool m_bIsBloodAwaken;
	private bool m_bIsInSky;
	private bool m_bIsMount;
	private readonly List<string> m_LoadFailNames = new List<string>();

	public bool IsTiShenFu()
	{
		return IsTiShen;
	}

	public bool IsAutoGongGao()
	{
		// Always the opposite of IsTiShen.
		return !IsTiShen;
	}

	public bool IsShowGMBtn()
	{
		return false;
	}

	public void SetIsDynamicBone(bool isDynamicBone)
	{
		m_bIsDynamicBone = isDynamicBone;
	}

	public bool IsDynamicBone()
	{
		return m_bIsDynamicBone;
	}

	public void SetIsBloodAwaken(bool value)
	{
		m_bIsBloodAwaken = value;
	}

	public void SetIsInSky(bool value)
	{
		m_bIsInSky = value;
	}

	public void SetIsMount(bool value)
	{
		m_bIsMount = value;
	}

	public void WriteLoadFailName(string name)
	{
		// Every call appends, so one name that fails repeatedly appears repeatedly.
		m_LoadFailNames.Add(name);
		Debug.LogError("### load fail: " + name);
	}

	/// <summary>
	/// 热更程序集里的全部类型（逻辑代码直接编进程序时就是本程序集）
	/// </summary>
	public List<Type> GetHotfixTypes()
	{
		// Builds a new list on each call, so callers may change it freely.
		return new List<Type>(typeof(GfxLogicBrige).Assembly.GetTypes());
	}

	/// <summary>
	/// 注册完协议类型后释放热更程序集的反射缓存；逻辑代码直接编进程序时没有单独的域
	/// </summary>
	public void ResetAppDomin()
	{
	}
}
