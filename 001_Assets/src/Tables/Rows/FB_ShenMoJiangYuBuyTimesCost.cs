using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the ShenMoJiangYuBuyTimesCost table (002_Lib/Resources/Tables/FB_ShenMoJiangYuBuyTimesCost.txt), filled by column name.</summary>
	public class FB_ShenMoJiangYuBuyTimesCost
	{
		public int CostMoneyType;
		public int CostMoneyValue;
	}
}
