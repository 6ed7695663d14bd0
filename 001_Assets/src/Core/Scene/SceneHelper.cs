/*
 * Reads the build index of the scene SceneManager reports as active.
 */
using UnityEngine.SceneManagement;

/// <summary>
/// 场景查询（GameManager.SceneHelper）。
/// </summary>
public class SceneHelper
{
	// 当前激活场景在构建列表里的序号
	public int GetCurActiveSceneIndex()
	{
		return SceneManager.GetActiveScene().buildIndex;
	}
}
