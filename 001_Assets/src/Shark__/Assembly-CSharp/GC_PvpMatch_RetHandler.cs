/*
 * On Result 0, clears IsOnMatching and closes UIs 135 and 136. It reopens 136 with the reply only
 * when the activity for PVP_ACTIVITY_BASE_ID is in the running scene, and the panel receives the
 * reply through an event once it has loaded. On failure, it shows a tip chosen by the result code
 * and, for most codes, fires Event_PvpResetMatchBtn.
 */
using Shark;

internal class GC_PvpMatch_RetHandler
{
	public static void Execute(object msg)
	{
		Shark.GC_PvpMatch_Ret gcInfo = msg as Shark.GC_PvpMatch_Ret;
		if (gcInfo == null)
		{
			return;
		}
		if (gcInfo.Result == 0)
		{
			// PlayerDataPool may be null here. The UI steps below still run either way.
			if (GameManager.gameManager.PlayerDataPool != null)
			{
				GameManager.gameManager.PlayerDataPool.PvPContestData.IsOnMatching = false;
			}
			UIManager.CloseUI(135, true, false, null, new object[0]);
			if (UIManager.GetUIByUIInfo(136) != null)
			{
				UIManager.CloseUI(136, true, false, null, new object[0]);
			}
			// If the activity row is missing or its scene differs, the method ends with panel 136
			// closed and nothing reopened.
			FB_ActivityBase dataById = FB_ActivityBaseProvider.Instance.GetDataById(PvPContestData.PVP_ACTIVITY_BASE_ID);
			if (dataById != null && dataById.TargetNpcSceneID == GameManager.gameManager.RunningScene)
			{
				UIManager.ShowUI(136, new UILoadTask.OnOpenUIDelegate(GC_PvpMatch_RetHandler.OpenUIOnCall_PvPMatchResultPanel), new object[]
				{
					gcInfo
				});
				return;
			}
		}
		else
		{
			// Codes 44, 50 and 120 return right after their tip, so the reset event at the end is
			// not fired for them.
			if (gcInfo.Result == 44)
			{
				MessageTipManager.ShowTips(12109, new object[0]);
				return;
			}
			if (gcInfo.Result == 50)
			{
				MessageTipManager.ShowTips(12111, new object[0]);
				return;
			}
			if (gcInfo.Result == 120)
			{
				MessageTipManager.ShowTips(12128, new object[0]);
				return;
			}
			switch (gcInfo.Result)
			{
			case 41:
				MessageTipManager.ShowTips(12110, new object[0]);
				break;
			case 43:
				MessageTipManager.ShowTips(12108, new object[0]);
				break;
			case 97:
				MessageTipManager.ShowTips(12126, new object[0]);
				break;
            case 99:
                MessageTipManager.ShowTips(12013, new object[0]);
                break;
            case 100:
                MessageTipManager.ShowTips(12032, new object[0]);
                break;
            case 128:
                MessageTipManager.ShowTips(12125, new object[0]);
                break;
			case 5:
				MessageTipManager.ShowTips(12127, new object[0]);
				break;
			// Code 95 shows no tip but still reaches the reset event below.
			case 95:
				break;
			// Any other code shows tip 12015 with the numeric result as its argument. For example,
			// result 7 passes 7.
			default:
				MessageTipManager.ShowTips(12015, new object[]
				{
					gcInfo.Result
				});
				break;
			}
			CEventManager.Instance.FireEvent(EEventType.Event_PvpResetMatchBtn, null);
		}
	}

	/// <summary>
	/// This is the ShowUI callback for panel 136. param[0] is the reply handed to ShowUI, and it is
	/// forwarded through Event_UpdatePvpMatchResultPanel.
	/// </summary>
	private static void OpenUIOnCall_PvPMatchResultPanel(bool bSync, object[] param)
	{
		Shark.GC_PvpMatch_Ret info = param[0] as Shark.GC_PvpMatch_Ret;
		CEventManager.Instance.FireEvent<Shark.GC_PvpMatch_Ret>(EEventType.Event_UpdatePvpMatchResultPanel, info, null);
	}
}
