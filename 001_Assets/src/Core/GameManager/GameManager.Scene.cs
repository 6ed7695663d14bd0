/*
 * Scene-side presentation on GameManager: copy-scene cooldowns, billboard cameras, three lazily
 * built effect holders (scene effects, camera-front effects, the battle-royale safe zone), anchors
 * for dynamic scene effects, NPC voice bookkeeping and quality settings. CheckEffectLogic builds
 * each holder on first use through a ref to its field. ShowSceneEffect and RemoveSceneEffect keep
 * m_ShowingSceneEffects in step with what plays. OnSceneLoadEnd drops the holders, the anchor
 * cache and the showing list, so the next request builds fresh ones in the new scene. It then
 * confirms entry to the server unless the loaded scene is the login one.
 */
using System.Collections.Generic;
using UnityEngine;
using Games.GlobeDefine;
using Games.LogicObj;
using Shark;

/// <summary>
/// GameManager 与场景表现：副本冷却、名字板相机、相机特效与场景特效（服务器下发的特效、吃鸡缩圈）、
/// 动态场景特效的挂点、NPC 语音是否播过、阴影与贴图质量设置。
/// </summary>
public partial class GameManager
{
	// 场景特效、相机特效、吃鸡安全区挂在这三个物体的特效逻辑上（场景切换时随场景清掉）
	private EffectLogic m_SceneEffectLogic;
	private EffectLogic m_CameraEffectLogic;
	private EffectLogic m_ChiJiEffectLogic;
	/// <summary>
	/// Effect ids now playing on the scene holder; this list stops one id from starting twice and
	/// stops ids that never started from being stopped.
	/// </summary>
	private List<int> m_ShowingSceneEffects = new List<int>();

	// 动态场景特效（FB_DymaticSceneEffect）的挂点
	private Dictionary<int, Transform> m_DymaticEffectModels = new Dictionary<int, Transform>();

	// 本次进场景后已经播过语音的 NPC（ServerID）
	private List<int> m_NPCSoundPlayedList = new List<int>();
	public List<int> NPCSoundPlayedList
	{
		get { return m_NPCSoundPlayedList; }
	}

	// 显示投影阴影（而不是角色下的圆形阴影）
	public bool ShowShadowProjector = false;

	// 低端机：进场景后的初始化分帧做
	public bool IsLowAndroid
	{
		// systemMemorySize is in megabytes, so an Android device with 1,900 MB counts as low and
		// one with 2,048 MB does not.
		get { return Application.platform == RuntimePlatform.Android && SystemInfo.systemMemorySize < 2048; }
	}

	public bool IsLowIOS
	{
		get { return Application.platform == RuntimePlatform.IPhonePlayer && SystemInfo.systemMemorySize < 1024; }
	}

	// 界面假模型相机画到的贴图
	public Texture FakeTexture
	{
		get
		{
			// Gives null when the scene has no fake-object camera; m_ActiveScene itself must
			// exist.
			Camera cam = m_ActiveScene.FakeObjCam;
			return cam != null ? cam.targetTexture : null;
		}
	}

	// 贴图质量：0 高、1 中、2 低，按比例缩小主贴图
	public void ResetRenderTexture(int nLevel)
	{
		// Clamp keeps the level within 0..2, so 5 acts as 2 (quarter-size textures) and -1 acts as
		// 0 (full size).
		QualitySettings.masterTextureLimit = Mathf.Clamp(nLevel, 0, 2);
	}

	// 画面设为最低档：降低分辨率比例
	public void setDesignContentScale()
	{
		// Level 0 is the first entry of the project's quality list; true applies expensive changes
		// such as anti-aliasing at once.
		QualitySettings.SetQualityLevel(0, true);
	}

