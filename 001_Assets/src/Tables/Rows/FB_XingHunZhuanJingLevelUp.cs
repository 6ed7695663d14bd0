using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the XingHunZhuanJingLevelUp table (002_Lib/Resources/Tables/FB_XingHunZhuanJingLevelUp.txt), filled by column name.</summary>
	public class FB_XingHunZhuanJingLevelUp
	{
		public int MoneyCost;
	}
}
