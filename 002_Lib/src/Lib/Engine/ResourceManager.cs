/*
 * Loads from Resources synchronously and instantiates the result. Every miss goes to OnNoData,
 * which forwards to the handler set by RegisterHanderForNoData, or only logs before that
 * registration. Head-info boards are instances of prefabs under Prefab/HeadInfo/, named after the
 * prefab.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// 资源管理：同步加载与实例化资源，头顶信息板的加载与回收，资源缺失时的处理
/// </summary>
public partial class ResourceManager
{
	public delegate void LoadHeadInfoDelegate(GameObject objHeadInfo);

	private const string HeadInfoPath = "Prefab/HeadInfo/";

	private static Action<string> s_NoDataHandler;

	/// <summary>
	/// 登记资源缺失时的处理：记下缺失的资源名
	/// </summary>
	public static void RegisterHanderForNoData()
	{
		// Reading Instance here also creates the bridge if it does not exist yet.
		s_NoDataHandler = GfxLogicBrige.Instance.WriteLoadFailName;
	}

	public static void OnNoData(string path)
	{
		if (s_NoDataHandler != null)
		{
			s_NoDataHandler(path);
		}
		else
		{
			Debug.LogError("### no resource: " + path);
		}
	}

	public static Object InstantiateResource(string path, string name)
	{
		// The path is relative to a Resources folder and has no file extension.
		Object res = Resources.Load(path);
		if (res == null)
		{
			OnNoData(path);
			return null;
		}
		Object inst = Object.Instantiate(res);
		if (!string.IsNullOrEmpty(name))
		{
			inst.name = name;
		}
		return inst;
	}

	public static void LoadHeadInfoPrefab(int resType, GameObject parent, string name, LoadHeadInfoDelegate delLoad)
	{
		GameObject headInfo = InstantiateResource(HeadInfoPath + name, name) as GameObject;
		if (headInfo == null)
		{
			return;
		}
		if (parent != null)
		{
			headInfo.transform.parent = parent.transform;
		}
		if (delLoad != null)
		{
			delLoad(headInfo);
		}
	}

	public static void UnLoadHeadInfoPrefab(GameObject headInfo)
	{
		if (headInfo != null)
		{
			// Destroy takes effect at the end of the frame, not at once.
			Object.Destroy(headInfo);
		}
	}
}
