using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the fwqlist table (002_Lib/Resources/Tables/FB_fwqlist.txt), filled by column name.</summary>
	public class FB_fwqlist
	{
		public int Id;
		public int WorldId;
		public string Ip;
		public int IsTuiJian;
		public int Port;
		public string ServerName;
		public long ServerStartTime;
		public int ServerState;
		public int Weight;
	}
}
