/*
 * Turns a server result code for a team operation into tips and team chat lines, and ShowTips maps
 * copy-scene check results to tip ids. Each case reads only the optional fields marked as
 * specified. A member referred to by the ParamLong guid is looked up in the team, and most cases
 * return silently when that member is not found. For ParamBool only its presence is tested, never
 * its value. Codes 132 to 134 also change state: they mark a member's copy-scene agreement, or
 * reset AutoRefuseGotoCopyScene and close the confirm window. Unknown codes do nothing.
 */
using System;
using Games.LogicObj;
using Shark;

internal class GC_TeamResultHandler
{
	public static void Execute(object msg)
	{
		GC_TeamResult gc_TeamResult = msg as GC_TeamResult;
		if (gc_TeamResult == null)
		{
			return;
		}
		TeamManager teamManager = GameManager.gameManager.TeamManager;
		if (teamManager == null)
		{
			return;
		}
		Obj_MainPlayer mainPlayer = Singleton<ObjManager>.Instance.MainPlayer;
		if (mainPlayer == null)
		{
			return;
		}
		// Shared by all cases. A case assigns it from ParamLong only when that field is specified,
		// so otherwise it stays null and the null checks end the case.
		TeamMemberUnit teamMemberUnit = null;
		switch (gc_TeamResult.Result)
		{
		// Codes 40 to 43, 47, 50 to 52 and 130 each show one fixed tip with no arguments.
		case 40:
			MessageTipManager.ShowTips(1001, Array.Empty<object>());
			return;
		case 41:
			MessageTipManager.ShowTips(1002, Array.Empty<object>());
			return;
		case 42:
			MessageTipManager.ShowTips(1003, Array.Empty<object>());
			return;
		case 43:
			MessageTipManager.ShowTips(1011, Array.Empty<object>());
			return;
		case 44:
			// Only the presence of ParamBool chooses between tip 1030 and tip 1031.
			if (gc_TeamResult.ParamBoolSpecified)
			{
				MessageTipManager.ShowTips(1030, Array.Empty<object>());
				return;
			}
			MessageTipManager.ShowTips(1031, Array.Empty<object>());
			return;
		case 45:
		{
			// With the flag, ParamLong names the member and the chat line pairs them with the main
			// player. Without it, ParamString names a second player shown beside the ParamLong
			// member, and both must be present.
			if (gc_TeamResult.ParamBoolSpecified)
			{
				if (gc_TeamResult.ParamLongSpecified)
				{
					teamMemberUnit = teamManager.GetMemberByGuid(gc_TeamResult.ParamLong);
				}
				if (teamMemberUnit == null)
				{
					return;
				}
				MessageTipManager.ShowTips(1027, new object[]
				{
					teamMemberUnit.Name
				});
				ChatTool.AddTeamInfoChat(1028, new object[]
				{
					teamMemberUnit.Name,
					teamMemberUnit.CharGuid,
					mainPlayer.BaseAttr.RoleName,
					mainPlayer.GUID
				});
				return;
			}
			if (gc_TeamResult.ParamLongSpecified)
			{
				teamMemberUnit = teamManager.GetMemberByGuid(gc_TeamResult.ParamLong);
			}
			if (teamMemberUnit == null || !gc_TeamResult.ParamStringSpecified)
			{
				return;
			}
			MessageTipManager.ShowTips(1028, new object[]
			{
				gc_TeamResult.ParamString,
				teamMemberUnit.Name
			});
			// The name is resolved to a guid so the chat entry carries guids for both players.
			long memberGuidByName = teamManager.GetMemberGuidByName(gc_TeamResult.ParamString);
			ChatTool.AddTeamInfoChat(1028, new object[]
			{
				gc_TeamResult.ParamString,
				memberGuidByName,
				teamMemberUnit.Name,
				teamMemberUnit.CharGuid
			});
			return;
		}
		case 46:
		{
			// Same structure as code 45, using ids 1025 and 1026.
			if (gc_TeamResult.ParamBoolSpecified)
			{
				if (gc_TeamResult.ParamLongSpecified)
				{
					teamMemberUnit = teamManager.GetMemberByGuid(gc_TeamResult.ParamLong);
				}
				if (teamMemberUnit == null)
				{
					return;
				}
				MessageTipManager.ShowTips(1025, new object[]
				{
					teamMemberUnit.Name
				});
				ChatTool.AddTeamInfoChat(1026, new object[]
				{
					teamMemberUnit.Name,
					teamMemberUnit.CharGuid,
					mainPlayer.BaseAttr.RoleName,
					mainPlayer.GUID
				});
				return;
			}
			if (gc_TeamResult.ParamLongSpecified)
			{
				teamMemberUnit = teamManager.GetMemberByGuid(gc_TeamResult.ParamLong);
			}
			if (teamMemberUnit == null || !gc_TeamResult.ParamStringSpecified)
			{
				return;
			}
			MessageTipManager.ShowTips(1026, new object[]
			{
				gc_TeamResult.ParamString,
				teamMemberUnit.Name
			});
			long memberGuidByName = teamManager.GetMemberGuidByName(gc_TeamResult.ParamString);
			ChatTool.AddTeamInfoChat(1026, new object[]
			{
				gc_TeamResult.ParamString,
				memberGuidByName,
				teamMemberUnit.Name,
				teamMemberUnit.CharGuid
			});
			return;
		}
		case 47:
			MessageTipManager.ShowTips(1037, Array.Empty<object>());
			return;
		case 48:
			if (gc_TeamResult.ParamStringSpecified)
			{
				MessageTipManager.ShowTips(1012, new object[]
				{
					gc_TeamResult.ParamString
				});
			}
			return;
		case 49:
			// With ParamLong the chat line names that member, and a tip is added only when
			// ParamBool is specified. Without ParamLong the chat line names the main player and no
			// tip appears.
			if (gc_TeamResult.ParamLongSpecified)
			{
				teamMemberUnit = teamManager.GetMemberByGuid(gc_TeamResult.ParamLong);
				if (teamMemberUnit == null)
				{
					return;
				}
				ChatTool.AddTeamInfoChat(1042, new object[]
				{
					teamMemberUnit.Name,
					teamMemberUnit.CharGuid
				});
				if (!gc_TeamResult.ParamBoolSpecified)
				{
					return;
				}
				MessageTipManager.ShowTips(1042, new object[]
				{
					teamMemberUnit.Name
				});
				return;
			}
			ChatTool.AddTeamInfoChat(1042, new object[]
			{
				mainPlayer.BaseAttr.RoleName,
				mainPlayer.GUID
			});
			return;
		case 51:
			MessageTipManager.ShowTips(1054, Array.Empty<object>());
			return;
		case 52:
			MessageTipManager.ShowTips(1055, Array.Empty<object>());
			return;
		case 50:
			MessageTipManager.ShowTips(1056, Array.Empty<object>());
			return;
		case 114:
			if (gc_TeamResult.ParamStringSpecified)
			{
				MessageTipManager.ShowTips(1067, new object[]
				{
					gc_TeamResult.ParamString
				});
			}
			return;
		case 125:
			// With ParamString the chat line names that player, and a tip follows only when
			// flagged. Otherwise ParamLong must name a member, who appears in tip 1080 while the
			// chat line uses the main player's name.
			if (gc_TeamResult.ParamStringSpecified)
			{
				long memberGuidByName = teamManager.GetMemberGuidByName(gc_TeamResult.ParamString);
				ChatTool.AddTeamInfoChat(1082, new object[]
				{
					gc_TeamResult.ParamString,
					memberGuidByName
				});
				if (!gc_TeamResult.ParamBoolSpecified)
				{
					return;
				}
				MessageTipManager.ShowTips(1082, new object[]
				{
					gc_TeamResult.ParamString
				});
				return;
			}
			if (!gc_TeamResult.ParamLongSpecified)
			{
				return;
			}
			teamMemberUnit = teamManager.GetMemberByGuid(gc_TeamResult.ParamLong);
			if (teamMemberUnit == null)
			{
				return;
			}
			MessageTipManager.ShowTips(1080, new object[]
			{
				teamMemberUnit.Name
			});
			ChatTool.AddTeamInfoChat(1082, new object[]
			{
				mainPlayer.BaseAttr.RoleName,
				mainPlayer.GUID
			});
			return;
		case 126:
			// Like code 125, but the flagged tip is shown before the chat line and shares id 24002
			// with it. The member path shows tip 24000.
			if (gc_TeamResult.ParamStringSpecified)
			{
				if (gc_TeamResult.ParamBoolSpecified)
				{
					MessageTipManager.ShowTips(24002, new object[]
					{
						gc_TeamResult.ParamString
					});
				}
				long memberGuidByName2 = teamManager.GetMemberGuidByName(gc_TeamResult.ParamString);
				ChatTool.AddTeamInfoChat(24002, new object[]
				{
					gc_TeamResult.ParamString,
					memberGuidByName2
				});
				return;
			}
			if (!gc_TeamResult.ParamLongSpecified)
			{
				return;
			}
			teamMemberUnit = teamManager.GetMemberByGuid(gc_TeamResult.ParamLong);
			if (teamMemberUnit == null)
			{
				return;
			}
			MessageTipManager.ShowTips(24000, new object[]
			{
				teamMemberUnit.Name
			});
			ChatTool.AddTeamInfoChat(24002, new object[]
			{
				mainPlayer.BaseAttr.RoleName,
				mainPlayer.GUID
			});
			return;
		case 127:
			// Adds a chat line only and never shows a tip.
			if (!gc_TeamResult.ParamStringSpecified)
			{
				return;
			}
			ChatTool.AddTeamInfoChat(24000, new object[]
			{
				gc_TeamResult.ParamString,
				teamManager.GetMemberGuidByName(gc_TeamResult.ParamString)
			});
			return;
		case 128:
			// Without ParamString the chat line uses the main player's name and guid, and
			// ParamLong is not needed.
			if (gc_TeamResult.ParamStringSpecified)
			{
				if (gc_TeamResult.ParamBoolSpecified)
				{
					MessageTipManager.ShowTips(24001, new object[]
					{
						gc_TeamResult.ParamString
					});
				}
				long memberGuidByName3 = teamManager.GetMemberGuidByName(gc_TeamResult.ParamString);
				ChatTool.AddTeamInfoChat(24001, new object[]
				{
					gc_TeamResult.ParamString,
					memberGuidByName3
				});
				return;
			}
			ChatTool.AddTeamInfoChat(24001, new object[]
			{
				mainPlayer.BaseAttr.RoleName,
				mainPlayer.GUID
			});
			return;
		case 130:
			MessageTipManager.ShowTips(1085, Array.Empty<object>());
			return;
		case 131:
			// With ParamString only a chat line is added; without it, the main player gets both
			// tip 1085 and a chat line.
			if (gc_TeamResult.ParamStringSpecified)
			{
				ChatTool.AddTeamInfoChat(1086, new object[]
				{
					gc_TeamResult.ParamString,
					teamManager.GetMemberGuidByName(gc_TeamResult.ParamString)
				});
				return;
			}
			MessageTipManager.ShowTips(1085, Array.Empty<object>());
			ChatTool.AddTeamInfoChat(1086, new object[]
			{
				mainPlayer.BaseAttr.RoleName,
				mainPlayer.GUID
			});
			return;
		case 133:
		{
			if (!gc_TeamResult.ParamLongSpecified)
			{
				return;
			}
			// The position is read before the member lookup and is sent in the event even if no
			// member is found.
			int memberPosition = teamManager.GetMemberPosition(gc_TeamResult.ParamLong);
			teamMemberUnit = teamManager.GetMemberByGuid(gc_TeamResult.ParamLong);
			if (teamMemberUnit != null)
			{
				teamMemberUnit.AcceptGoToCopyScene = true;
				MessageTipManager.ShowTips(1087, new object[]
				{
					teamMemberUnit.Name
				});
				ChatTool.AddTeamInfoChat(1087, new object[]
				{
					teamMemberUnit.Name,
					teamMemberUnit.CharGuid
				});
			}
			CEventManager.Instance.FireEvent<int>(EEventType.Event_AgreeGoToCopyScene, memberPosition, null);
			return;
		}
		case 132:
		{
			// The reset and the window close run before the ParamLong check, so they happen even
			// when no member can be named.
			teamManager.AutoRefuseGotoCopyScene = false;
			UIManager.CloseUI(UIInfo.TeamToCopySceneConfirmUI, true, false, null, new object[0]);
			if (!gc_TeamResult.ParamLongSpecified)
			{
				return;
			}
			TeamMemberUnit memberByGuid = teamManager.GetMemberByGuid(gc_TeamResult.ParamLong);
			if (memberByGuid == null)
			{
				return;
			}
			MessageTipManager.ShowTips(1088, new object[]
			{
				memberByGuid.Name
			});
			ChatTool.AddTeamInfoChat(1088, new object[]
			{
				memberByGuid.Name,
				memberByGuid.CharGuid
			});
			return;
		}
		case 134:
		{
			if (gc_TeamResult.ParamStringSpecified)
			{
				// ParamString carries the check result as decimal text: for example "5" parses to
				// 5 and is cast to ECSCheckResult. Text that does not parse returns at once, which
				// also skips the reset and window close below.
				int checkResult = -1;
				if (!int.TryParse(gc_TeamResult.ParamString, out checkResult))
				{
					return;
				}
				if (gc_TeamResult.ParamLongSpecified)
				{
					TeamMemberUnit member = teamManager.GetMemberByGuid(gc_TeamResult.ParamLong);
					if (member != null)
					{
						string userName = member.Name;
						// When the reported member is the main player, the name is replaced by
						// client dictionary string 1662070.
						if (member.CharGuid == mainPlayer.GUID)
						{
							userName = StrDictionary.GetClientDictionaryString(1662070, Array.Empty<object>());
						}
						ShowTips((ECSCheckResult)checkResult, userName, member.CharGuid);
					}
					else
					{
						// A guid that is not in the team is reported with that same dictionary
						// string and the main player's guid.
						ShowTips((ECSCheckResult)checkResult, StrDictionary.GetClientDictionaryString(1662070, Array.Empty<object>()), mainPlayer.GUID);
					}
				}
			}
			// Runs whether or not a tip was shown, including when ParamString or ParamLong is
			// absent.
			teamManager.AutoRefuseGotoCopyScene = false;
			UIManager.CloseUI(UIInfo.TeamToCopySceneConfirmUI, true, false, null, new object[0]);
			return;
		}
		default:
			return;
		}
	}

