using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the ShakeCamera table (002_Lib/Resources/Tables/FB_ShakeCamera.txt), filled by column name.</summary>
	public class FB_ShakeCamera
	{
		public float Delay;
		public float ReduceFactor;
		public int ShakeCount;
		public float ShakeInterval;
		public int ShakeMode;
		public float ShakePower;
	}
}
