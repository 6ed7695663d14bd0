/*
 * Holds one equipment attribute row: six fixed attribute slots, each an ID field with a matching
 * Value field numbered 0 to 5, plus other int and bool columns and a passive skill list read by
 * index.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the EquipAttr table (002_Lib/Resources/Tables/FB_EquipAttr.txt), filled by column name.</summary>
	public class FB_EquipAttr
	{
		public int Id;
		/// <summary>
		/// The slots are separate fields, not a list, so code that walks them has to name each of
		/// the six ID and Value pairs.
		/// </summary>
		public int Attribute0ID;
		public int Attribute1ID;
		public int Attribute2ID;
		public int Attribute3ID;
		public int Attribute4ID;
		public int Attribute5ID;
		public int ModelId;
		public int TipsStrId;
		public int Attribute0Value;
		public int Attribute1Value;
		public int Attribute2Value;
		public int Attribute3Value;
		public int Attribute4Value;
		public int Attribute5Value;
		public int Component;
		public int FenJieCount;
		public bool IsShenZhuang;
		public int JieLvl;
		public int RMBAttribute;
		public int StarCount;
		public List<int> PassiveSkillDesList = new List<int>();

		public int GetPassiveSkillDesList(int index)
		{
			return PassiveSkillDesList[index];
		}

		public int PassiveSkillDesListLength
		{
			get { return PassiveSkillDesList.Count; }
		}
	}
}
