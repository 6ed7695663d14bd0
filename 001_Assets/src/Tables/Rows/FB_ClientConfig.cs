using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the ClientConfig table (002_Lib/Resources/Tables/FB_ClientConfig.txt), filled by column name.</summary>
	public class FB_ClientConfig
	{
		public int ClientConfigID;
		public int Param;
		public string StringParam;
	}
}
