/*
 * Passes the MoXiangYa boss id list to InitMoXiangYaPersonBossDieList in world boss data, then
 * fires Event_MXYPersonBossRefresh for listeners.
 */
using Games;

public class GC_MoXiangYaPersonBossDieHalders
{
	public static void Execute(object msg)
	{
		Shark.GC_MoXiangYaBossDie gC_BossDie = msg as Shark.GC_MoXiangYaBossDie;
		if (gC_BossDie == null)
		{
			return;
		}
		GameManager.gameManager.PlayerDataPool.WorldBossData.InitMoXiangYaPersonBossDieList(gC_BossDie.BossIdList);
		CEventManager.Instance.FireEvent(EEventType.Event_MXYPersonBossRefresh, null);
	}
}
