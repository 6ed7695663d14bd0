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
			CONFIG_TAO_BAO_PRICE,
		}
	}
}
