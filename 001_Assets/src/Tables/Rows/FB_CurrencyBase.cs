/*
 * Holds one row of id columns, an icon path, limit, target and unlock ints, and a target parameter
 * list read by index.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the CurrencyBase table (002_Lib/Resources/Tables/FB_CurrencyBase.txt), filled by column name.</summary>
	public class FB_CurrencyBase
	{
		public int ID;
		public int DictID;
		public int NumberDataID;
		public int TimeDataID;
		public string IconPath;
		public int Limit;
		public int LimitType;
		public string Name;
		public int TargetType;
		public int UnlockParam;
		public int UnlockType;
		public List<int> TargetParamList = new List<int>();

		/// <summary>
		/// Throws for any index outside 0 to TargetParamListLength - 1.
		/// </summary>
		public int GetTargetParamList(int index)
		{
			return TargetParamList[index];
		}

		public int TargetParamListLength
		{
			get { return TargetParamList.Count; }
		}
	}
}
