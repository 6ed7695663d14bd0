/*
 * Hands the List of a GC_FuLiDaTingData message to FuLiDaTing.FillFuLiDataList on the player data
 * pool.
 */
using Common;

namespace Shark
{
	public class GC_FuLiDaTingData_Handler
	{
		public static void Execute(object msg)
		{
			GC_FuLiDaTingData gC_FuLiDaTingData = msg as GC_FuLiDaTingData;
			if (gC_FuLiDaTingData == null)
			{
				return;
			}
			GameManager.gameManager.PlayerDataPool.FuLiDaTing.FillFuLiDataList(gC_FuLiDaTingData.List);
		}
	}
}
