/*
 * Turns a copy-scene request reply into one block of text. Each failed flag adds a localized line,
 * and each violation list adds a heading followed by the names of the teammates it lists. The text
 * becomes the type 2 item of a GC_DispatchEventList built here. Optional type 1 script items and
 * an NPC id follow it, and the whole list is passed to GCDispatchEventListHandler.Execute for
 * display.
 */
using System.Text;
using Games.LogicObj;
using UnityEngine;

public class GCRetRequestCopySceneHandler
{
	public static void Execute(object msg)
	{
		Shark.GC_RetRequestCopyScene gcInfo = msg as Shark.GC_RetRequestCopyScene;
		// A null or wrongly typed message returns at once and shows nothing.
		if (gcInfo == null)
		{
			return;
		}
		Shark.GC_DispatchEventList gc_DispatchEventList = new Shark.GC_DispatchEventList();
		StringBuilder stringBuilder = new StringBuilder();
		// Each boolean flag counts only when its Specified partner is also set, and each adds one
		// localized line ending in a newline.
		if (gcInfo.UserHaveMissionSpecified && gcInfo.UserHaveMission)
		{
			stringBuilder.Append(StrDictionary.GetClientDictionaryString(8543, new object[0]) + "\n");
		}
		if (gcInfo.NotTeamLeaderSpecified && gcInfo.NotTeamLeader)
		{
			stringBuilder.Append(StrDictionary.GetClientDictionaryString(8544, new object[0]) + "\n");
		}
		if (gcInfo.TeamLeaderLevelSpecified && gcInfo.TeamLeaderLevel)
		{
			stringBuilder.Append(StrDictionary.GetClientDictionaryString(8545, new object[0]) + "\n");
		}
		if (gcInfo.UserViolateLvl.Count > 0)
		{
			stringBuilder.AppendLine(StrDictionary.GetClientDictionaryString(2003128, new object[0]));
			// [FF0000] is the hex code for red. It is appended once, before the first name in this
			// list, while every name in every list is followed by [-] and a newline.
			stringBuilder.Append("[FF0000]");
			for (int i = 0; i < gcInfo.UserViolateLvl.Count; i++)
			{
				// The guids come from the reply. A guid that TeamManager cannot resolve is
				// skipped, so a heading can appear with fewer names under it, or none.
				TeamMemberUnit memberByGuid = GameManager.gameManager.TeamManager.GetMemberByGuid(gcInfo.UserViolateLvl[i]);
				if (memberByGuid != null)
				{
					stringBuilder.Append(memberByGuid.Name);
					stringBuilder.Append("[-]\n");
				}
			}
		}
		// The remaining lists repeat the same pattern, each with its own heading key: the heading
		// line, then each resolvable member name.
		if (gcInfo.UserViolateJingJie.Count > 0)
		{
			stringBuilder.AppendLine(StrDictionary.GetClientDictionaryString(2003129, new object[0]));
			for (int j = 0; j < gcInfo.UserViolateJingJie.Count; j++)
			{
				TeamMemberUnit memberByGuid2 = GameManager.gameManager.TeamManager.GetMemberByGuid(gcInfo.UserViolateJingJie[j]);
				if (memberByGuid2 != null)
				{
					stringBuilder.Append(memberByGuid2.Name);
					stringBuilder.Append("[-]\n");
				}
			}
		}
		if (gcInfo.UserViolatePos.Count > 0)
		{
			stringBuilder.AppendLine(StrDictionary.GetClientDictionaryString(2003130, new object[0]));
			for (int k = 0; k < gcInfo.UserViolatePos.Count; k++)
			{
				TeamMemberUnit memberByGuid3 = GameManager.gameManager.TeamManager.GetMemberByGuid(gcInfo.UserViolatePos[k]);
				if (memberByGuid3 != null)
				{
					stringBuilder.Append(memberByGuid3.Name);
					stringBuilder.Append("[-]\n");
				}
			}
		}
		if (gcInfo.UserViolateTimes.Count > 0)
		{
			stringBuilder.AppendLine(StrDictionary.GetClientDictionaryString(2003131, new object[0]));
			for (int l = 0; l < gcInfo.UserViolateTimes.Count; l++)
			{
				TeamMemberUnit memberByGuid4 = GameManager.gameManager.TeamManager.GetMemberByGuid(gcInfo.UserViolateTimes[l]);
				if (memberByGuid4 != null)
				{
					stringBuilder.Append(memberByGuid4.Name);
					stringBuilder.Append("[-]\n");
				}
			}
		}
		if (gcInfo.UserViolateJQ.Count > 0)
		{
			stringBuilder.AppendLine(StrDictionary.GetClientDictionaryString(2003132, new object[0]));
			for (int m = 0; m < gcInfo.UserViolateJQ.Count; m++)
			{
				TeamMemberUnit memberByGuid5 = GameManager.gameManager.TeamManager.GetMemberByGuid(gcInfo.UserViolateJQ[m]);
				if (memberByGuid5 != null)
				{
					stringBuilder.Append(memberByGuid5.Name);
					stringBuilder.Append("[-]\n");
				}
			}
		}
		if (gcInfo.UserDead.Count > 0)
		{
			stringBuilder.AppendLine(StrDictionary.GetClientDictionaryString(2003133, new object[0]));
			for (int n = 0; n < gcInfo.UserDead.Count; n++)
			{
				TeamMemberUnit memberByGuid6 = GameManager.gameManager.TeamManager.GetMemberByGuid(gcInfo.UserDead[n]);
				if (memberByGuid6 != null)
				{
					stringBuilder.Append(memberByGuid6.Name);
					stringBuilder.Append("[-]\n");
				}
			}
		}
		if (gcInfo.UserViolateStory.Count > 0)
		{
			stringBuilder.AppendLine(StrDictionary.GetClientDictionaryString(2003134, new object[0]));
			for (int storyIndex = 0; storyIndex < gcInfo.UserViolateStory.Count; storyIndex++)
			{
				TeamMemberUnit memberByGuid7 = GameManager.gameManager.TeamManager.GetMemberByGuid(gcInfo.UserViolateStory[storyIndex]);
				if (memberByGuid7 != null)
				{
					stringBuilder.Append(memberByGuid7.Name);
					stringBuilder.Append("[-]\n");
				}
			}
		}
		if (gcInfo.UserViolateFly.Count > 0)
		{
			stringBuilder.AppendLine(StrDictionary.GetClientDictionaryString(2003135, new object[0]));
			for (int flyIndex = 0; flyIndex < gcInfo.UserViolateFly.Count; flyIndex++)
			{
				TeamMemberUnit memberByGuid8 = GameManager.gameManager.TeamManager.GetMemberByGuid(gcInfo.UserViolateFly[flyIndex]);
				if (memberByGuid8 != null)
				{
					stringBuilder.Append(memberByGuid8.Name);
					stringBuilder.Append("[-]\n");
				}
			}
		}
		// The text item is always added first. If no check failed, its string is empty.
		gc_DispatchEventList.itemList.Add(new Shark.Struct_ScriptEventItem
		{
			type = 2,
			strString = stringBuilder.ToString()
		});
		// A position violation also adds script item 20005 with index 0, placed before the
		// optional IdScript item.
		if (gcInfo.UserViolatePos.Count > 0)
		{
			gc_DispatchEventList.itemList.Add(new Shark.Struct_ScriptEventItem
			{
				type = 1,
				scriptId = 20005,
				state = -1,
				index = 0,
				strString = StrDictionary.GetClientDictionaryString(1672017, new object[0])
			});
		}
		// -1 means no object. If the object is not found in the scene, npcId keeps its default.
		if (gcInfo.IdObj != -1)
		{
			Obj_Character npc = Singleton<ObjManager>.GetInstance().FindObjCharacterInScene(gcInfo.IdObj);
			if (npc != null)
			{
				gc_DispatchEventList.npcId = npc.ServerID;
			}
		}
		// -1 again means absent. Otherwise the reply's own script id is appended last, with index
		// 99999.
		if (gcInfo.IdScript != -1)
		{
			gc_DispatchEventList.itemList.Add(new Shark.Struct_ScriptEventItem
			{
				type = 1,
				scriptId = gcInfo.IdScript,
				state = -1,
				index = 99999,
				strString = StrDictionary.GetClientDictionaryString(2030525, new object[0])
			});
		}
		Shark.GCDispatchEventListHandler.Execute(gc_DispatchEventList);
	}
}
