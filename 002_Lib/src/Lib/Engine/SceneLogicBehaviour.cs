/*
 * Keeps one logic object per loaded scene in s_Current. On each load the old object is destroyed
 * at once, so its OnDestroy runs while SceneLogic still points to it and sends the destroy event.
 * The new object's Start later takes over SceneLogic and sends the start event.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Shark;

/// <summary>
/// 场景上的逻辑脚本（引擎侧）：每个场景载入后挂上一个；启动时登记到 GfxLogicBrige 并通知热更层
/// Gfx_OnSceneLogicStart（ActiveScene.Init 等），场景卸载（下一个场景载入）时销毁并通知 Gfx_OnSceneLogicDestroy。
/// </summary>
public class SceneLogicBehaviour : MonoBehaviour
{
	static SceneLogicBehaviour s_Current;

	/// <summary>GameLauncher 启动时登记：之后每载入一个场景挂一个场景逻辑</summary>
	public static void RegisterSceneLoaded()
	{
		// Adds a handler on every call, so call it only once.
		SceneManager.sceneLoaded += OnSceneLoaded;
	}

	static void OnSceneLoaded(Scene scene, LoadSceneMode mode)
	{
		if (s_Current != null)
		{
			DestroyImmediate(s_Current.gameObject);
		}
		s_Current = new GameObject("SceneLogic_" + scene.name).AddComponent<SceneLogicBehaviour>();
	}

	void Start()
	{
		GfxLogicBrige.Instance.SceneLogic = this;
		GfxLogicBrige.GfxEventManager.FireEvent(GfxEventType.Gfx_OnSceneLogicStart);
	}

	void OnDestroy()
	{
		if (GfxLogicBrige.Instance.SceneLogic == this)
		{
			GfxLogicBrige.GfxEventManager.FireEvent(GfxEventType.Gfx_OnSceneLogicDestroy);
		}
	}
}
