using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the QQDaWanKaPrivilege table (002_Lib/Resources/Tables/FB_QQDaWanKaPrivilege.txt), filled by column name.</summary>
	public class FB_QQDaWanKaPrivilege
	{
		public string Icon;
		public string Name;
		public string Tip;
		public int Type;
		public string Url;
	}
}
