using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the JiLingDecompose table (002_Lib/Resources/Tables/FB_JiLingDecompose.txt), filled by column name.</summary>
	public class FB_JiLingDecompose
	{
		public int Id;
		public int DecomposeType;
		public int MoneyNum;
		public int MoneyType;
	}
}
