using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the EternalTreasure table (002_Lib/Resources/Tables/FB_EternalTreasure.txt), filled by column name.</summary>
	public class FB_EternalTreasure
	{
		public int ID;
		public int ActivityId;
		public int DicId;
		public int FuntionOpenID;
		public int MDID;
		public int ShowItemId;
		public int UIID;
		public string Name;
		public int Parm;
		public int Score;
	}
}
