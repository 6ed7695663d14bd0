using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the SceneNpc table (002_Lib/Resources/Tables/FB_SceneNpc.txt), filled by column name.</summary>
	public class FB_SceneNpc
	{
		public int Id;
		public int DataID;
		public int SceneID;
		public float PosX;
		public float PosY;
		public float PosZ;
	}
}
