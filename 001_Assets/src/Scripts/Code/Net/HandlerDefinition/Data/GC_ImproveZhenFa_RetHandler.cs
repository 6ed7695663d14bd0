/// <summary>
/// Hands the ZhenFa data from the reply to ImproveZhenFa on the player's ZhenFa data, then fires
/// Event_ImproveZhenFa; a null message or missing data ends the call first.
/// </summary>
internal class GC_ImproveZhenFa_RetHandler
{
	public static void Execute(object msg)
	{
		Shark.GC_ImproveZhenFa_Ret gC_ImproveZhenFa_Ret = msg as Shark.GC_ImproveZhenFa_Ret;
		if (gC_ImproveZhenFa_Ret == null)
		{
			return;
		}
		ZhenFaData zhenFaData = GameManager.gameManager.PlayerDataPool.ZhenFaData;
		if (zhenFaData == null)
		{
			return;
		}
		zhenFaData.ImproveZhenFa(gC_ImproveZhenFa_Ret.ZhenFaData);
		CEventManager.Instance.FireEvent(EEventType.Event_ImproveZhenFa, null);
	}
}
