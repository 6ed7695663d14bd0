using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the FittingBase table (002_Lib/Resources/Tables/FB_FittingBase.txt), filled by column name.</summary>
	public class FB_FittingBase
	{
		public int Id;
		public int DescId;
		public int ItemID;
		public int TypeID;
		public float Distance;
		public int Down;
		public string Name;
		public int Type;
		public int Unlock;
		public int UnlockParam;
		public int Xangle;
		public int Yangle;
	}
}
