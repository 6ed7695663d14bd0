/*
 * Stores two int cost columns and two int lists, each with an index getter and a Length property
 * that returns the list's Count.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the VipEnjoyGift table (002_Lib/Resources/Tables/FB_VipEnjoyGift.txt), filled by column name.</summary>
	public class FB_VipEnjoyGift
	{
		/// <summary>
		/// OriginalCost and RealCost are separate columns, and nothing here orders or compares
		/// them.
		/// </summary>
		public int OriginalCost;
		public int RealCost;
		public List<int> EnjoyGiftIDList = new List<int>();
		public List<int> EnjoyGiftNumList = new List<int>();

		public int GetEnjoyGiftIDList(int index)
		{
			return EnjoyGiftIDList[index];
		}

		public int EnjoyGiftIDListLength
		{
			get { return EnjoyGiftIDList.Count; }
		}

		public int GetEnjoyGiftNumList(int index)
		{
			return EnjoyGiftNumList[index];
		}

		public int EnjoyGiftNumListLength
		{
			get { return EnjoyGiftNumList.Count; }
		}
	}
}
