using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the PlayMethodBroadcast table (002_Lib/Resources/Tables/FB_PlayMethodBroadcast.txt), filled by column name.</summary>
	public class FB_PlayMethodBroadcast
	{
		public int ID;
		public int MaxLvl;
		public int MinLvl;
		public int StrDic;
	}
}
