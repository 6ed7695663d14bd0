/*
 * Writes the new culture levels into DestinyManager, then fires the level-up event with false,
 * false, true.
 */
using System.Collections.Generic;
using Shark;

// 天命: 培元升级成功, 刷新培元界面 (等级数据在 DestinyManager 的 DestinyCultureList 中)
public class GC_DestinyCulture_RetHandler
{
	public static void Execute(object msg)
	{
		GC_DestinyCulture vMsg = msg as GC_DestinyCulture;
		if (vMsg == null)
		{
			return;
		}
		// A CultureId with no level data is dropped here, so nothing is written and no event
		// fires.
		if (GameManager.gameManager.TheDestinyManager.GetCultureLevel(vMsg.CultureId) == null)
		{
			return;
		}
		GameManager.gameManager.TheDestinyManager.SetCultureLevel(vMsg.CultureId, vMsg.DestinyCultureList);
		CEventManager.Instance.FireEvent(EEventType.Event_DestinyCultureLevelUp, false, false, true);
	}
}
