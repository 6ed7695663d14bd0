/*
 * Holds one equipment row of ints and strings plus AttrIdList and AttrValueList, both created
 * empty with index getters and Count-based lengths.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the ShenShouEquipBase table (002_Lib/Resources/Tables/FB_ShenShouEquipBase.txt), filled by column name.</summary>
	public class FB_ShenShouEquipBase
	{
		public int ID;
		public int GetPathID;
		public int Component;
		public int DoubleCost;
		public int Exp;
		/// <summary>
		/// Icon, Name and Tips are null until the row is filled, while the list fields are never
		/// null.
		/// </summary>
		public string Icon;
		public string Name;
		public int Quality;
		public int SellPrice;
		public int StarCount;
		public string Tips;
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
