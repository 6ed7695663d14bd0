/*
 * Hands the full list of red-bag entries sent at login to AcRedBagData to sync.
 */
using System.Collections.Generic;
using Shark;

// 天赐洪福红包: 登录时的全部红包
public class GC_TianCiHongFuLoginHandler
{
	public static void Execute(object msg)
	{
		GC_TianCiHongFuLogin vMsg = msg as GC_TianCiHongFuLogin;
		if (vMsg == null)
		{
			return;
		}
		GameManager.gameManager.PlayerDataPool.AcRedBagData.SyncAcRedBagDataList(vMsg.TianCiHongFuDataList);
	}
}
