/*
 * Holds one unit row: ids, an effect path, names and four integer lists; every list has a Get
 * method that indexes it directly and a Length property that returns its Count.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the XingHunUnitBase table (002_Lib/Resources/Tables/FB_XingHunUnitBase.txt), filled by column name.</summary>
	public class FB_XingHunUnitBase
	{
		public int ID;
		public int CharXingHunId;
		public int FakeObjId;
		public int ItemId;
		public string EffectPath;
		public int MenPai;
		public string Name;
		public string NameIcon;
		public string StarSoulName;
		/// <summary>
		/// All four lists start empty and each has its own length; nothing here keeps AttrIdList
		/// and AttrValueList, or UnLockParamList and UnLockTypeList, the same size.
		/// </summary>
		public List<int> AttrIdList = new List<int>();
		public List<int> AttrValueList = new List<int>();
		public List<int> UnLockParamList = new List<int>();
		public List<int> UnLockTypeList = new List<int>();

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

		public int GetUnLockParamList(int index)
		{
			return UnLockParamList[index];
		}

		public int UnLockParamListLength
		{
			get { return UnLockParamList.Count; }
		}

		/// <summary>
		/// The bounds come from UnLockTypeListLength alone.
		/// </summary>
		public int GetUnLockTypeList(int index)
		{
			return UnLockTypeList[index];
		}

		public int UnLockTypeListLength
		{
			get { return UnLockTypeList.Count; }
		}
	}
}
