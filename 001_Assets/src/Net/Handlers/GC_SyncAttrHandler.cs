/*
 * Copies a batch of player attributes into the player data. It mirrors the PK value and WingId
 * onto the main player object when one exists, then fires the PK state event.
 */
using System.Collections.Generic;
using Games.LogicObj;
using Shark;

// 主角: 杂项属性同步 (PK 值, 服务器等级, 死亡/禁言时间, 场景积分...)
public class GC_SyncAttrHandler
{
	public static void Execute(object msg)
	{
		GC_SyncAttr vMsg = msg as GC_SyncAttr;
		if (vMsg == null)
		{
			return;
		}
		PlayerData pool = GameManager.gameManager.PlayerDataPool;
		pool.PkValue = vMsg.PkValue;
		pool.ServerLevel = vMsg.ServerLevel;
		pool.LastDeathTime = vMsg.LastDeathTime;
		pool.SilenceTime = vMsg.SilenceTime;
		pool.ScenePoint = vMsg.ScenePoint;
		// An empty KillerName keeps the name that was stored before.
		if (!string.IsNullOrEmpty(vMsg.KillerName))
		{
			pool.KillerName = vMsg.KillerName;
		}
		Obj_MainPlayer mainPlayer = Singleton<ObjManager>.Instance.MainPlayer;
		// Without a main player object, only the pool is updated.
		if (mainPlayer != null)
		{
			mainPlayer.BaseAttr.PkValue = vMsg.PkValue;
			mainPlayer.BaseAttr.WingId = vMsg.WingId;
		}
		CEventManager.Instance.FireEvent(EEventType.Event_UpdatePkState);
	}
}
