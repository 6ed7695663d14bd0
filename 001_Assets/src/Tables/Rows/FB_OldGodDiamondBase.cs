/*
 * One row with ids, display strings and two attribute lists. The lists start empty, each getter
 * throws ArgumentOutOfRangeException outside 0..Length-1, and each Length property reads the
 * current Count.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the OldGodDiamondBase table (002_Lib/Resources/Tables/FB_OldGodDiamondBase.txt), filled by column name.</summary>
	public class FB_OldGodDiamondBase
	{
		public int ID;
		public int GetPathId;
		public int GodId;
		public int Decompose;
		/// <summary>
		/// Icon and Name stay null until assigned.
		/// </summary>
		public string Icon;
		public string Name;
		public int Quality;
		public int Step;
		public int Type;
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
