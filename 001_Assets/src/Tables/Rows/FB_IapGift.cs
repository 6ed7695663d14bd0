using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the IapGift table (002_Lib/Resources/Tables/FB_IapGift.txt), filled by column name.</summary>
	public class FB_IapGift
	{
		public int IapId;
		public List<int> RmbIdList = new List<int>();

		public int GetRmbIdList(int index)
		{
			return RmbIdList[index];
		}

		public int RmbIdListLength
		{
			get { return RmbIdList.Count; }
		}
	}
}