	// 副本是否在冷却中（上次进入时间记在任务数据 CoolDownTimeMDID 里，单位秒）；bShowTip 时提示剩余时间
	public bool IsCopySceneCD(int nCopySceneId, bool bShowTip = false)
	{
		FB_CopySceneLimit limit = FB_CopySceneLimitProvider.Instance.GetDataById(nCopySceneId);
		// Without a limit row, a positive cooldown, a positive data id or a MissionManager, the
		// copy counts as not cooling down.
		if (limit == null || limit.CoolDownTime <= 0 || limit.CoolDownTimeMDID <= 0 || MissionManager == null)
		{
			return false;
		}
		long lastTime = MissionManager.Missions.GetMissionDataById((EMissionDataId)limit.CoolDownTimeMDID);
		// Example: a last entry at 1,000 s, a cooldown of 300 s and a server time of 1,100,000 ms
		// give 1,000 + 300 - 1,100 = 200 s left, shown as 03:20.
		long leftSeconds = lastTime + limit.CoolDownTime - ServerTimeHelper.CurServerTime / 1000;
		if (leftSeconds <= 0)
		{
			return false;
		}
		if (bShowTip)
		{
			MessageTipManager.ShowTips(string.Format("{0}  {1:D2}:{2:D2}", limit.Name, leftSeconds / 60, leftSeconds % 60));
		}
		return true;
	}

	// 头顶信息板朝向场景主相机
	public void BillSetAttr(BillBoard billBoard)
	{
		if (billBoard == null)
		{
			return;
		}
		// With no main camera, the board keeps whatever camera it had before it is initialised.
		if (m_ActiveScene.MainCamera != null)
		{
			billBoard.MainCarmra = m_ActiveScene.MainCamera;
		}
		billBoard.InitCameraPos();
		billBoard.InitScale();
	}

	#region 场景特效
	/// <summary>
	/// The ref lets the first call store the new holder in the caller's field so later calls reuse
	/// it; a null parent leaves it at the scene root.
	/// </summary>
	private EffectLogic CheckEffectLogic(ref EffectLogic effectLogic, string strName, Transform parent)
	{
		if (effectLogic == null)
		{
			GameObject go = new GameObject(strName);
			if (parent != null)
			{
				go.transform.parent = parent;
			}
			effectLogic = ComponentFactory.Inst.CheckAndCreateComponent<EffectLogic>(go, true);
			effectLogic.InitEffect(go);
		}
		return effectLogic;
	}

	// 服务器让显示的场景特效
	public void ShowSceneEffect(List<int> lstEffectId)
	{
		EffectLogic effectLogic = CheckEffectLogic(ref m_SceneEffectLogic, "SceneEffect", null);
		for (int i = 0; i < lstEffectId.Count; i++)
		{
			int nEffectId = lstEffectId[i];
			if (!m_ShowingSceneEffects.Contains(nEffectId))
			{
				m_ShowingSceneEffects.Add(nEffectId);
				effectLogic.PlayEffect(nEffectId);
			}
		}
	}

	public void RemoveSceneEffect(List<int> lstEffectId)
	{
		for (int i = 0; i < lstEffectId.Count; i++)
		{
			int nEffectId = lstEffectId[i];
			// List.Remove returns false for ids that are not showing, so those are skipped without
			// touching the holder.
			if (m_ShowingSceneEffects.Remove(nEffectId) && m_SceneEffectLogic != null)
			{
				m_SceneEffectLogic.StopEffect(nEffectId);
			}
		}
	}

	// 剧情等需要干净画面时：清掉全部场景特效
	public void UnLoadSceneEffect()
	{
		m_ShowingSceneEffects.Clear();
		if (m_SceneEffectLogic != null)
		{
			m_SceneEffectLogic.ClearEffect();
		}
	}

	// 吃鸡缩圈：安全区特效放到当前圈的圆心（表里的平面坐标 PosX、PosY），按半径缩放
	public void ShowChiJiSceneEffect()
	{
		FB_ChiJiBase quan = FB_ChiJiBaseProvider.Instance.GetDataById(PlayerDataPool.ChiJiNowQuanId);
		if (quan == null)
		{
			return;
		}
		EffectLogic effectLogic = CheckEffectLogic(ref m_ChiJiEffectLogic, "ChiJiSceneEffect", null);
		Transform trans = effectLogic.transform;
		// The table's PosY is the ground-plane z, and the height comes from the terrain under that
		// point; a radius of 50 scales the holder to 50 on every axis.
		trans.position = Games.Scene.ActiveScene.GetTerrainPosition(new Vector3(quan.PosX, 0f, quan.PosY));
		trans.localScale = Vector3.one * quan.Radii;
	}

