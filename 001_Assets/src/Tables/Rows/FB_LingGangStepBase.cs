/*
 * Holds one row: ids, a long Exp, step, star and unlock fields, and two integer lists, AttrIdList
 * and AttrValueList, each with a getter and a count.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the LingGangStepBase table (002_Lib/Resources/Tables/FB_LingGangStepBase.txt), filled by column name.</summary>
	public class FB_LingGangStepBase
	{
		public int Id;
		public int EffectId;
		public int FakeObjId;
		public int JianKeEffectId;
		/// <summary>
		/// Declared long, so it can exceed the int range the other numeric fields share.
		/// </summary>
		public long Exp;
		public int Star;
		public int Step;
		public int UnLockItem;
		public int UnLockItemNum;
		public int UnLockLevel;
		public List<int> AttrIdList = new List<int>();
		public List<int> AttrValueList = new List<int>();

		public int GetAttrIdList(int index)
		{
			return AttrIdList[index];
		}

		public int AttrIdListLength
		{
			get { return AttrIdList.Count; }
		}

		public int GetAttrValueList(int index)
		{
			return AttrValueList[index];
		}

		public int AttrValueListLength
		{
			get { return AttrValueList.Count; }
		}
	}
}
