using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the GuildPermission table (002_Lib/Resources/Tables/FB_GuildPermission.txt), filled by column name.</summary>
	public class FB_GuildPermission
	{
		public float DividendRate;
		public string Name;
		public List<bool> PermissionList = new List<bool>();

		public bool GetPermissionList(int index)
		{
			return PermissionList[index];
		}

		public int PermissionListLength
		{
			get { return PermissionList.Count; }
		}
	}
}
