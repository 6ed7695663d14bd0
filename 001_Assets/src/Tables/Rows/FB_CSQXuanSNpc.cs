using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the CSQXuanSNpc table (002_Lib/Resources/Tables/FB_CSQXuanSNpc.txt), filled by column name.</summary>
	public class FB_CSQXuanSNpc
	{
		public int DataID;
		public int SceneID;
		public string Name;
		public float PosX;
		public float PosZ;
	}
}
