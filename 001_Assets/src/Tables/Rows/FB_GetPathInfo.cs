using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the GetPathInfo table (002_Lib/Resources/Tables/FB_GetPathInfo.txt), filled by column name.</summary>
	public class FB_GetPathInfo
	{
		public int NoPathID;
		public List<int> GetPathInfoIDList = new List<int>();

		public int GetGetPathInfoIDList(int index)
		{
			return GetPathInfoIDList[index];
		}

		public int GetPathInfoIDListLength
		{
			get { return GetPathInfoIDList.Count; }
		}
	}
}
