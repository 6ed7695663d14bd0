/*
 * Applies a server level-up message to whichever scene character ObjId names, and does nothing if
 * that character is not found. Other characters get a level effect, have BaseAttr.Level updated
 * and fire the target-level event. For the main player, the pooled attribute data takes the new
 * level and the leftover exp. Only when the level actually rose does a long chain run: SDK and
 * channel reporting, wing, treasure, tower and flash-sale checks. Exp and level refreshes, the
 * seal impact and chat-robot checks then run on every main-player message, and FuncPerManager plus
 * red-point events close both paths.
 */
using System;
using System.Collections.Generic;
using Games.GlobeDefine;
using Games.ImpactModle;
using Games.LogicObj;
using Shark;

public class GCUserLevelUpHandler
{
	public static void Execute(object msg)
	{
		GC_UserLevelUp gc_UserLevelUp = msg as GC_UserLevelUp;
		if (gc_UserLevelUp == null)
		{
			return;
		}
		Obj_Character obj_Character = Singleton<ObjManager>.GetInstance().FindObjCharacterInScene(gc_UserLevelUp.ObjId);
		if (obj_Character == null)
		{
			return;
		}
		// Non-main characters get a level-based effect: above 350 plays 347, otherwise 303, so
		// level 350 plays 303 and 351 plays 347.
		if (obj_Character.ObjType != GameDefine_Globe.OBJ_TYPE.OBJ_MAIN_PLAYER)
		{
			if (gc_UserLevelUp.Level > 350)
			{
				obj_Character.PlayEffect(347, null, null, null);
			}
			else
			{
				obj_Character.PlayEffect(303, null, null, null);
			}
		}
		if (obj_Character.ObjType == GameDefine_Globe.OBJ_TYPE.OBJ_MAIN_PLAYER)
		{
			Obj_MainPlayer obj_MainPlayer = obj_Character as Obj_MainPlayer;
			if (obj_MainPlayer == null)
			{
				return;
			}
			// The old level is captured before it is overwritten, so later checks can compare
			// before and after; a packet repeating the current level skips the level-rise block
			// but still refreshes exp.
			int level = GameManager.gameManager.PlayerDataPool.AttrData.Level;
			GameManager.gameManager.PlayerDataPool.AttrData.Level = gc_UserLevelUp.Level;
			GameManager.gameManager.PlayerDataPool.MainPlayerBaseAttr.Level = gc_UserLevelUp.Level;
			// CurExp is set to ExpLeft, not added to, so any exp GCGainExpHandler added beforehand
			// is replaced by this value.
			GameManager.gameManager.PlayerDataPool.AttrData.CurExp = gc_UserLevelUp.ExpLeft;
			if (gc_UserLevelUp.Level > level)
			{
				SdkEvent.Dot("EVENT_USER_ROLE_LEVELUP");
				// Fires only when this level-up crosses 300: 298 to 301 fires, 300 to 301 does
				// not.
				if (level < 300 && gc_UserLevelUp.Level >= 300)
				{
					CEventManager.Instance.FireEvent(EEventType.Event_SetFindExpBallActive);
				}
				CEventManager.Instance.FireEvent<int>(EEventType.Event_UpdatePlayerLevel, gc_UserLevelUp.Level);
				CEventManager.Instance.FireEvent<int>(EEventType.Event_UpdateRealmPanelRoleLevelLimit, gc_UserLevelUp.Level);
				CEventManager.Instance.FireEvent<int>(EEventType.Event_UpdateWingPanelBreakBtnState, gc_UserLevelUp.Level);
				CEventManager.Instance.FireEvent<bool>(EEventType.Event_ShowRedPointOnWingBtn, GameManager.gameManager.PlayerDataPool.WingData.CheckWingBreakBtnHint());
				GameManager.gameManager.UpAndRedPointManager.CheckWingLevelUp();
				obj_MainPlayer.OptLevelChange();
				obj_MainPlayer.OnSkillChange();
				GameManager.gameManager.SoundManager.PlaySoundEffect(31046, 1f);
				LoginData.AccountData accData = GameManager.gameManager.LoginInfo.AccData;
				ChanConnector.setAccountInfo(accData.m_account, accData.m_accountName, obj_MainPlayer.GUID.ToString(), obj_MainPlayer.BaseAttr.RoleName, gc_UserLevelUp.Level, 0, 0, accData.m_nServerId.ToString());
				Convert.ToInt64(ServerTimeHelper.ConvertDateTimeInt(new DateTime(ServerTimeHelper.CurServerTime * 10000L)));
				CEventManager.Instance.FireEvent<bool>(EEventType.Event_Change2DMode, false);
				// The channel level event reads Level back from MainPlayerBaseAttr, written a few
				// steps above; if either object is null it logs an error instead.
				if (GameManager.gameManager.PlayerDataPool.MainPlayerBaseAttr != null && Singleton<ObjManager>.Instance.MainPlayer != null)
				{
					ChanConnector.GameLevelChangedEvent(GameManager.gameManager.PlayerDataPool.MainPlayerBaseAttr.Level.ToString(), Singleton<ObjManager>.Instance.MainPlayer.GUID.ToString());
				}
				else
				{
					LogModule.ErrorLog("MainPlayerBaseAttr Or MainPlayer Is Null", Array.Empty<object>());
				}
				TheInheritUI.CommonCheckFunc();
				// Each loop keeps the Id of the last row, in table order, whose MenPai matches the
				// player and whose DropLevel is at most the level, using the old level in the
				// first loop and the new one in the second. Different ids mean a new row became
				// reachable; e.g. rows at 100 and 200 with a rise from 150 to 210 change the id.
				// With no match an id stays 0.
				List<FB_ZhuangBeiXunBao> listData = FB_ZhuangBeiXunBaoProvider.Instance.ListData;
				int drop_id_old = 0;
				int drop_id_new = 0;
				for (int i = 0; i < listData.Count; i++)
				{
					if (listData[i].MenPai == Singleton<ObjManager>.GetInstance().MainPlayer.MenPai && listData[i].DropLevel <= level)
					{
						drop_id_old = listData[i].Id;
					}
				}
				for (int j = 0; j < listData.Count; j++)
				{
					if (listData[j].MenPai == Singleton<ObjManager>.GetInstance().MainPlayer.MenPai && listData[j].DropLevel <= gc_UserLevelUp.Level)
					{
						drop_id_new = listData[j].Id;
					}
				}
				if (drop_id_old != drop_id_new)
				{
					GameManager.gameManager.PlayerDataPool.IsEquipTreasurePoint = true;
				}
				// Only runs while the tower red point is unset. It collects the distinct
				// LevelLimit values into a pooled list and flags only on an exact match with the
				// new level, so jumping past a limit does not flag. The list goes back to the pool
				// afterwards.
				if (!GameManager.gameManager.PlayerDataPool.IsTowerRedPoint)
				{
					List<FB_CopySceneTower> listData2 = FB_CopySceneTowerProvider.Instance.ListData;
					List<int> towerLevelList = MyListPool<int>.Get();
					for (int k = 0; k < listData2.Count; k++)
					{
						if (!towerLevelList.Contains(listData2[k].LevelLimit))
						{
							towerLevelList.Add(listData2[k].LevelLimit);
						}
					}
					if (towerLevelList != null && towerLevelList.Contains(gc_UserLevelUp.Level))
					{
						GameManager.gameManager.PlayerDataPool.IsTowerRedPoint = true;
						CEventManager.Instance.FireEvent(EEventType.Event_CheckAllRedPoint_RightNow);
					}
					MyListPool<int>.Recycle(towerLevelList);
				}
				GameManager.gameManager.PlayerDataPool.XianShiMiaoShaData.ShowXianShiMiaoShaUI();
			}
			CEventManager.Instance.FireEvent<long, long>(EEventType.Event_UpdateMainPropertyExp, GameManager.gameManager.PlayerDataPool.AttrData.CurExp, GameManager.gameManager.PlayerDataPool.AttrData.MaxExp);
			CEventManager.Instance.FireEvent(EEventType.Event_UpdateMainPlayerLevel);
			// The download prompt shows at 50 or above when IsDownLoadFirstZip is set. Otherwise
			// it shows at 200 or above unless BatchSubVersion is "2" or "-99".
			if (gc_UserLevelUp.Level >= 50 && GameManager.Instance.IsDownLoadFirstZip)
			{
				GameManager.Instance.OpenResLoadMsgBox(StrDictionary.GetClientDictionaryString(60019, Array.Empty<object>()), false);
			}
			else if (gc_UserLevelUp.Level >= 200)
			{
				string batchSubVersion = GameManager.Instance.BatchSubVersion;
				if (!batchSubVersion.Equals("2") && !batchSubVersion.Equals("-99"))
				{
					GameManager.Instance.OpenResLoadMsgBox(StrDictionary.GetClientDictionaryString(60019, Array.Empty<object>()), false);
				}
			}
			CEventManager.Instance.FireEvent(EEventType.Event_UpdateExpLabel);
			obj_MainPlayer.ShowPlayerLevelUpLabel(gc_UserLevelUp.Level);
			obj_MainPlayer.UpdatePlayerTeamInfo(false);
			GameManager.gameManager.ChatManager.AddPersonMessage(ESystemMessageType.LevelUp, gc_UserLevelUp.Level, null, null);
			GameManager.gameManager.UpAndRedPointManager.CheckUpAndRedPointData();
			obj_MainPlayer.UpdateBetterLevel();
			// Impact 11101 is added once, when Seal is on, level is at least 110 and no entry with
			// that id exists. Its duration is ServerCfg.SealEndlong minus the current server time.
			List<ClientImpactInfo> clientImpactInfo = GameManager.gameManager.PlayerDataPool.ClientImpactInfo;
			bool hasSealImpact = false;
			for (int l = 0; l < clientImpactInfo.Count; l++)
			{
				if (clientImpactInfo[l].ImpactId == 11101)
				{
					hasSealImpact = true;
					break;
				}
			}
			if (!hasSealImpact && GameManager.gameManager.PlayerDataPool.Seal && GameManager.gameManager.PlayerDataPool.AttrData.Level >= 110)
			{
				ClientImpactInfo item = new ClientImpactInfo(11101, -1, ServerTimeHelper.CurServerTime, GameManager.gameManager.ServerCfg.SealEndlong - ServerTimeHelper.CurServerTime, -1, null);
				clientImpactInfo.Add(item);
			}
			CEventManager.Instance.FireEvent(EEventType.Event_AddImpact);
			// Requires a positive LimitLevel that equals the new level exactly; the break keeps
			// Event_OpenChatRobot to at most one firing.
			List<FB_ChatRobotBase> listData3 = FB_ChatRobotBaseProvider.Instance.ListData;
			for (int m = 0; m < listData3.Count; m++)
			{
				FB_ChatRobotBase fb_ChatRobotBase = listData3[m];
				if (fb_ChatRobotBase.LimitLevel > 0 && fb_ChatRobotBase.LimitLevel == gc_UserLevelUp.Level)
				{
					CEventManager.Instance.FireEvent(EEventType.Event_OpenChatRobot);
					break;
				}
			}
			CEventManager.Instance.FireEvent(EEventType.Event_UpdateActivityMenu);
		}
		else
		{
			// Other characters only get their level stored, their UpdateBetterLevel call and a
			// target-level event carrying ServerID and the new level.
			obj_Character.BaseAttr.Level = gc_UserLevelUp.Level;
			(obj_Character as Obj_OtherPlayer).UpdateBetterLevel();
			CEventManager.Instance.FireEvent<int, int>(EEventType.Event_UpdateTargetLevel, obj_Character.ServerID, obj_Character.BaseAttr.Level);
		}
		// Runs for main and other characters alike, after either branch.
		GameManager.gameManager.FuncPerManager.CheckFuncPerpare();
		CEventManager.Instance.FireEvent(EEventType.Event_CheckAllRedPoint);
		CEventManager.Instance.FireEvent(EEventType.Event_Update_MainYuanBaoTouZi);
	}
}
