/*
 * Holds one bonus row with long amounts and four lists. Each getter indexes its list directly and
 * each Length property reads its Count, so a caller loops from 0 to Length-1 over one list at a
 * time.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the MissionBonus table (002_Lib/Resources/Tables/FB_MissionBonus.txt), filled by column name.</summary>
	public class FB_MissionBonus
	{
		public long BindMoney;
		public int DoubleBonusCost;
		public long Exp;
		public int ItemFlagIndex;
		public int SectionProcess;
		public long YuanShenExp;
		public List<int> ItemIDList = new List<int>();
		/// <summary>
		/// This list holds long, so GetItemNumList returns long while ItemNumListLength is still an
		/// int count. Storing the result in an int needs an explicit cast, which truncates values
		/// above int.MaxValue.
		/// </summary>
		public List<long> ItemNumList = new List<long>();
		/// <summary>
		/// MenPaiItemIDList and MenPaiNumList keep their own counts, and nothing here makes them
		/// equal in length.
		/// </summary>
		public List<int> MenPaiItemIDList = new List<int>();
		public List<int> MenPaiNumList = new List<int>();

		public int GetItemIDList(int index)
		{
			return ItemIDList[index];
		}

		public int ItemIDListLength
		{
			get { return ItemIDList.Count; }
		}

		public long GetItemNumList(int index)
		{
			return ItemNumList[index];
		}

		public int ItemNumListLength
		{
			get { return ItemNumList.Count; }
		}

		public int GetMenPaiItemIDList(int index)
		{
			return MenPaiItemIDList[index];
		}

		public int MenPaiItemIDListLength
		{
			get { return MenPaiItemIDList.Count; }
		}

		public int GetMenPaiNumList(int index)
		{
			return MenPaiNumList[index];
		}

		public int MenPaiNumListLength
		{
			get { return MenPaiNumList.Count; }
		}
	}
}