	/// <summary>
	/// Finds the tip id through a chain of comparisons. A result not listed leaves the id at -1,
	/// and then nothing is shown.
	/// </summary>
	public static void ShowTips(ECSCheckResult vResult, string strUserName, long lGuid)
	{
		int tipId = -1;
		if (vResult == ECSCheckResult.ECR_TeamIsFull)
		{
			tipId = 8521;
		}
		else if (vResult == ECSCheckResult.ECR_SceneClassIDWrong)
		{
			tipId = 8523;
		}
		else if (vResult == ECSCheckResult.ECR_HasNoJob)
		{
			tipId = 8562;
		}
		else if (vResult == ECSCheckResult.ECR_LevelNotEnough)
		{
			tipId = 8524;
		}
		else if (vResult == ECSCheckResult.ECR_VipLevelNotEnough)
		{
			tipId = 8701;
		}
		else if (vResult == ECSCheckResult.ECR_CopySceneNotOpened)
		{
			tipId = 8526;
		}
		else if (vResult == ECSCheckResult.ECR_TodayCountReachMax)
		{
			tipId = 8529;
		}
		else if (vResult == ECSCheckResult.ECR_PreLvlPassFail)
		{
			tipId = 5050;
		}
		else if (vResult == ECSCheckResult.ECR_PreLvlPassInvalid)
		{
			tipId = 5052;
		}
		else if (vResult == ECSCheckResult.ECR_CaptainPreLvlPassFail)
		{
			tipId = 5051;
		}
		else if (vResult == ECSCheckResult.ECR_SceneOfflineNotAllowed)
		{
			tipId = 8548;
		}
		else if (vResult == ECSCheckResult.ECR_SceneNotAllowed)
		{
			tipId = 8549;
		}
		else if (vResult == ECSCheckResult.ECR_NoChallengeCount)
		{
			tipId = 97053;
		}
		else if (vResult == ECSCheckResult.ECR_IsFighting)
		{
			tipId = 8550;
		}
		else if (vResult == ECSCheckResult.ECR_NotAllowedState)
		{
			tipId = 1410002;
		}
		else if (vResult == ECSCheckResult.ECR_SceneInCD)
		{
			tipId = 1058;
		}
		else if (vResult == ECSCheckResult.ECR_IsAFK)
		{
			tipId = 8551;
		}
		else if (vResult == ECSCheckResult.ECR_TrumpetNotEnough)
		{
			tipId = 1056;
		}
		else if (vResult == ECSCheckResult.ECR_SliverNotEnough)
		{
			tipId = 1055;
		}
		else if (vResult == ECSCheckResult.ECR_CheckFail)
		{
			tipId = 99001;
		}
		else if (vResult == ECSCheckResult.ECR_SceneFullNotAllowed)
		{
			tipId = 1059;
		}
		else if (vResult == ECSCheckResult.ECR_CapVerIsLow)
		{
			tipId = 94016;
		}
		else if (vResult == ECSCheckResult.ECR_CaptainOfflineCopySceneNotAllowed)
		{
			tipId = 16523;
		}
		else if (vResult == ECSCheckResult.ECR_MateCapIsLow)
		{
			tipId = 2030452;
		}
		else if (vResult == ECSCheckResult.ECR_SelfCapIsLow)
		{
			tipId = 2030453;
		}
		// The tip always gets the user name. The chat entry, which also carries the guid, is added
		// only while TeamId is zero or more.
		if (tipId > 0)
		{
			MessageTipManager.ShowTips(tipId, new object[]
			{
				strUserName
			});
			if (GameManager.gameManager.TeamManager.TeamId >= 0)
			{
				ChatTool.AddTeamInfoChat(tipId, new object[]
				{
					strUserName,
					lGuid
				});
			}
		}
	}
}
