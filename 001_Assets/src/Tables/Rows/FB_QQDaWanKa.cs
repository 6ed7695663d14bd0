using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the QQDaWanKa table (002_Lib/Resources/Tables/FB_QQDaWanKa.txt), filled by column name.</summary>
	public class FB_QQDaWanKa
	{
		public int ID;
		public int Level;
		public string Name;
		public int Score;
		public List<int> PrivilegeList = new List<int>();

		public int GetPrivilegeList(int index)
		{
			return PrivilegeList[index];
		}

		public int PrivilegeListLength
		{
			get { return PrivilegeList.Count; }
		}
	}
}
