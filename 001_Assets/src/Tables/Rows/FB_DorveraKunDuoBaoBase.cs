/*
 * Holds one row with a MenPai column and two lists, RewItemListList and RewItemNumList. Each list
 * is read by index, and its Length property gives its size.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the DorveraKunDuoBaoBase table (002_Lib/Resources/Tables/FB_DorveraKunDuoBaoBase.txt), filled by column name.</summary>
	public class FB_DorveraKunDuoBaoBase
	{
		public int MenPai;
		public List<int> RewItemListList = new List<int>();
		public List<int> RewItemNumList = new List<int>();

		public int GetRewItemListList(int index)
		{
			return RewItemListList[index];
		}

		public int RewItemListListLength
		{
			get { return RewItemListList.Count; }
		}

		/// <summary>
		/// Throws for any index outside 0 to RewItemNumListLength - 1.
		/// </summary>
		public int GetRewItemNumList(int index)
		{
			return RewItemNumList[index];
		}

		public int RewItemNumListLength
		{
			get { return RewItemNumList.Count; }
		}
	}
}
