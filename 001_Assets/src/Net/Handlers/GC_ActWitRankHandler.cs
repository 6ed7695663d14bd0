using System.Collections.Generic;
using Shark;

// 智慧答题: 排行 (名次, 名字, 得分), 用副本排行的界面事件显示
public class GC_ActWitRankHandler
{
	public static void Execute(object msg)
	{
		GC_ActWitRank vMsg = msg as GC_ActWitRank;
		if (vMsg == null)
		{
			return;
		}
		List<SMDRankUnit> ranks = new List<SMDRankUnit>();
		for (int i = 0; i < vMsg.RankActWitData.Count; i++)
		{
			RankActWitPlayerData data = vMsg.RankActWitData[i];
			SMDRankUnit unit = new SMDRankUnit();
			unit.RankId = i + 1;
			unit.Guid = data.UserGuid;
			unit.StrParam1 = data.UserName;
			unit.IntParam1 = data.Value;
			unit.VipLvl = data.VipLv;
			unit.RealmLvl = data.Realm;
			ranks.Add(unit);
		}
		CEventManager.Instance.FireEvent(EEventType.Event_GetCSRank, ranks);
	}
}
