/*
 * Passes the JiBan Id and its state to StarSoulData.AddYokeData; no event is fired.
 */
using Games.GlobeDefine;
using Shark;

public class GC_RefreshHunJiangJiBanAllInState_Handler
{
	public static void Execute(object msg)
	{
		GC_RefreshHunJiangJiBanAllInState vMsg = msg as GC_RefreshHunJiangJiBanAllInState;
		if (vMsg == null)
		{
			return;
		}

		GameManager.gameManager.PlayerDataPool.StarSoulData.AddYokeData(vMsg.Id, vMsg.State);
	}
}
