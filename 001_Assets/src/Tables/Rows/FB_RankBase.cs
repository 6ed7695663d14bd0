using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the RankBase table (002_Lib/Resources/Tables/FB_RankBase.txt), filled by column name.</summary>
	public class FB_RankBase
	{
		public int ID;
		public string Name;
		public int ShowNum;
	}
}
