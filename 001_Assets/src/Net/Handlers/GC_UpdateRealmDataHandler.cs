/*
 * Passes the server's realm levels and exp to RealmData.UpdateData, casting the two integer levels
 * to the eBigLevel and eSmallLevel enums.
 */
using System.Collections.Generic;
using Games.GlobeDefine;
using Shark;

// 境界: 大小境界与经验同步 (RealmData.UpdateData 发出界面事件)
public class GC_UpdateRealmDataHandler
{
	public static void Execute(object msg)
	{
		GC_UpdateRealmData vMsg = msg as GC_UpdateRealmData;
		if (vMsg == null)
		{
			return;
		}
		GameManager.gameManager.PlayerDataPool.RealmData.UpdateData(vMsg.IsInit, (eBigLevel)vMsg.BigLevel, (eSmallLevel)vMsg.SmallLevel, vMsg.Exp, vMsg.AddExp);
	}
}
