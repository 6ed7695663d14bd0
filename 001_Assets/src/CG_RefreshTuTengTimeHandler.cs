/*
 * Stores the TuTeng refresh and life times from the message in the world boss data, then fires
 * Event_RefreshTuTeng so listeners read the new values.
 */
using Shark;
using Games;

public class CG_RefreshTuTengTimeHandler
{
	public static void Execute(object msg)
	{
		Shark.CG_RefreshTuTengTime cG_RefreshTuTengTime = msg as Shark.CG_RefreshTuTengTime;
		if (cG_RefreshTuTengTime == null)
		{
			return;
		}
		GameManager.gameManager.PlayerDataPool.WorldBossData.SetTuTengTime(cG_RefreshTuTengTime.RefreshTime, cG_RefreshTuTengTime.LifeTime);
		CEventManager.Instance.FireEvent(EEventType.Event_RefreshTuTeng, null);
	}
}
