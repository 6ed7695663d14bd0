/*
 * Selects or unselects a ShenShou by Id as the server confirmed, plays a sound only on select,
 * then fires the select event and rechecks ShenShou red points.
 */
using Games.GlobeDefine;

public class GC_SelectShenShou_RetHandler
{
	public static void Execute(object msg)
	{
		Shark.GC_SelectShenShou_Ret vMsg = msg as Shark.GC_SelectShenShou_Ret;
		if (vMsg == null)
		{
			return;
		}
		// When IsUnSelect is not set, the reply is treated as a select.
		if (vMsg.IsUnSelectSpecified && vMsg.IsUnSelect)
		{
			GameManager.gameManager.PlayerDataPool.ShenShouData.UnSelectShenShou(vMsg.Id);
        }
		else
        {
			GameManager.gameManager.SoundManager.PlaySoundEffect(23022);
            GameManager.gameManager.PlayerDataPool.ShenShouData.SelectShenShou(vMsg.Id);
        }
		CEventManager.Instance.FireEvent(EEventType.Event_SelectShenShou);
		GameManager.gameManager.UpAndRedPointManager.CheckShenShou();
		CEventManager.Instance.FireEvent(EEventType.Event_UpdateShenShouRedPoint);
	}
}
