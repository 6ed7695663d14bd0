using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the DymaticSceneEffect table (002_Lib/Resources/Tables/FB_DymaticSceneEffect.txt), filled by column name.</summary>
	public class FB_DymaticSceneEffect
	{
		public int Id;
		public int WSSceneID;
		public float Distance;
		public float FaceDir;
		public bool IsDefaultShow;
		public string Path;
		public float Scale;
		public float UpOrDownAngle;
	}
}
