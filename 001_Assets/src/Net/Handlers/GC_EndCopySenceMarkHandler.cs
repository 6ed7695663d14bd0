/*
 * Clears IsCopySceneUI only when the main player exists and its GUID matches CharGuid; messages
 * for other characters are ignored, and no event fires.
 */
using System.Collections.Generic;
using Shark;

// 副本: 结束标记 (离开副本后的结算面板)
public class GC_EndCopySenceMarkHandler
{
	public static void Execute(object msg)
	{
		GC_EndCopySenceMark vMsg = msg as GC_EndCopySenceMark;
		if (vMsg == null)
		{
			return;
		}
		if (Singleton<ObjManager>.Instance.MainPlayer == null || Singleton<ObjManager>.Instance.MainPlayer.GUID != vMsg.CharGuid)
		{
			return;
		}
		GameManager.gameManager.PlayerDataPool.IsCopySceneUI = false;
	}
}
