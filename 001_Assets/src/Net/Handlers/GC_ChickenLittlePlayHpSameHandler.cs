/*
 * Updates one entry of the identity list filled by the start message, matched by object id.
 */
using System.Collections.Generic;
using Shark;

// 小鸡快跑: 某玩家的身份变化
public class GC_ChickenLittlePlayHpSameHandler
{
	public static void Execute(object msg)
	{
		GC_ChickenLittlePlayHpSame vMsg = msg as GC_ChickenLittlePlayHpSame;
		if (vMsg == null)
		{
			return;
		}
		PlayerData pool = GameManager.gameManager.PlayerDataPool;
		if (pool.ChickenLittleObjIdList == null || pool.ChickenLittlePlayerIdentityList == null)
		{
			return;
		}
		// The id's position in ChickenLittleObjIdList picks the identity slot: an id found at
		// index 2 writes slot 2, while an unknown id or a shorter list changes nothing.
		int index = pool.ChickenLittleObjIdList.IndexOf(vMsg.PlayerObjId);
		if (index >= 0 && index < pool.ChickenLittlePlayerIdentityList.Count)
		{
			pool.ChickenLittlePlayerIdentityList[index] = vMsg.PlayerIdentity;
		}
	}
}
