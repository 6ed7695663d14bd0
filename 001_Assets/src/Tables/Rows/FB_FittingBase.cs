using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the FittingBase table (002_Lib/Resources/Tables/FB_FittingBase.txt), filled by column name.</summary>
	public class FB_FittingBase
	{
		public int Id;
		public int DescId;
		public int ItemID;
		public int SortId;
		public int TypeID;
		public bool Appearance;
		public float Distance;
		public float Down;
		public string Name;
		public int Type;
		public int Unlock;
		public int UnlockParam;
		public float Xangle;
		public int Yangle;
	}
}
