/*
 * Holds three int fields and four lists, one of which holds long values. Each list is created
 * empty and is read through an index getter and a Count-based length.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the ShenWangZhanJiaPracticeLevelUp table (002_Lib/Resources/Tables/FB_ShenWangZhanJiaPracticeLevelUp.txt), filled by column name.</summary>
	public class FB_ShenWangZhanJiaPracticeLevelUp
	{
		public int CostPractice;
		public int CostType;
		public int Exp;
		public List<int> AttrIdList = new List<int>();
		/// <summary>
		/// AttrValueList holds long values and its getter returns long, so narrowing a value to int
		/// needs an explicit cast, and in an unchecked context that cast silently wraps values
		/// beyond the int range.
		/// </summary>
		public List<long> AttrValueList = new List<long>();
		public List<int> LegendAttrIdList = new List<int>();
		public List<int> LegendAttrValueList = new List<int>();

		public int GetAttrIdList(int index)
		{
			return AttrIdList[index];
		}

		public int AttrIdListLength
		{
			get { return AttrIdList.Count; }
		}

		public long GetAttrValueList(int index)
		{
			return AttrValueList[index];
		}

		public int AttrValueListLength
		{
			get { return AttrValueList.Count; }
		}

		public int GetLegendAttrIdList(int index)
		{
			return LegendAttrIdList[index];
		}

		public int LegendAttrIdListLength
		{
			get { return LegendAttrIdList.Count; }
		}

		public int GetLegendAttrValueList(int index)
		{
			return LegendAttrValueList[index];
		}

		public int LegendAttrValueListLength
		{
			get { return LegendAttrValueList.Count; }
		}
	}
}
