/*
 * Stores one row's ids, chapter and function names, icon, speaker, pass index and unlock type,
 * plus two string lists of descriptions and two int lists of fake object ids and function
 * introduce ids, each read by index and sized by Length.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the FunctionPrepare table (002_Lib/Resources/Tables/FB_FunctionPrepare.txt), filled by column name.</summary>
	public class FB_FunctionPrepare
	{
		public int ID;
		public int MissionID;
		public string ChapterName;
		public int FuncClass;
		public string FuncIcon;
		public string FuncName;
		public string FuncSpeaker;
		public string FunctionName;
		public int PassIndex;
		public int UnlockType;
		/// <summary>
		/// All four lists start empty, so their Length properties read 0 before filling.
		/// </summary>
		public List<string> DescThreeFuncList = new List<string>();
		public List<string> DescTwoFuncList = new List<string>();
		public List<int> FakeObjIDList = new List<int>();
		public List<int> FuncIntroduceList = new List<int>();

		/// <summary>
		/// Indices outside 0..DescThreeFuncListLength-1 throw from the List indexer instead of
		/// returning null.
		/// </summary>
		public string GetDescThreeFuncList(int index)
		{
			return DescThreeFuncList[index];
		}

		public int DescThreeFuncListLength
		{
			get { return DescThreeFuncList.Count; }
		}

		public string GetDescTwoFuncList(int index)
		{
			return DescTwoFuncList[index];
		}

		public int DescTwoFuncListLength
		{
			get { return DescTwoFuncList.Count; }
		}

		public int GetFakeObjIDList(int index)
		{
			return FakeObjIDList[index];
		}

		public int FakeObjIDListLength
		{
			get { return FakeObjIDList.Count; }
		}

		public int GetFuncIntroduceList(int index)
		{
			return FuncIntroduceList[index];
		}

		public int FuncIntroduceListLength
		{
			get { return FuncIntroduceList.Count; }
		}
	}
}
