using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the ActivityChickenBase table (002_Lib/Resources/Tables/FB_ActivityChickenBase.txt), filled by column name.</summary>
	public class FB_ActivityChickenBase
	{
		public int ActivityDesc;
		public int ChickenNum;
		public int EagleNum;
		public int EndTime;
		public int JoinCount;
		public int OpenTime;
	}
}
