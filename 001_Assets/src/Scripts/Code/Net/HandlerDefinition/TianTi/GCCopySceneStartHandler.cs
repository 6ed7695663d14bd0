/*
 * Opens UI 129 when a copy scene start message arrives, first closing UI 128 if it is shown, and
 * passes the message along as the UI parameter. Once the UI has loaded, the callback sends the
 * time left and a display name to the panel through Event_UpdateTowerCountDownEnterPanel.
 */
using Shark;
using UnityEngine;
using System.Text;

internal class GCCopySceneStartHandler
{
	public static void Execute(object msg)
	{
		Shark.GC_CopySceneStart copysceneStartMsg = msg as Shark.GC_CopySceneStart;
		if (copysceneStartMsg == null)
		{
			return;
		}
		else
		{
			if ((bool)UIManager.GetUIByUIInfo(128))
			{
				UIManager.CloseUI(128, true, false, null);
			}
			UIManager.ShowUI(129, new UILoadTask.OnOpenUIDelegate(OnShowTowerCountDownEnterPanel), new object[1]
			{
				copysceneStartMsg
			});
			// StartTime is stored when the open request is made, independently of the load
			// callback.
			GameManager.Instance.CopySceneStartTime = copysceneStartMsg.StartTime;
		}
	}

	/// <summary>
	/// Runs as the load callback for UI 129; param[0] is the message that Execute passed to ShowUI.
	/// </summary>
	private static void OnShowTowerCountDownEnterPanel(bool bSucc, object[] param)
	{
		Shark.GC_CopySceneStart copysceneStartMsg = param[0] as GC_CopySceneStart;
		if (copysceneStartMsg == null)
		{
			return;
		}

		string name = "";
		// TowerId takes precedence over SceneClassId, and only the tower branch fires the auto
		// combat button effect event. If neither id finds a config entry, name keeps its initial
		// value.
		if (copysceneStartMsg.TowerIdSpecified)
		{
			Shark.FB_CopySceneTower dataById = FB_CopySceneTowerProvider.Instance.GetDataById(copysceneStartMsg.TowerId);
			if (dataById != null)
			{
				name = new StringBuilder().Append(dataById.TowerName).Append("·").Append(dataById.Name).ToString();
			}
			
			CEventManager.Instance.FireEvent<bool>(EEventType.Event_AddAndDeleteAutoCombatBtnEffect, true, null);
		}
		else if (copysceneStartMsg.SceneClassIdSpecified)
		{
			Shark.FB_SceneClass dataById2 = FB_SceneClassProvider.Instance.GetDataById(copysceneStartMsg.SceneClassId);
			if (dataById2 != null)
			{
				name = dataById2.Name;
			}
		}
		
		// Integer division truncates toward zero: a StartTime 10500 ahead of CurServerTime gives
		// 10, and one 1500 behind gives -1.
		int arg = (int)((copysceneStartMsg.StartTime - ServerTimeHelper.CurServerTime) / 1000L);
		CEventManager.Instance.FireEvent<int, string>(EEventType.Event_UpdateTowerCountDownEnterPanel, arg, name, null);
	}
}
