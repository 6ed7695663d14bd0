/*
 * Fills the other-world data with the WorldServerList carried by a GC_WorldServerList_Ret.
 */
namespace Shark
{
	public class GC_WorldServerList_Ret_Handler
	{
		public static void Execute(object msg)
		{
			GC_WorldServerList_Ret vMsg = msg as GC_WorldServerList_Ret;
			if (vMsg == null)
			{
				return;
			}
			GameManager.gameManager.PlayerDataPool.OtherWorldData.FillWorldServerList(vMsg.WorldServerList);
		}
	}
}
