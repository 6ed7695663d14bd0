/*
 * Holds a display row made only of twelve int lists, one ID list and one Num list for each of six
 * ordinal rows, First through Six. Every list has its own GetX(index) getter, which indexes the
 * list directly and throws ArgumentOutOfRangeException outside 0 to Length minus 1, and its own
 * Length property returning Count.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the ActivityPrayShow table (002_Lib/Resources/Tables/FB_ActivityPrayShow.txt), filled by column name.</summary>
	public class FB_ActivityPrayShow
	{
		/// <summary>
		/// Fields run alphabetically by name (First, Five, Four, Second, Six, Third), not by
		/// ordinal number.
		/// </summary>
		public List<int> FirstRowIDList = new List<int>();
		/// <summary>
		/// An ID list and its Num list are separate and may differ in count; pair index i only when
		/// it is below both FirstRowIDListLength and FirstRowNumListLength, and likewise for the
		/// other rows.
		/// </summary>
		public List<int> FirstRowNumList = new List<int>();
		public List<int> FiveRowIDList = new List<int>();
		public List<int> FiveRowNumList = new List<int>();
		public List<int> FourRowIDList = new List<int>();
		public List<int> FourRowNumList = new List<int>();
		public List<int> SecondRowIDList = new List<int>();
		public List<int> SecondRowNumList = new List<int>();
		public List<int> SixRowIDList = new List<int>();
		public List<int> SixRowNumList = new List<int>();
		public List<int> ThirdRowIDList = new List<int>();
		public List<int> ThirdRowNumList = new List<int>();

		/// <summary>
		/// For example, with three entries in FirstRowIDList, FirstRowIDListLength returns 3,
		/// GetFirstRowIDList(2) returns the last entry and GetFirstRowIDList(3) throws.
		/// </summary>
		public int GetFirstRowIDList(int index)
		{
			return FirstRowIDList[index];
		}

		public int FirstRowIDListLength
		{
			get { return FirstRowIDList.Count; }
		}

		public int GetFirstRowNumList(int index)
		{
			return FirstRowNumList[index];
		}

		public int FirstRowNumListLength
		{
			get { return FirstRowNumList.Count; }
		}

		public int GetFiveRowIDList(int index)
		{
			return FiveRowIDList[index];
		}

		public int FiveRowIDListLength
		{
			get { return FiveRowIDList.Count; }
		}

		public int GetFiveRowNumList(int index)
		{
			return FiveRowNumList[index];
		}

		public int FiveRowNumListLength
		{
			get { return FiveRowNumList.Count; }
		}

		public int GetFourRowIDList(int index)
		{
			return FourRowIDList[index];
		}

		public int FourRowIDListLength
		{
			get { return FourRowIDList.Count; }
		}

		public int GetFourRowNumList(int index)
		{
			return FourRowNumList[index];
		}

		public int FourRowNumListLength
		{
			get { return FourRowNumList.Count; }
		}

		public int GetSecondRowIDList(int index)
		{
			return SecondRowIDList[index];
		}

		public int SecondRowIDListLength
		{
			get { return SecondRowIDList.Count; }
		}

		public int GetSecondRowNumList(int index)
		{
			return SecondRowNumList[index];
		}

		public int SecondRowNumListLength
		{
			get { return SecondRowNumList.Count; }
		}

		public int GetSixRowIDList(int index)
		{
			return SixRowIDList[index];
		}

		public int SixRowIDListLength
		{
			get { return SixRowIDList.Count; }
		}

		public int GetSixRowNumList(int index)
		{
			return SixRowNumList[index];
		}

		public int SixRowNumListLength
		{
			get { return SixRowNumList.Count; }
		}

		public int GetThirdRowIDList(int index)
		{
			return ThirdRowIDList[index];
		}

		public int ThirdRowIDListLength
		{
			get { return ThirdRowIDList.Count; }
		}

		public int GetThirdRowNumList(int index)
		{
			return ThirdRowNumList[index];
		}

		public int ThirdRowNumListLength
		{
			get { return ThirdRowNumList.Count; }
		}
	}
}
