/*
 * Marks the game as running and copies both id lists into new lists, so the pool doesn't share the
 * message's lists; index i in each describes the same player.
 */
using System.Collections.Generic;
using Shark;

// 小鸡快跑: 开局, 场上玩家的对象 id 与身份 (PlayerHeadInfo 按 ChickenLittleObjIdList / ChickenLittlePlayerIdentityList 画血条)
public class GC_ChickLittleStartHandler
{
	public static void Execute(object msg)
	{
		GC_ChickLittleStart vMsg = msg as GC_ChickLittleStart;
		if (vMsg == null)
		{
			return;
		}
		PlayerData pool = GameManager.gameManager.PlayerDataPool;
		pool.IsChickenLittleGaming = true;
		pool.ChickenLittleObjIdList = new List<int>(vMsg.PlayerObjId);
		pool.ChickenLittlePlayerIdentityList = new List<int>(vMsg.PlayerIdentity);
	}
}
