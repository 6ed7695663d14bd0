using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the ClientConfig table (002_Lib/Resources/Tables/FB_ClientConfig.txt), filled by column name.</summary>
	public class FB_ClientConfig
	{
		public int Param;
		public string StringParam;

		public enum ClientConfigID
		{
			// 天行宝阁: the price of one appraisal (no number fixed by the code: one clear of the rows the code names; 2201 is the fragment's)
			CONFIG_TAO_BAO_PRICE = 2200,
		}
	}
}
