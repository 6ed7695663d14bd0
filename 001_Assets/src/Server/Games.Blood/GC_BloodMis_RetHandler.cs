/*
 * Records a newly obtained blood mix id in the player's blood data, then fires the blood-awaken
 * change event and the mix update event carrying that id.
 */
using Games.Blood;

public class GC_BloodMis_RetHandler
{
	public static void Execute(object msg)
	{
		Shark.GC_BloodMis_Ret gC_BloodMis_Ret = msg as Shark.GC_BloodMis_Ret;
		if (gC_BloodMis_Ret == null)
		{
			return;
		}
		BloodData bloodData = GameManager.gameManager.PlayerDataPool.BloodData;
		if (bloodData == null)
		{
			return;
		}
		bloodData.AddNewBloodMix(gC_BloodMis_Ret.Id);
		CEventManager.Instance.FireEvent(EEventType.Event_ChangeBloodAwaken, null);
		CEventManager.Instance.FireEvent<int>(EEventType.Event_UpdataBloodMis, gC_BloodMis_Ret.Id, null);
	}
}
