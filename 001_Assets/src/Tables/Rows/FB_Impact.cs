using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the Impact table (002_Lib/Resources/Tables/FB_Impact.txt), filled by column name.</summary>
	public class FB_Impact
	{
		public int DescribeID;
		public int ImpactID;
		public int MutexcollectionId;
		public int RefreshID;
		public int SortId;
		public string BuffIcon;
		public string Name;
		public int ShowType;
	}
}
