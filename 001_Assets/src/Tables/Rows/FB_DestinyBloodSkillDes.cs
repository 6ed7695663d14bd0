/*
 * Holds one row with StrDicID, an icon, a max level, a name, and two int lists, basic values and
 * description parameters, each read by index.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the DestinyBloodSkillDes table (002_Lib/Resources/Tables/FB_DestinyBloodSkillDes.txt), filled by column name.</summary>
	public class FB_DestinyBloodSkillDes
	{
		public int StrDicID;
		public string Icon;
		public int MaxLevel;
		public string Name;
		public List<int> BasicValueList = new List<int>();
		public List<int> DescParamList = new List<int>();

		/// <summary>
		/// Valid only for index 0 to BasicValueListLength - 1; any other index throws.
		/// </summary>
		public int GetBasicValueList(int index)
		{
			return BasicValueList[index];
		}

		public int BasicValueListLength
		{
			get { return BasicValueList.Count; }
		}

		public int GetDescParamList(int index)
		{
			return DescParamList[index];
		}

		public int DescParamListLength
		{
			get { return DescParamList.Count; }
		}
	}
}
