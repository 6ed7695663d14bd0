/*
 * Reports whether a scene id is a boss-home copy; ids missing from FB_SceneClass give false.
 */
using Shark;

/// <summary>
/// 副本场景的判定：按场景表 FB_SceneClass 一行的类型（Type）说一个场景是哪类副本。
/// </summary>
public static class GameDefineCopyScene
{
	public static bool IsBossHomeScene(int nSceneId)
	{
		FB_SceneClass vScene = FB_SceneClassProvider.Instance.GetDataById(nSceneId);
		return vScene != null && vScene.Type == (int)FB_SceneClass.EType.BossHome;
	}
}
