/*
 * Rebuilds the player's client impact list from a full buff list sent by the server. Entries other
 * than impact ids 11101 and 11100 are removed. Each listed buff is then appended, with the same
 * special-id handling as a single buff add. The add-impact and PK state events fire once at the
 * end.
 */
using System.Collections.Generic;
using Common;
using Games.ImpactModle;

namespace Shark
{
	public class GC_RefreshAllBuffHandler
	{
		public static void Execute(object msg)
		{
			GC_RefreshAllBuff gC_RefreshAllBuff = msg as GC_RefreshAllBuff;
			if (gC_RefreshAllBuff == null)
			{
				return;
			}
			List<ClientImpactInfo> clientImpactInfo = GameManager.gameManager.PlayerDataPool.ClientImpactInfo;
			// Walking from the end means RemoveAt never shifts an entry that has not been checked
			// yet.
			for (int index = clientImpactInfo.Count - 1; index >= 0; index--)
			{
				if (clientImpactInfo[index].ImpactId != 11101 && clientImpactInfo[index].ImpactId != 11100)
				{
					clientImpactInfo.RemoveAt(index);
				}
			}
			for (int i = 0; i < gC_RefreshAllBuff.BuffList.Count; i++)
			{
				GC_Buff_Add gC_Buff_Add = gC_RefreshAllBuff.BuffList[i];
				// Id 9978 is skipped here entirely, without playing its story as a single buff add
				// does.
				if (gC_Buff_Add.ImpactId != 9978)
				{
					if (gC_Buff_Add.ImpactId == 9994 || gC_Buff_Add.ImpactId == 9992 || gC_Buff_Add.ImpactId == 9961)
					{
						CEventManager.Instance.FireEvent(EEventType.Event_UpdateLevelScene, gC_Buff_Add.StartTime + gC_Buff_Add.Duration);
						continue;
					}
					FB_ClientConfig dataById = FB_ClientConfigProvider.Instance.GetDataById(9);
					if (gC_Buff_Add.ImpactId == dataById.Param && !GameManager.gameManager.FuncEventManager.IsContainsCurList(FuncEventManager.FuncEventType.EnterWuYanJue))
					{
						GameManager.gameManager.FuncEventManager.AddCacheEventQueue(FuncEventManager.FuncEventType.EnterWuYanJue);
					}
					// Appends without a duplicate check, so an entry kept above with the same id
					// as a listed buff stays alongside the new one.
					clientImpactInfo.Add(new ClientImpactInfo(gC_Buff_Add.ImpactId, gC_Buff_Add.LogicId, gC_Buff_Add.StartTime, gC_Buff_Add.Duration, gC_Buff_Add.OverLayCount, gC_Buff_Add.Attrs));
				}
			}
			CEventManager.Instance.FireEvent(EEventType.Event_AddImpact);
			CEventManager.Instance.FireEvent(EEventType.Event_CheckPkState);
			CEventManager.Instance.FireEvent(EEventType.Event_UpdatePkState);
		}
	}
}
