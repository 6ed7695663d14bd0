/*
 * Holds one row with an icon, a level cap, a position, skill and unlock types, plus four lists;
 * DescParamList holds floats and the other three hold ints, each read by index and sized by a
 * Length property.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the XingHunZhuanJingBase table (002_Lib/Resources/Tables/FB_XingHunZhuanJingBase.txt), filled by column name.</summary>
	public class FB_XingHunZhuanJingBase
	{
		public int ID;
		public string Icon;
		public int MaxLevel;
		public int MenPai;
		public string Name;
		public int Position;
		public int SkillType;
		public int UnLockType;
		/// <summary>
		/// Only this list is float, so GetDescParamList returns float while the other Get methods
		/// return int.
		/// </summary>
		public List<float> DescParamList = new List<float>();
		public List<int> StrDescIdList = new List<int>();
		public List<int> UnLockIdList = new List<int>();
		public List<int> UnLockValueList = new List<int>();

		public float GetDescParamList(int index)
		{
			return DescParamList[index];
		}

		public int DescParamListLength
		{
			get { return DescParamList.Count; }
		}

		public int GetStrDescIdList(int index)
		{
			return StrDescIdList[index];
		}

		public int StrDescIdListLength
		{
			get { return StrDescIdList.Count; }
		}

		/// <summary>
		/// Valid indexes run from 0 to UnLockIdListLength minus 1.
		/// </summary>
		public int GetUnLockIdList(int index)
		{
			return UnLockIdList[index];
		}

		public int UnLockIdListLength
		{
			get { return UnLockIdList.Count; }
		}

		public int GetUnLockValueList(int index)
		{
			return UnLockValueList[index];
		}

		public int UnLockValueListLength
		{
			get { return UnLockValueList.Count; }
		}
	}
}