	// 动态场景特效的挂点：第一次要时建在当前场景里，场景切换时清掉
	public Transform GetDymaticEffectModels(int nId)
	{
		Transform root;
		// In Unity a cached anchor whose object was destroyed compares equal to null, so such an
		// anchor is rebuilt.
		if (m_DymaticEffectModels.TryGetValue(nId, out root) && root != null)
		{
			return root;
		}
		FB_DymaticSceneEffect data = FB_DymaticSceneEffectProvider.Instance.GetDataById(nId);
		// Rows that belong to a scene other than RunningScene get no anchor.
		if (data == null || data.WSSceneID != RunningScene)
		{
			return null;
		}
		GameObject go = new GameObject("DymaticEffect_" + nId);
		// A scale of 0 or below falls back to 1; UpOrDownAngle is the pitch and FaceDir the yaw.
		go.transform.localScale = Vector3.one * (data.Scale > 0f ? data.Scale : 1f);
		go.transform.rotation = Quaternion.Euler(data.UpOrDownAngle, data.FaceDir, 0f);
		go.SetActive(data.IsDefaultShow);
		m_DymaticEffectModels[nId] = go.transform;
		return go.transform;
	}
	#endregion

	#region 相机特效
	// 相机前的全屏特效（特效表 ID）
	public void ShowCameraEffect(int nEffectId)
	{
		// Parenting under the main camera makes the effect move with it; without a camera the
		// holder sits at the scene root.
		Transform parent = m_ActiveScene.MainCamera != null ? m_ActiveScene.MainCamera.transform : null;
		EffectLogic effectLogic = CheckEffectLogic(ref m_CameraEffectLogic, "CameraEffect", parent);
		effectLogic.PlayEffect(nEffectId);
	}

	public void HideCameraEffect(int nEffectId)
	{
		if (m_CameraEffectLogic != null)
		{
			m_CameraEffectLogic.StopEffect(nEffectId);
		}
	}
	#endregion

	// 膜拜国王（送花、扔炸弹）成功：膜拜的玩家与国王相互面对，膜拜面板刷新献花数或鼓舞度
	public void KingMoBaiEffect(int nPlayerObjId, int nKingObjId, EKingMoBaiType eType)
	{
		Obj_Character king = ObjManager.Instance.FindObjCharacterInScene(nKingObjId);
		Obj_Character player = ObjManager.Instance.FindObjCharacterInScene(nPlayerObjId);
		// Facing needs both objects in the scene, but the panel event fires either way, and any
		// type other than flower counts as a bomb.
		if (king != null && player != null)
		{
			player.FaceTo(king.Position);
			king.FaceTo(player.Position);
		}
		if (eType == EKingMoBaiType.EKingMoBai_Flower)
		{
			CEventManager.Instance.FireEvent(EEventType.Event_UpdateMoBaiFlower);
		}
		else
		{
			CEventManager.Instance.FireEvent(EEventType.Event_UpdateMoBaiBomb);
		}
	}

	// 进场景：NPC 语音重新可以播
	public void ClearNPCSoundPlayedList()
	{
		m_NPCSoundPlayedList.Clear();
	}

	// 场景加载完成（Event_OnSceneLoadEnd，加载界面在场景载入后发出）：上一个场景的特效挂点作废；
	// 进的是服务器让进的场景（GC_ENTER_SCENE）时告诉服务器已经进入（CG_ENTER_SCENE_OK），服务器随后发来主角（GC_CREATE_PLAYER）与其数据
	public void OnSceneLoadEnd()
	{
		m_ShowingSceneEffects.Clear();
		m_SceneEffectLogic = null;
		m_CameraEffectLogic = null;
		m_ChiJiEffectLogic = null;
		m_DymaticEffectModels.Clear();
		ObjManager.Instance.OnEnterScene();
		// No entry confirmation is sent when the loaded scene is the login scene.
		if (RunningScene != (int)GameDefine_Globe.SCENE_DEFINE.SCENE_LOGIN)
		{
			CG_ENTER_SCENE_OK enterSceneOK = new CG_ENTER_SCENE_OK();
			enterSceneOK.isOK = 1;
			NetworkSystem.Instance.SendMessage(enterSceneOK);
		}
	}
}
