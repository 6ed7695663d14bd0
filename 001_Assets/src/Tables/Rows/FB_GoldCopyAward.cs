using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the GoldCopyAward table (002_Lib/Resources/Tables/FB_GoldCopyAward.txt), filled by column name.</summary>
	public class FB_GoldCopyAward
	{
		public int ID;
		public int ItemNum;
	}
}
