using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the SceneGroupPoint table (002_Lib/Resources/Tables/FB_SceneGroupPoint.txt), filled by column name.</summary>
	public class FB_SceneGroupPoint
	{
		public int Id;
		public int GroupPointID;
		public int SceneID;
		public float FaceDirection;
		public float PosX;
		public float PosZ;
	}
}
