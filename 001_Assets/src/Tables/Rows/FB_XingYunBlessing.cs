using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the XingYunBlessing table (002_Lib/Resources/Tables/FB_XingYunBlessing.txt), filled by column name.</summary>
	public class FB_XingYunBlessing
	{
		public int BufDescId;
		public int RewardID;
		public int BlessType;
	}
}
