/*
 * Stores id, path, suit, component and decompose values, display text, level and quality fields,
 * and four integer attribute lists. Each list has a Get method that indexes it and a Length
 * property that returns its Count, and each list starts empty.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the JieYuanBase table (002_Lib/Resources/Tables/FB_JieYuanBase.txt), filled by column name.</summary>
	public class FB_JieYuanBase
	{
		public int ID;
		public int GetPathId;
		public int SuitId;
		public int Component;
		public int Decompose;
		public string Describe;
		public string Icon;
		public int MaxLevelUp;
		public string Name;
		public int Quality;
		public int SpecialSymbol;
		public int UnLockLevel;
		public List<int> BaseAttrIdList = new List<int>();
		public List<int> BaseAttrValueList = new List<int>();
		public List<int> SpecialAttrIdList = new List<int>();
		public List<int> SpecialAttrValueList = new List<int>();

		/// <summary>
		/// Throws ArgumentOutOfRangeException for an index outside 0 to BaseAttrIdListLength - 1.
		/// </summary>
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

		public int GetSpecialAttrIdList(int index)
		{
			return SpecialAttrIdList[index];
		}

		public int SpecialAttrIdListLength
		{
			get { return SpecialAttrIdList.Count; }
		}

		/// <summary>
		/// The special and base attribute lists are sized independently of each other and of their
		/// paired id lists, so bound each index by the list being read.
		/// </summary>
		public int GetSpecialAttrValueList(int index)
		{
			return SpecialAttrValueList[index];
		}

		public int SpecialAttrValueListLength
		{
			get { return SpecialAttrValueList.Count; }
		}
	}
}
