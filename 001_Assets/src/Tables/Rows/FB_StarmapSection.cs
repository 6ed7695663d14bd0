using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the StarmapSection table (002_Lib/Resources/Tables/FB_StarmapSection.txt), filled by column name.</summary>
	public class FB_StarmapSection
	{
		public int ID;
		public string MainGridName;
		public int MainGridType;
		public int MaxStarmap;
		public string Name;
		public string OrderName;
		public int UnlockLevel;
	}
}
