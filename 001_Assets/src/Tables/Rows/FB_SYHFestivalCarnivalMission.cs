using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the SYHFestivalCarnivalMission table (002_Lib/Resources/Tables/FB_SYHFestivalCarnivalMission.txt), filled by column name.</summary>
	public class FB_SYHFestivalCarnivalMission
	{
		public int ID;
		public int ShowItemId;
		public int ScoreLimit;
	}
}
