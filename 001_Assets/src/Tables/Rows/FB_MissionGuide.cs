using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the MissionGuide table (002_Lib/Resources/Tables/FB_MissionGuide.txt), filled by column name.</summary>
	public class FB_MissionGuide
	{
		public int GuideTypeID;
	}
}
