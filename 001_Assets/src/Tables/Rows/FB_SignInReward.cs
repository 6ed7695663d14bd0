using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the SignInReward table (002_Lib/Resources/Tables/FB_SignInReward.txt), filled by column name.</summary>
	public class FB_SignInReward
	{
		public int ID;
		public int ItemID;
		public int ItemNum;
		public int VipLvl;
		public int VipTime;
	}
}
