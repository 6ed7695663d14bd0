/*
 * Holds one item row of ids, strings and counts. It has the same BaseAttrIdList/BaseAttrValueList
 * getter and Length pairs as FB_OldGodDiamondBase, each reading its List directly.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the OldGodItemBase table (002_Lib/Resources/Tables/FB_OldGodItemBase.txt), filled by column name.</summary>
	public class FB_OldGodItemBase
	{
		public int Id;
		public int GetPathID;
		public int GodId;
		public int PassiveSkillId;
		public int Component;
		public string Icon;
		public string ItemDesc;
		public string Name;
		public int Quality;
		public int StarCount;
		public int Decompose;
		/// <summary>
		/// The two lists keep separate counts, so a loop over both has to stop at the smaller
		/// Length; for example, 3 ids and 2 values allow only indices 0 and 1.
		/// </summary>
		public List<int> BaseAttrIdList = new List<int>();
		public List<int> BaseAttrValueList = new List<int>();

		public int GetBaseAttrIdList(int index)
		{
			return BaseAttrIdList[index];
		}

		public int BaseAttrIdListLength
		{
			get { return BaseAttrIdList.Count; }
		}

		public int GetBaseAttrValueList(int index)
		{
			return BaseAttrValueList[index];
		}

		public int BaseAttrValueListLength
		{
			get { return BaseAttrValueList.Count; }
		}
	}
}
