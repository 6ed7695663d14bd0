using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the XingYunGuideEvent table (002_Lib/Resources/Tables/FB_XingYunGuideEvent.txt), filled by column name.</summary>
	public class FB_XingYunGuideEvent
	{
		public int EventDescId;
		public int EvaLevel;
		public string ExtraDropItemName;
	}
}
