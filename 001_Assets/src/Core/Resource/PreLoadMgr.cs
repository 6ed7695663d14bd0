/*
 * Queues resource load tasks on ABManager and records each path in a dictionary, so a path is
 * submitted at most once while it stays recorded. Cutscene paths and create-role paths are also
 * kept in group lists. UnLoadMov and UnLoadCreatePreloadRes use those lists to release a whole
 * group and forget its paths. Paths preloaded without a group are kept only in the dictionary, and
 * none of this class's methods remove them.
 */
using System.Collections.Generic;
using UnityEngine;
using Shark;

/// <summary>
/// 预加载管理：把接下来要用的资源提前交给 ABManager 读进来（载入界面背景、公共资源、坐骑模型 ...），
/// 记住已预加载的路径，同一资源只提交一次。
/// </summary>
public class PreLoadMgr
{
	// 刚创建的角色第一次进场景
	public bool IsNewBorn = false;
	// 公共资源（PreloadLst）已提交
	public bool IsPublicLoaded = false;

	/// <summary>
	/// Key is the resource path. Value is the task whose loader is released when its group unloads.
	/// </summary>
	private Dictionary<string, PreloadRsTask> m_dictPreload = new Dictionary<string, PreloadRsTask>();

	// 按用途分组记下的预加载路径，用完一组整组释放
	private List<string> m_lstMovRes = new List<string>();
	private List<string> m_lstCreateRes = new List<string>();

	/// <summary>
	/// Empty paths and already recorded paths are skipped. A repeat call therefore neither reloads
	/// the resource nor adds it to a second group.
	/// </summary>
	private void Preload(string path, uint priority, List<string> group = null)
	{
		if (string.IsNullOrEmpty(path) || m_dictPreload.ContainsKey(path))
		{
			return;
		}
		PreloadRsTask task = new PreloadRsTask(path, priority);
		m_dictPreload.Add(path, task);
		if (group != null)
		{
			group.Add(path);
		}
		// The path is recorded before the task is queued, so a repeat call while loading is
		// stopped by the check above.
		GameManager.gameManager.ABManager.AddLoadTask(task);
	}

	private void UnLoadGroup(List<string> group)
	{
		for (int i = 0; i < group.Count; i++)
		{
			PreloadRsTask task;
			// Paths missing from the dictionary are skipped, but the whole group list is still
			// cleared afterwards.
			if (m_dictPreload.TryGetValue(group[i], out task))
			{
				task.m_ABLoader.Release();
				m_dictPreload.Remove(group[i]);
			}
		}
		group.Clear();
	}

	// 过场动画的资源
	public void PreloadMov(string path)
	{
		// Every preload in this class passes the same priority, RP_UI_PRELOAD_PATHRES.
		Preload(path, (uint)EResPriority.RP_UI_PRELOAD_PATHRES, m_lstMovRes);
	}

	public void UnLoadMov()
	{
		UnLoadGroup(m_lstMovRes);
	}

	// 创建角色界面用的资源（模型、展示动画）
	public void PreloadCreateRes(string path)
	{
		Preload(path, (uint)EResPriority.RP_UI_PRELOAD_PATHRES, m_lstCreateRes);
	}

	// 离开创建角色（进入游戏场景）后释放
	public void UnLoadCreatePreloadRes()
	{
		UnLoadGroup(m_lstCreateRes);
	}

	// 主角的技能动画（模型表里的动画资源）
	public void PreloadAllSkillResouce()
	{
		// Looks up the model of the character entering the scene. If there is no model row,
		// nothing is loaded.
		FB_CharModel charModel = FB_CharModelProvider.Instance.GetDataById(GameManager.gameManager.PlayerDataPool.EnterSceneCache.EnterSceneCharModelID);
		if (charModel != null)
		{
			Preload(charModel.AnimPath, (uint)EResPriority.RP_UI_PRELOAD_PATHRES);
		}
	}

	// 新角色第一次进场景：主角模型
	public void PreloadNewbornRes()
	{
		FB_CharModel charModel = FB_CharModelProvider.Instance.GetDataById(GameManager.gameManager.PlayerDataPool.EnterSceneCache.EnterSceneCharModelID);
		if (charModel != null)
		{
			// Loads the model itself (ResPath), where PreloadAllSkillResouce loads AnimPath from
			// the same row.
			Preload(charModel.ResPath, (uint)EResPriority.RP_UI_PRELOAD_PATHRES);
		}
	}

	private void PreloadUI(int uiId)
	{
		// An unknown ui id gives null path data, and then nothing is loaded.
		UIPathData pathData = UIPathData.GetUIPathData(uiId);
		if (pathData != null)
		{
			Preload(pathData.path, (uint)EResPriority.RP_UI_PRELOAD_PATHRES);
		}
	}

	// 载入界面
	public void PreLoadUILoading()
	{
		PreloadUI(UIInfo.LoadingWindow);
	}

	// 回登录场景时要显示的账号登录界面
	public void PreLoadLoginUI()
	{
		PreloadUI(UIInfo.LoginAccount);
	}

	// 场景表里该场景的载入背景
	public void PreloadLoadingBGTex(string loadingPath)
	{
		Preload(loadingPath, (uint)EResPriority.RP_UI_PRELOAD_PATHRES);
	}

	// LoadingWindow 已提交公共资源列表（UI/PreloadLst）
	public void PreLoadPublicRes()
	{
		// Only sets the flag; no load task is queued here.
		IsPublicLoaded = true;
	}

	// 坐骑模型
	public void PreloadMountAnim(FB_CharMount charMount)
	{
		if (charMount == null)
		{
			return;
		}
		// The mount's model row is found through its ModelId.
		FB_CharModel charModel = FB_CharModelProvider.Instance.GetDataById(charMount.ModelId);
		if (charModel != null)
		{
			Preload(charModel.ResPath, (uint)EResPriority.RP_UI_PRELOAD_PATHRES);
		}
	}
}
