/*
 * Holds one row of many scalar fields, mixing int, float and string, plus two integer lists,
 * ItemList and SkillList, each read by index and counted.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the MaiDianSuit table (002_Lib/Resources/Tables/FB_MaiDianSuit.txt), filled by column name.</summary>
	public class FB_MaiDianSuit
	{
		public int ID;
		public int UnlockDescStrId;
		public int Conditon;
		public int Model;
		public float ModelScale;
		public string Name;
		public string Nameicon;
		public string NameiconSelect;
		public int OpenServerDay;
		public string Photo;
		public float PositionX;
		public float PositionY;
		public int Switch;
		public int System;
		public int Wear;
		/// <summary>
		/// XOffSet is an int while YOffSet is a float, so the two offsets hold different number
		/// types.
		/// </summary>
		public int XOffSet;
		public float YOffSet;
		public List<int> ItemList = new List<int>();
		public List<int> SkillList = new List<int>();

		public int GetItemList(int index)
		{
			return ItemList[index];
		}

		public int ItemListLength
		{
			get { return ItemList.Count; }
		}

		public int GetSkillList(int index)
		{
			return SkillList[index];
		}

		public int SkillListLength
		{
			get { return SkillList.Count; }
		}
	}
}
