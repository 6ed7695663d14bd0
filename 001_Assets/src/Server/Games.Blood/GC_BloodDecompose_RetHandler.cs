/*
 * Applies the server's blood decomposition result by storing the returned level and experience in
 * the player's blood data, then fires the level-up and item-effect refresh events.
 */
using Games.Blood;

public class GC_BloodDecompose_RetHandler
{
	public static void Execute(object msg)
	{
		Shark.GC_BloodDecompose_Ret gC_BloodDecompose_Ret = msg as Shark.GC_BloodDecompose_Ret;
		if (gC_BloodDecompose_Ret == null)
		{
			return;
		}
		BloodData bloodData = GameManager.gameManager.PlayerDataPool.BloodData;
		if (bloodData == null)
		{
			return;
		}
		bloodData.SetBloodLevelAndExp(gC_BloodDecompose_Ret.Level, gC_BloodDecompose_Ret.Exp);
		CEventManager.Instance.FireEvent(EEventType.Event_UpdataBloodLevelUp, null);
		CEventManager.Instance.FireEvent(EEventType.Event_UpdataItemEff, null);
	}
}
