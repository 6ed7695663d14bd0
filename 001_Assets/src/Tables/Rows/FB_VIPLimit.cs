using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the VIPLimit table (002_Lib/Resources/Tables/FB_VIPLimit.txt), filled by column name.</summary>
	public class FB_VIPLimit
	{
		public List<int> VIPList = new List<int>();

		public enum COOLDOWNID
		{
			GETXY,
		}

		public int GetVIPList(int index)
		{
			return VIPList[index];
		}

		public int VIPListLength
		{
			get { return VIPList.Count; }
		}
	}
}
