/*
 * Starts auto-pathing the main player to the scene and position the server names, and ignores the
 * request while there is no main player.
 */
using System.Collections.Generic;
using Shark;

// 自动寻路: 服务器让主角寻路到某场景的某点 (跨场景时由 AutoSearch 换场景)
public class GC_TellAutoSearchHandler
{
	public static void Execute(object msg)
	{
		GC_TellAutoSearch vMsg = msg as GC_TellAutoSearch;
		if (vMsg == null)
		{
			return;
		}
		if (Singleton<ObjManager>.Instance.MainPlayer == null)
		{
			return;
		}
		AutoSearchPoint point = new AutoSearchPoint(vMsg.SceneId, vMsg.Posx, vMsg.Posz, -1);
		GameManager.gameManager.AutoSearch.BuildPath(point, true, true, 1f, null, null);
	}
}
