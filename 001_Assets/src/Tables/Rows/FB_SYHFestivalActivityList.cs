using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the SYHFestivalActivityList table (002_Lib/Resources/Tables/FB_SYHFestivalActivityList.txt), filled by column name.</summary>
	public class FB_SYHFestivalActivityList
	{
		public int ID;
		public int NPCID;
		public int SceneID;
		public string Describe;
		public int EndTime;
		public int NPCX;
		public int NPCZ;
		public string Name;
		public int OpenTime;
	}
}
