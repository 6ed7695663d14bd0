/*
 * Stores an IapId and two integer lists. Each list is read by index through a Get method and sized
 * through a Length property.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the IapGift table (002_Lib/Resources/Tables/FB_IapGift.txt), filled by column name.</summary>
	public class FB_IapGift
	{
		public int IapId;
		public List<int> RmbIdList = new List<int>();
		public List<int> WorldLvList = new List<int>();

		public int GetRmbIdList(int index)
		{
			return RmbIdList[index];
		}

		public int RmbIdListLength
		{
			get { return RmbIdList.Count; }
		}

		/// <summary>
		/// An invalid index throws ArgumentOutOfRangeException.
		/// </summary>
		public int GetWorldLvList(int index)
		{
			return WorldLvList[index];
		}

		public int WorldLvListLength
		{
			get { return WorldLvList.Count; }
		}
	}
}
