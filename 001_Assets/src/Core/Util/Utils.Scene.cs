using System.Collections.Generic;
using Shark;

/// <summary>
/// Utils that tell which kind of scene a scene class id is. The boss scenes come from the world boss table
/// (FB_WorldBoss: a row's SceneID and its class, WorldBossClass = Class / 100); the armour challenge scenes from
/// FB_ShenWangZhanJiaCsBase; the god domain (神域) and the prison by their names in the scene table.
/// </summary>
public partial class Utils
{
	// world boss rows are grouped by Class / 100
	private const int WorldBossClassDivisor = 100;

	// scene class names that mark the god domain and the prison
	private const string ShenYuSceneName = "神域";
	private const string PrisonSceneName = "監獄";
	private const string PrisonSceneNameSimple = "监狱";

	private static bool IsWorldBossSceneOfClass(int nSceneClassId, WorldBossClass eClass)
	{
		List<FB_WorldBoss> list = FB_WorldBossProvider.Instance.ListData;
		for (int i = 0; i < list.Count; i++)
		{
			if (list[i].SceneID == nSceneClassId && list[i].Class / WorldBossClassDivisor == (int)eClass)
			{
				return true;
			}
		}
		return false;
	}

	private static bool IsSceneNamed(int nSceneClassId, string strName)
	{
		FB_SceneClass scene = FB_SceneClassProvider.Instance.GetDataById(nSceneClassId);
		return scene != null && !string.IsNullOrEmpty(scene.Name) && scene.Name.Contains(strName);
	}

	public static bool IsInWorldBossScene(int nSceneClassId)
	{
		List<FB_WorldBoss> list = FB_WorldBossProvider.Instance.ListData;
		for (int i = 0; i < list.Count; i++)
		{
			if (list[i].SceneID == nSceneClassId)
			{
				return true;
			}
		}
		return false;
	}

	// 縹緲聖殿
	public static bool IsInPiaoMiao(int nSceneClassId)
	{
		return IsWorldBossSceneOfClass(nSceneClassId, WorldBossClass.PiaoMiaoShengDian);
	}

	// 太初古礦
	public static bool IsInTaiChuGuKuang(int nSceneClassId)
	{
		return IsWorldBossSceneOfClass(nSceneClassId, WorldBossClass.TaiChuGuKuang);
	}

	// 遺落戰境
	public static bool IsInYiLuoZhanJing(int nSceneClassId)
	{
		return IsWorldBossSceneOfClass(nSceneClassId, WorldBossClass.YiLuoBoss);
	}

	// the god-demon (神魔) boss scenes: 神魔秘域 and 神魔之谷
	public static bool IsShenMoPanel(int nSceneClassId)
	{
		return IsWorldBossSceneOfClass(nSceneClassId, WorldBossClass.SMMY) || IsWorldBossSceneOfClass(nSceneClassId, WorldBossClass.SMMZG);
	}

	// the armour (戰甲) challenge copy scenes
	public static bool IsInZhanJiaCS(int nSceneClassId)
	{
		List<FB_ShenWangZhanJiaCsBase> list = FB_ShenWangZhanJiaCsBaseProvider.Instance.ListData;
		for (int i = 0; i < list.Count; i++)
		{
			if (list[i].CopySceneId == nSceneClassId)
			{
				return true;
			}
		}
		return false;
	}

	public static bool IsInShenYu(int nSceneClassId)
	{
		return IsSceneNamed(nSceneClassId, ShenYuSceneName);
	}

	// is the main player in the prison
	public static bool IsPrisonScene()
	{
		int nSceneClassId = GameManager.gameManager.RunningScene;
		return IsSceneNamed(nSceneClassId, PrisonSceneName) || IsSceneNamed(nSceneClassId, PrisonSceneNameSimple);
	}

	// back from the cross-server world to the own server
	public static bool CanGoBack()
	{
		return IsInOtherWorld();
	}
}
