/*
 * Client-side state on GameManager: the auto-combat switch, touch input, red-point refresh on bag
 * changes, the new-version prompt, the sub-package download prompt and the scene's six pillars.
 * Both item hooks rerun the red-point check once the managers exist. The pillar helper exists
 * between CreatePillarLogicHelper and RemovePillarLogicHelper and is null otherwise.
 */
using System.Collections.Generic;
using UnityEngine;
using Shark;

/// <summary>
/// GameManager 与客户端状态：自动战斗开关、触摸输入、背包变化时的红点、版本与分包资源、场景里的柱子机关。
/// </summary>
public partial class GameManager
{
	// 触摸与点选输入
	private ProcessInput m_ProcessInput = new ProcessInput();
	public ProcessInput ProcessInput
	{
		get { return m_ProcessInput; }
	}

	// 服务器通知的新版本号（与当前的 BatchSubVersion 不同时提示更新）
	public string NewVersion = string.Empty;

	// 场景里的柱子机关（引擎端 PillarLogic 醒来时创建，销毁时移除）
	public PillarLogicHelper PillarLogicHelper { get; private set; }

	// 自动战斗开关：逻辑层和表现层一起改
	public void SetAutocombat(bool bAuto)
	{
		// Both the logic flag and the engine bridge are set before the event fires, so a listener
		// reading either one sees the new value.
		IsAutoCombat = bAuto;
		GfxLogicBrige.Instance.IsAutocombat = bAuto;
		CEventManager.Instance.FireEvent(EEventType.Event_AutoCombatStatus);
	}

	// 松开所有按着的触摸（切场景、被打断移动时）
	public void ReleaseTouch()
	{
		m_ProcessInput.ReleaseTouch();
	}

	// 背包里加了、删了物品：红点重新检查
	public void OnItemAdd()
	{
		if (m_UpAndRedPointManager != null)
		{
			m_UpAndRedPointManager.Update();
		}
	}

	public void OnItemDelete()
	{
		if (m_UpAndRedPointManager != null)
		{
			m_UpAndRedPointManager.Update();
		}
	}

	// 服务器通知版本变化：与当前版本不同就提示重新启动更新
	public void CheckUpdate(string strVersion)
	{
		if (string.IsNullOrEmpty(strVersion) || strVersion == BatchSubVersion)
		{
			return;
		}
		NewVersion = strVersion;
		// The new version string is kept in NewVersion and also shown as the box text; pressing OK
		// quits through QuitApp.
		MessageBoxLogic.OpenOKBox(strVersion, null, QuitApp);
	}

	// 分包资源：提示下载，确认后视为已下载（资源在本地随包提供）；bCanCancel 为假时只有确认
	public void OpenResLoadMsgBox(string strText, bool bCanCancel)
	{
		if (bCanCancel)
		{
			MessageBoxLogic.OpenOKCancelBox(strText, null, OnResLoadConfirm);
		}
		else
		{
			MessageBoxLogic.OpenOKBox(strText, null, OnResLoadConfirm);
		}
	}

	private void OnResLoadConfirm()
	{
		IsDownLoadFirstZip = false;
		IsDownLoadSecondZip = false;
		IsDownLoadThirdZip = false;
	}

	// 自动寻路没能出发时的提示
	public static void AutoFindWayFailedTip()
	{
		// The tip appears when a GameManager and its AutoSearch exist and no search is running; in
		// every other case nothing is shown.
		if (gameManager == null || gameManager.AutoSearch == null || gameManager.AutoSearch.IsAutoSearching)
		{
			return;
		}
		MessageTipManager.ShowTips(11207);
	}

	public void CreatePillarLogicHelper(GameObject pillar0, GameObject pillar1, GameObject pillar2, GameObject pillar3, GameObject pillar4, GameObject pillar5)
	{
		// The list keeps the parameter order, pillar0 first, and each call replaces the whole
		// helper.
		PillarLogicHelper = new PillarLogicHelper(new List<GameObject> { pillar0, pillar1, pillar2, pillar3, pillar4, pillar5 });
	}

	public void RemovePillarLogicHelper()
	{
		PillarLogicHelper = null;
	}
}
