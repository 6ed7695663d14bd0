using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the ChiJiBase table (002_Lib/Resources/Tables/FB_ChiJiBase.txt), filled by column name.</summary>
	public class FB_ChiJiBase
	{
		public int Id;
		public int PosX;
		public float PosY;
		public float Radii;
	}
}
