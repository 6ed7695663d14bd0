using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the MiniMap table (002_Lib/Resources/Tables/FB_MiniMap.txt), filled by column name.</summary>
	public class FB_MiniMap
	{
		public int Id;
		public int NpcID;
		public int OfflineRewardID;
		public bool IsShowFlyShoe;
		public int MaxLvl;
		public int MinLvl;
		public string Name;
		public float PosX;
		public float PosY;
		public float PosZ;
		public int Quality;
		public int RefreshLevel;
		public int Scene;
		public int ShowType;
		public int Type;
	}
}
