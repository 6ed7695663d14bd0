/*
 * Copies the server's matching state into PvPContestData.IsOnMatching and broadcasts it through
 * Event_SetPvpMatchBtnState. OK sets the flag true and NOT_ENOUGH_PEOPLE sets it false. Any other
 * failure code leaves both the flag and the button unchanged.
 */
using UnityEngine;

internal class GC_Sync_PvpMatchState_Handler
{
	public static void Execute(object msg)
	{
		Shark.GC_Sync_PvpMatchState gcInfo = msg as Shark.GC_Sync_PvpMatchState;
		if (gcInfo == null)
		{
			return;
		}
        Shark.OperateResult result = (Shark.OperateResult)gcInfo.Result;
        if (result != Shark.OperateResult.OPERATE_RESULT_OK)
        {
        	// Both branches need PlayerDataPool; without it the message changes nothing.
        	if (result == Shark.OperateResult.OPERATE_RESULT_NOT_ENOUGH_PEOPLE && GameManager.gameManager.PlayerDataPool != null)
        	{
        		GameManager.gameManager.PlayerDataPool.PvPContestData.IsOnMatching = false;
        		CEventManager.Instance.FireEvent<bool>(EEventType.Event_SetPvpMatchBtnState, GameManager.gameManager.PlayerDataPool.PvPContestData.IsOnMatching, null);
        		return;
        	}
        }
        else if (GameManager.gameManager.PlayerDataPool != null)
        {
        	GameManager.gameManager.PlayerDataPool.PvPContestData.IsOnMatching = true;
        	CEventManager.Instance.FireEvent<bool>(EEventType.Event_SetPvpMatchBtnState, GameManager.gameManager.PlayerDataPool.PvPContestData.IsOnMatching, null);
        }
    }
}
