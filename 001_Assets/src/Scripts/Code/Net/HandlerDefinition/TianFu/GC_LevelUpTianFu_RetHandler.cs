/*
 * Applies a TianFu level-up reply. The data gets the id, level and point values,
 * Event_TianFuLevelUp fires with the id, red points are rechecked, Event_UpdateTianFu fires, and
 * an SDK event is sent last.
 */
using Shark;
using Games;
using Network;
using LitJson;
using Games.GlobeDefine;

public class GC_LevelUpTianFu_RetHandler
{
	public static void Execute(object msg)
	{
		Shark.GC_LevelUpTianFu_Ret gC_LevelUpTianFu_Ret = msg as Shark.GC_LevelUpTianFu_Ret;
		if (gC_LevelUpTianFu_Ret == null)
		{
			return;
		}
		GameManager.gameManager.PlayerDataPool.TianFuData.LevelUpTianFu(gC_LevelUpTianFu_Ret.Id, gC_LevelUpTianFu_Ret.Level, gC_LevelUpTianFu_Ret.Point);
		CEventManager.Instance.FireEvent<int>(EEventType.Event_TianFuLevelUp, gC_LevelUpTianFu_Ret.Id, null);
		GameManager.gameManager.UpAndRedPointManager.CheckUpAndRedPointData();
		CEventManager.Instance.FireEvent(EEventType.Event_UpdateTianFu, null);
		JsonData jsonData = ChanConnector.GetJsonData();
		jsonData["event_type"] = "EventSkillUp";
		// Example: id 12 at level 3 sends SkillID "tianfu_12" and SkillLevel "3", both built as
		// strings by concatenation.
		jsonData["SkillID"] = "tianfu_" + gC_LevelUpTianFu_Ret.Id;
		jsonData["SkillLevel"] = "" + gC_LevelUpTianFu_Ret.Level;
		SdkEvent.Dot(jsonData);
	}
}
