using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the DiamondGongZhenEnum table (002_Lib/Resources/Tables/FB_DiamondGongZhenEnum.txt), filled by column name.</summary>
	public class FB_DiamondGongZhenEnum
	{
		public int ConditionCuilianLv;
	}
}
