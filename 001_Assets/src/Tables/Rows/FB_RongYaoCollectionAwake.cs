/*
 * Holds one awake row with an id, two strings and an OpenServerDay value, plus three integer
 * lists. Each list is exposed through a getter that indexes it directly and a length property.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the RongYaoCollectionAwake table (002_Lib/Resources/Tables/FB_RongYaoCollectionAwake.txt), filled by column name.</summary>
	public class FB_RongYaoCollectionAwake
	{
		public int Id;
		public string BackGroundBg;
		public string DestName;
		public int OpenServerDay;
		/// <summary>
		/// The item list and the item-count list are filled separately, so pairing them by position
		/// needs both lengths checked.
		/// </summary>
		public List<int> AwakeItemList = new List<int>();
		public List<int> AwakeItemNumList = new List<int>();
		public List<int> FakeObjIDList = new List<int>();

		/// <summary>
		/// Out-of-range indices throw instead of returning a default.
		/// </summary>
		public int GetAwakeItemList(int index)
		{
			return AwakeItemList[index];
		}

		public int AwakeItemListLength
		{
			get { return AwakeItemList.Count; }
		}

		public int GetAwakeItemNumList(int index)
		{
			return AwakeItemNumList[index];
		}

		public int AwakeItemNumListLength
		{
			get { return AwakeItemNumList.Count; }
		}

		public int GetFakeObjIDList(int index)
		{
			return FakeObjIDList[index];
		}

		/// <summary>
		/// Returns 0 while no entries were filled.
		/// </summary>
		public int FakeObjIDListLength
		{
			get { return FakeObjIDList.Count; }
		}
	}
}
