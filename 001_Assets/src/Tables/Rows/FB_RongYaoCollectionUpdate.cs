/*
 * Holds only four integer lists and no scalar fields: attribute ids, attribute values, update
 * items and update item counts. Each list has its own index getter and count property, and nothing
 * here links one list to another.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the RongYaoCollectionUpdate table (002_Lib/Resources/Tables/FB_RongYaoCollectionUpdate.txt), filled by column name.</summary>
	public class FB_RongYaoCollectionUpdate
	{
		/// <summary>
		/// The lists start empty and are filled independently, so position 2 may exist in one list
		/// and not another.
		/// </summary>
		public List<int> AttrIDList = new List<int>();
		public List<int> AttrValueList = new List<int>();
		public List<int> UpdateItemList = new List<int>();
		public List<int> UpdateItemNumList = new List<int>();

		public int GetAttrIDList(int index)
		{
			return AttrIDList[index];
		}

		public int AttrIDListLength
		{
			get { return AttrIDList.Count; }
		}

		public int GetAttrValueList(int index)
		{
			return AttrValueList[index];
		}

		public int AttrValueListLength
		{
			get { return AttrValueList.Count; }
		}

		/// <summary>
		/// Throws when index is not below UpdateItemListLength.
		/// </summary>
		public int GetUpdateItemList(int index)
		{
			return UpdateItemList[index];
		}

		public int UpdateItemListLength
		{
			get { return UpdateItemList.Count; }
		}

		/// <summary>
		/// Reads the count list directly, with the same range rule as the other getters.
		/// </summary>
		public int GetUpdateItemNumList(int index)
		{
			return UpdateItemNumList[index];
		}

		public int UpdateItemNumListLength
		{
			get { return UpdateItemNumList.Count; }
		}
	}
}
