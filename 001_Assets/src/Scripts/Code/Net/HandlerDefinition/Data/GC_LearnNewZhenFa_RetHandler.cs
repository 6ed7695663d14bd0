/// <summary>
/// Records a newly learned ZhenFa id through LearnNewZhenFa and fires Event_LearnNewZhenFa
/// afterward; a null message or missing ZhenFa data ends the call with no event.
/// </summary>
internal class GC_LearnNewZhenFa_RetHandler
{
	public static void Execute(object msg)
	{
		Shark.GC_LearnNewZhenFa_Ret gC_LearnNewZhenFa_Ret = msg as Shark.GC_LearnNewZhenFa_Ret;
		if (gC_LearnNewZhenFa_Ret == null)
		{
			return;
		}
		ZhenFaData zhenFaData = GameManager.gameManager.PlayerDataPool.ZhenFaData;
		if (zhenFaData == null)
		{
			return;
		}
		zhenFaData.LearnNewZhenFa(gC_LearnNewZhenFa_Ret.ZhenFaId);
		CEventManager.Instance.FireEvent(EEventType.Event_LearnNewZhenFa, null);
	}
}
