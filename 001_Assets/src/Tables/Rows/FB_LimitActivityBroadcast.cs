using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the LimitActivityBroadcast table (002_Lib/Resources/Tables/FB_LimitActivityBroadcast.txt), filled by column name.</summary>
	public class FB_LimitActivityBroadcast
	{
		public int ID;
		public int ActivityID;
		public string ActivityIcon;
		public int CountDownTime;
		public string Path;
		public int TriggerTime;
		public int TriggerType;
		public string UIName;
	}
}
