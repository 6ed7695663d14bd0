using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the SoulPowerDecompose table (002_Lib/Resources/Tables/FB_SoulPowerDecompose.txt), filled by column name.</summary>
	public class FB_SoulPowerDecompose
	{
		public int MoneyCost;
		public int MoneyType;
	}
}
