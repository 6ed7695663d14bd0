/*
 * Awake keeps the launcher alive across scene loads and installs its helper components and the
 * scene-loaded hook before Start begins reading tables, with HotFixStart.Start as the completion
 * callback.
 */
using UnityEngine;

/// <summary>
/// 引擎侧启动脚本：挂在第一个GameObject上，引擎起来后先读入 Tab_* 表（DataProvider.ReadFiles），读完进入热更逻辑
/// </summary>
public class GameLauncher : MonoBehaviour
{
	void Awake()
	{
		DontDestroyOnLoad(gameObject);
		gameObject.AddComponent<UnityInvoke>();
		gameObject.AddComponent<UnityPlayerInvoke>();
		SceneLogicBehaviour.RegisterSceneLoaded();
	}

	void Start()
	{
		StartCoroutine(new Shark.DataProvider().ReadFiles(HotFixStart.Start));
	}
}
