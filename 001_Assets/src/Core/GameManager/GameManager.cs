/*
 * Keeps one game manager in a static field. Awake fills that field and must run before anything
 * reads GameManager.Instance. InitManagerScript creates PlayerData, so PlayerDataPool is null
 * until it is called. InitGame stores the root object and starts the network. Each frame, UIUpdate
 * handles network messages, then the managers, then the key shortcuts, then the Escape key, in
 * that order. ObjUpdate runs the registered logic components, then the active scene, then the
 * object managers.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Games.GlobeDefine;
using Shark;
using Games.Scene;

/// <summary>
/// 游戏逻辑总管理
/// HotFixStart.Init 中 new 出来后调用 Awake，之后由 GameManager.gameManager / GameManager.Instance 访问。
/// 持有玩家数据、登录信息、声音、预加载和各系统管理器；UnityInvoke / UnityPlayerInvoke 每帧驱动 UIUpdate、LateUpdate、ObjUpdate。
/// 其它系统在各自的 partial 文件里添加成员（GameManager.Tables.cs ...）。
/// </summary>
public partial class GameManager
{
	// 全局唯一的游戏管理器
	public static GameManager gameManager;

	/// <summary>
	/// Returns the same field as gameManager, so it is null until Awake has run.
	/// </summary>
	public static GameManager Instance
	{
		get { return gameManager; }
	}

	// 界面上的全局开关
	public static bool IsShowMain = true;
	public static bool PeiShiOpRedPoint = false;
	public static bool FirstVipInvestRedPoint = false;
	public static bool IsDelayProcessMsg = false;
	// 上次弹提示的帧，-1 表示没有
	public static int TipFrameCount = -1;
	// NPC 根节点模板（假模型等由它实例化）
	public static GameObject NpcRootPrefab;

	// 玩家数据
	private PlayerData m_PlayerDataPool;
	public PlayerData PlayerDataPool
	{
		get { return m_PlayerDataPool; }
	}

	private SoundManager m_SoundManager;
	public SoundManager SoundManager
	{
		get { return m_SoundManager; }
	}

	private SoundDataPool m_SoundDataPool = new SoundDataPool();
	public SoundDataPool SoundDataPool
	{
		get { return m_SoundDataPool; }
	}

	private ProjectorManager m_ProjectorManager;
	public ProjectorManager ProjectorManager
	{
		get { return m_ProjectorManager; }
	}

	// 当前运行的场景
	public int m_RunningScene = (int)GameDefine_Globe.SCENE_DEFINE.SCENE_LOGIN;
	public FB_SceneClass m_RunningSceneClass;
	/// <summary>
	/// The setter keeps m_RunningScene and m_RunningSceneClass in step by looking up the scene
	/// table row. Writing m_RunningScene directly leaves the class unchanged. The field starts as
	/// the login scene while the class is still null.
	/// </summary>
	public int RunningScene
	{
		get { return m_RunningScene; }
		set
		{
			m_RunningScene = value;
			m_RunningSceneClass = FB_SceneClassProvider.Instance.GetDataById(value);
		}
	}

	// 挂在 GameManager 上逐帧更新的逻辑组件（区域、网格控制、守护 ...）
	private List<ComponentBase> m_ComponentBases = new List<ComponentBase>();

	// 当前场景的各类根节点和假模型节点，场景逻辑启动时建好
	private ActiveScene m_ActiveScene = new ActiveScene();
	public ActiveScene ActiveScene
	{
		get { return m_ActiveScene; }
	}

	// 场景的表现层逻辑（GfxLogicBrige.Instance.SceneLogic），场景逻辑启动时记下，销毁时清空
	public MonoBehaviour SceneLogic;

	// 输入、场景、寻路查询
	private PhysicHelper m_PhysicHelper = new PhysicHelper();
	public PhysicHelper PhysicHelper
	{
		get { return m_PhysicHelper; }
	}
	private SceneHelper m_SceneHelper = new SceneHelper();
	public SceneHelper SceneHelper
	{
		get { return m_SceneHelper; }
	}
	private NavHelper m_NavHelper = new NavHelper();
	public NavHelper NavHelper
	{
		get { return m_NavHelper; }
	}

	// 键盘快捷键
	private KeyEvent m_KeyEvent = new KeyEvent();
	public KeyEvent KeyEvent
	{
		get { return m_KeyEvent; }
	}

	// 挂机设置（服务器 GC_GuaJiSet_Ret 的 GuajiSetValue），每种设置一位
	public int GuaJiSetValue = 0;

	// 返回键/退出时执行的函数
	private Action m_QuitFunction;

	private GameObject m_GameRoot;

	// 状态
	public bool IsAutoCombat = false;
	public bool IsLadderMatch = false;
	public bool IsAutoCreateRole = false;
	public bool IsFisrtEnterGame = true;
	public bool IsSDKOnSwitchUserWhileLoading = false;
	public bool IsSwitchAccountByUserCenter = false;
	public bool IsUpdateBatteryStateNow = false;
	public bool IsZhuHunFirst = true;
	public bool OnLineState = true;
	public bool BuyLadderCountCommit = false;
	public bool m_bIsOpenMainChatUI = false;
	public bool StarSoulMySoul = false;
	public bool StarSoulSoul = false;
	public bool TaiGuYiBaoPanel = false;
	public bool IsInCopyScene = false;
	public bool IsCopySceneEnd = false;
	public long CopySceneStartTime = 0;
	public int SelectRoleNum = 0;
	public bool IsDownLoadFirstZip = false;
	public bool IsDownLoadSecondZip = false;
	public bool IsDownLoadThirdZip = false;
	public string BatchSubVersion = string.Empty;
	// 测试用：网络线程下一次收消息时抛出异常
	public bool throwex = false;

	// 各系统管理器（GameManager.Managers.cs）
	partial void CreateManagers();
	partial void ResetManagers();
	partial void UpdateManagers();
	partial void UpdateObjManagers();
	// 网络（GameManager.Network.cs）
	partial void InitNetwork();
	partial void TickNetwork();
	// 捏脸网格（GameManager.Mesh.cs）
	partial void UpdateMeshBones();

	/// <summary>
	/// NpcRootPrefab is made inactive, so copies instantiated from it also start inactive.
	/// </summary>
	public void Awake()
	{
		gameManager = this;
		m_SoundManager = new SoundManager();
		// NPC 根节点模板：假模型等由它实例化（一个隐藏的空物体）
		NpcRootPrefab = new GameObject("NpcRoot");
		NpcRootPrefab.SetActive(false);
		// 引擎侧事件与常驻的游戏事件（场景加载完成等）的监听
		GfxEventHandler.RegistEvent();
	}

	public void SetProjectManager(ProjectorManager projectorManager)
	{
		m_ProjectorManager = projectorManager;
	}

	// 表格读完之后创建玩家数据和各系统管理器（它们的构造会读表）
	public void InitManagerScript()
	{
		m_PlayerDataPool = new PlayerData();
		CreateManagers();
	}

	public void InitGame(GameObject root)
	{
		m_GameRoot = root;
		ColorManager.InitColor();
		InitNetwork();
	}

	// UnityInvoke 每帧调用
	public void UIUpdate()
	{
		// 主线程处理收到的网络消息，分派给各消息处理器
		TickNetwork();

		UpdateManagers();
		m_KeyEvent.Update();

		// Escape is only checked while a quit function is registered. RegQuitFunction replaces any
		// earlier one, so only the most recent registration runs.
		if (m_QuitFunction != null && Input.GetKeyDown(KeyCode.Escape))
		{
			m_QuitFunction();
		}
	}

	public void LateUpdate()
	{
		UpdateMeshBones();
	}

	// UnityPlayerInvoke 每帧调用：场景里的逻辑组件
	public void ObjUpdate()
	{
		// The loop runs backwards so that removing a null entry at i does not skip the next one.
		// The bounds check covers components whose Update shrank the list below the current index.
		for (int i = m_ComponentBases.Count - 1; i >= 0; i--)
		{
			if (i >= m_ComponentBases.Count)
			{
				continue;
			}
			ComponentBase comp = m_ComponentBases[i];
			if (comp == null)
			{
				m_ComponentBases.RemoveAt(i);
				continue;
			}
			// one added without its start (ComponentFactory starts it the next frame) runs from then on
			if (!comp.IsInited)
			{
				continue;
			}
			comp.Update();
		}
		m_ActiveScene.Update();
		UpdateObjManagers();
	}

	public void AddComponentBase<T>(T comp) where T : ComponentBase
	{
		// Null and already listed components are ignored, so each component updates at most once
		// per ObjUpdate.
		if (comp != null && !m_ComponentBases.Contains(comp))
		{
			m_ComponentBases.Add(comp);
		}
	}

	public void RemoveComponentBase<T>(T comp) where T : ComponentBase
	{
		m_ComponentBases.Remove(comp);
	}

	public void RegQuitFunction(Action quitFunction)
	{
		m_QuitFunction = quitFunction;
	}

	public void UnRegQuitFunction()
	{
		m_QuitFunction = null;
	}

	public void SetHeadIcon(UISprite sprite, int menPai, int sex)
	{
		if (sprite == null)
		{
			return;
		}
		// menPai / 10 * 10 drops the ones digit, and sex follows a literal 0. For example, menPai
		// 23 and sex 1 give touxiang_icon_20_01.
		sprite.spriteName = string.Format("touxiang_icon_{0}_0{1}", menPai / 10 * 10, sex);
	}

	// 灰色头像（离线、不可用）
	public void SetHeadIconHui(UISprite sprite, int menPai, int sex)
	{
		if (sprite == null)
		{
			return;
		}
		SetHeadIcon(sprite, menPai, sex);
		sprite.color = Color.gray;
	}

	public bool IsGuaJiOpen(EGuaJiGameSetType eType)
	{
		// The setting type is used as the bit index into GuaJiSetValue through
		// BitOperator.GetBitFlag.
		return BitOperator.GetBitFlag(GuaJiSetValue, (int)eType);
	}

	public bool CheckIsSceneCopyMap()
	{
		// The class is null until the RunningScene setter has run, or when the scene id has no
		// table row. In either case this is not treated as a copy scene.
		if (m_RunningSceneClass == null)
		{
			return false;
		}
		return m_RunningSceneClass.Type == (int)ESceneClassType.SCT_Copy;
	}
}
