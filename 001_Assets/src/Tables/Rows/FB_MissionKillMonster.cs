using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the MissionKillMonster table (002_Lib/Resources/Tables/FB_MissionKillMonster.txt), filled by column name.</summary>
	public class FB_MissionKillMonster
	{
		public List<int> MonsterDataIDList = new List<int>();

		public int GetMonsterDataIDList(int index)
		{
			return MonsterDataIDList[index];
		}

		public int MonsterDataIDListLength
		{
			get { return MonsterDataIDList.Count; }
		}
	}
}
