/*
 * Reacts to the relive result code. Codes 1, 98 and 63 show tips, and 98 and 63 also exit and
 * close UI 75. Code 7 hides the target board and plays effect 12 and sound 30005. Code 3 records
 * the killer and logs a death chat message. Afterwards, in scenes whose type is above 0, an
 * EventStageStart event goes to SdkEvent if the running scene belongs to a world boss or a
 * copy-scene limit.
 */
using System;
using System.Collections.Generic;
using Games.LogicObj;
using LitJson;
using Shark;

public class GC_Player_Relive_Handler
{
	public static void Execute(object msg)
	{
		Shark.GC_Player_ReLive gC_Player_ReLive = msg as Shark.GC_Player_ReLive;
		if (gC_Player_ReLive == null)
		{
			return;
		}
		// Separate ifs, but each tests a distinct value, so at most one block runs per message and
		// unknown codes run none.
		if (gC_Player_ReLive.Result == 1)
		{
			MessageTipManager.ShowTips(2003088);
		}
		if (gC_Player_ReLive.Result == 98)
		{
			MessageTipManager.ShowTips(2003089);
			CEventManager.Instance.FireEvent(EEventType.Event_OnExitBtnClick, null);
			UIManager.ClearAllCacheUI();
			UIManager.CloseUI(75, true, false, null, new object[0]);
		}
		if (gC_Player_ReLive.Result == 63)
		{
			MessageTipManager.ShowTips(2003090);
			CEventManager.Instance.FireEvent(EEventType.Event_OnExitBtnClick, null);
			UIManager.ClearAllCacheUI();
			UIManager.CloseUI(75, true, false, null, new object[0]);
		}
		if (gC_Player_ReLive.Result == 7)
		{
			if (Singleton<ObjManager>.Instance.MainPlayer.SelectTarget != null)
			{
				int serverID = Singleton<ObjManager>.Instance.MainPlayer.SelectTarget.ServerID;
				Singleton<ObjManager>.Instance.MainPlayer.HideSelectedTargetBoardWhenTargetDead(serverID);
			}
			Singleton<ObjManager>.Instance.MainPlayer.PlayEffect(12, null, null, null);
			GameManager.gameManager.SoundManager.PlaySoundEffect(30005, 1f);
			UIManager.ClearAllCacheUI();
			UIManager.CloseUI(75, true, false, null, new object[0]);
		}
		if (gC_Player_ReLive.Result == 3)
		{
			GameManager.gameManager.PlayerDataPool.KillerName = gC_Player_ReLive.KillerName;
			GameManager.gameManager.PlayerDataPool.KillerGuid = gC_Player_ReLive.KillerGuid;
			// Without CostType, the death chat message gets -1 as its cost argument.
			if (gC_Player_ReLive.CostTypeSpecified)
			{
				GameManager.gameManager.ChatManager.AddPersonMessage(Shark.ESystemMessageType.Death, gC_Player_ReLive.KillerName, gC_Player_ReLive.KillerGuid, gC_Player_ReLive.CostType);
			}
			else
			{
				GameManager.gameManager.ChatManager.AddPersonMessage(Shark.ESystemMessageType.Death, gC_Player_ReLive.KillerName, gC_Player_ReLive.KillerGuid, -1);
			}
			Singleton<ObjManager>.Instance.MainPlayer.PlayEffect(11, null, null, null);
			GameManager.gameManager.SoundManager.PlaySoundEffect(30005, 1f);
		}
		// This check runs after every result code, not just the ones above.
		if (FB_SceneClassProvider.Instance.GetDataById(GameManager.gameManager.RunningScene).Type > 0)
		{
			Dictionary<int, Shark.FB_WorldBoss> worldBosses = FB_WorldBossProvider.Instance.GetData();
			foreach (int bossId in worldBosses.Keys)
			{
				if (worldBosses[bossId].SceneID == GameManager.gameManager.RunningScene)
				{
					JsonData jsonData = ChanConnector.GetJsonData();
					jsonData["event_type"] = "EventStageStart";
					jsonData["StageID"] = GameManager.gameManager.RunningScene.ToString();
					SdkEvent.Dot(jsonData);
					// Returning after the first matching boss keeps the copy-scene loop from
					// sending a second event, so a scene in both tables sends one.
					return;
				}
			}
			Dictionary<int, Shark.FB_CopySceneLimit> copySceneLimits = FB_CopySceneLimitProvider.Instance.GetData();
			foreach (int copySceneId in copySceneLimits.Keys)
			{
				if (copySceneLimits[copySceneId].SceneId == GameManager.gameManager.RunningScene)
				{
					JsonData jsonData = ChanConnector.GetJsonData();
					jsonData["event_type"] = "EventStageStart";
					jsonData["StageID"] = GameManager.gameManager.RunningScene.ToString();
					SdkEvent.Dot(jsonData);
					break;
				}
			}
		}
	}
}
