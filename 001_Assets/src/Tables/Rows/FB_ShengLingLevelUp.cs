/*
 * Holds one level-up row with four int lists: AttrIdList, AttrValueList, IsActiveList and
 * PassiveSkillList. Each is read by index through its Get method and sized by its Length property.
 * The Get methods add no bounds check of their own, so loops must be bounded by the matching
 * Length.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the ShengLingLevelUp table (002_Lib/Resources/Tables/FB_ShengLingLevelUp.txt), filled by column name.</summary>
	public class FB_ShengLingLevelUp
	{
		public int Id;
		public int ItemId;
		public int EffectIndex;
		public int ItemCount;
		public List<int> AttrIdList = new List<int>();
		public List<int> AttrValueList = new List<int>();
		/// <summary>
		/// Holds int values despite the Is prefix, and GetIsActiveList returns them as int.
		/// </summary>
		public List<int> IsActiveList = new List<int>();
		public List<int> PassiveSkillList = new List<int>();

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

		public int GetIsActiveList(int index)
		{
			return IsActiveList[index];
		}

		public int IsActiveListLength
		{
			get { return IsActiveList.Count; }
		}

		public int GetPassiveSkillList(int index)
		{
			return PassiveSkillList[index];
		}

		public int PassiveSkillListLength
		{
			get { return PassiveSkillList.Count; }
		}
	}
}
