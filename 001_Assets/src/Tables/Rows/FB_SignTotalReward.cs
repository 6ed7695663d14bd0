using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the SignTotalReward table (002_Lib/Resources/Tables/FB_SignTotalReward.txt), filled by column name.</summary>
	public class FB_SignTotalReward
	{
		public int ID;
		public int ItemID;
		public int Index;
		public int ItemNum;
	}
}
