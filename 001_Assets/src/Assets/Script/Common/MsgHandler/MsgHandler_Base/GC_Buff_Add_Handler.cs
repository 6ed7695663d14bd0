/*
 * Applies one buff added by the server to the player's client-side impact list. Two groups of
 * impact ids are handled apart and return early, without the events at the end: 9978 plays story
 * 1005, while 9994, 9992 and 9961 only report their end time. Any other id may queue the
 * EnterWuYanJue function event. It is then inserted or updated in ClientImpactInfo, and the
 * add-impact and PK state events are raised.
 */
using System.Collections.Generic;
using Common;

namespace Shark
{
	public class GC_Buff_Add_Handler
	{
		public static void Execute(object msg)
		{
			GC_Buff_Add gC_Buff_Add = msg as GC_Buff_Add;
			if (gC_Buff_Add == null)
			{
				return;
			}
			if (gC_Buff_Add.ImpactId == 9978)
			{
				Singleton<StoryManager>.Instance.Play(1005);
				return;
			}
			if (gC_Buff_Add.ImpactId == 9994 || gC_Buff_Add.ImpactId == 9992 || gC_Buff_Add.ImpactId == 9961)
			{
				// The value sent is the end time, e.g. StartTime 1000 with Duration 60 sends 1060;
				// the impact list is left unchanged.
				CEventManager.Instance.FireEvent(EEventType.Event_UpdateLevelScene, gC_Buff_Add.StartTime + gC_Buff_Add.Duration);
				return;
			}
			else
			{
				FB_ClientConfig dataById = FB_ClientConfigProvider.Instance.GetDataById(9);
				// Row 9 of the client config gives the impact id compared here; the
				// IsContainsCurList check skips queuing while EnterWuYanJue is already in the
				// current list.
				if (dataById != null && gC_Buff_Add.ImpactId == dataById.Param && !GameManager.gameManager.FuncEventManager.IsContainsCurList(FuncEventManager.FuncEventType.EnterWuYanJue))
				{
					GameManager.gameManager.FuncEventManager.AddCacheEventQueue(FuncEventManager.FuncEventType.EnterWuYanJue);
				}
				List<Games.ImpactModle.ClientImpactInfo> clientImpactInfo = GameManager.gameManager.PlayerDataPool.ClientImpactInfo;
				bool found = false;
				// Upsert by ImpactId: the first matching entry is overwritten in place and the
				// loop stops; with no match, a new entry is appended below.
				for (int i = 0; i < clientImpactInfo.Count; i++)
				{
					if (clientImpactInfo[i].ImpactId == gC_Buff_Add.ImpactId)
					{
						clientImpactInfo[i].ImpactLogicId = gC_Buff_Add.LogicId;
						clientImpactInfo[i].StartTime = gC_Buff_Add.StartTime;
						clientImpactInfo[i].Duration = gC_Buff_Add.Duration;
						clientImpactInfo[i].OverLayCount = gC_Buff_Add.OverLayCount;
						clientImpactInfo[i].Attrs = gC_Buff_Add.Attrs;
						found = true;
						break;
					}
				}
				if (!found)
				{
					clientImpactInfo.Add(new Games.ImpactModle.ClientImpactInfo(gC_Buff_Add.ImpactId, gC_Buff_Add.LogicId, gC_Buff_Add.StartTime, gC_Buff_Add.Duration, gC_Buff_Add.OverLayCount, gC_Buff_Add.Attrs));
				}
			}
			CEventManager.Instance.FireEvent(EEventType.Event_AddImpact);
			CEventManager.Instance.FireEvent(EEventType.Event_CheckPkState);
			CEventManager.Instance.FireEvent(EEventType.Event_UpdatePkState);
		}
	}
}
