/*
 * Holds one teQuanGain row: a dictionary string id plus two int lists, read through index getters
 * and count properties that pass straight to the lists.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the teQuanGain table (002_Lib/Resources/Tables/FB_teQuanGain.txt), filled by column name.</summary>
	public class FB_teQuanGain
	{
		public int StrDictionaryID;
		public List<int> AdvanceRmbIdList = new List<int>();
		public List<int> TeQuanIdList = new List<int>();

		/// <summary>
		/// An index outside 0 to AdvanceRmbIdListLength - 1 throws, as List indexing does.
		/// </summary>
		public int GetAdvanceRmbIdList(int index)
		{
			return AdvanceRmbIdList[index];
		}

		public int AdvanceRmbIdListLength
		{
			get { return AdvanceRmbIdList.Count; }
		}

		public int GetTeQuanIdList(int index)
		{
			return TeQuanIdList[index];
		}

		public int TeQuanIdListLength
		{
			get { return TeQuanIdList.Count; }
		}
	}
}
