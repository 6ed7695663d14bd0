/*
 * Handles the enrollment reply, and only Result 0 does anything. It closes UI 76, sets the entry
 * button flag, stores a nonzero PvpType and maps it to the static PVP_ACTIVITY_BASE_ID, which
 * GC_PvpMatch_RetHandler later uses to find the activity's scene. Finally it closes UI 179 if open
 * and shows UI 135 unless the running scene is 53.
 */
using Shark;
using UnityEngine;

internal class GC_PvpEnroll_RetHandler
{
	public static void Execute(object msg)
	{
		Shark.GC_PvpEnroll_Ret gcInfo = msg as Shark.GC_PvpEnroll_Ret;
		if (gcInfo == null)
		{
			return;
		}
		if (gcInfo.Result == 0)
		{
			UIManager.CloseUI(76, true, false, null, new object[0]);
			GameManager.gameManager.PlayerDataPool.PvPContestData.IsShowPvpEntryBtn = true;
            // A PvpType of 0 leaves the previously stored type in place.
            if (gcInfo.PvpType != 0)
			{
                GameManager.gameManager.PlayerDataPool.PvPContestData.PvpType = (EPvpType)gcInfo.PvpType;
            }
            switch ((EPvpType)gcInfo.PvpType)
			{
            case EPvpType.EPVP_THREE_ENEMY:
				PvPContestData.PVP_ACTIVITY_BASE_ID = 8;
				break;
            case EPvpType.EPVP_THREE_FRIEND:
				PvPContestData.PVP_ACTIVITY_BASE_ID = 13;
				break;
            case EPvpType.EPVP_THREE_OVER_LIVE:
				PvPContestData.PVP_ACTIVITY_BASE_ID = 14;
				break;
			// An unlisted type keeps the previous PVP_ACTIVITY_BASE_ID. The error log, written
			// only in development builds or the editor, shows that kept value.
			default:
			{
				if (EnvUtils.IsDEVELOPMENT_BUILD() || EnvUtils.IsUnity_Editor())
				{
					LogModule.ErrorLog("active base id =" + PvPContestData.PVP_ACTIVITY_BASE_ID + " pvpType=" + gcInfo.PvpType, new object[0]);
				}
				break;
			}
			}
			if (UIManager.GetUIByUIInfo(179) != null)
			{
				UIManager.CloseUI(179, true, false, null, new object[0]);
			}
			if (GameManager.gameManager.RunningScene != 53)
			{
				UIManager.ShowUI(135, null, new object[0]);
			}
		}
	}
}
