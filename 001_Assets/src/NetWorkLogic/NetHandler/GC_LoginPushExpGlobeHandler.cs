using Shark;

// Sent at login: the experience ball (experience to find back); its data is kept and the ball on the main UI shown.
public class GC_LoginPushExpGlobeHandler
{
	public static void Execute(object msg)
	{
		GC_LoginPushExpGlobe vMsg = msg as GC_LoginPushExpGlobe;
		if (vMsg == null)
		{
			return;
		}
		GameManager.gameManager.PlayerDataPool.FindExpBallData.UpdateExpBallData(vMsg);
	}
}
