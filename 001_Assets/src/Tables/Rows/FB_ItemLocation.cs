using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the ItemLocation table (002_Lib/Resources/Tables/FB_ItemLocation.txt), filled by column name.</summary>
	public class FB_ItemLocation
	{
		public int SceneID;
		public float PosX;
		public float PosZ;
		public int ProgressBase;
	}
}
