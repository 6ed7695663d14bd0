/*
 * Row holder with many scalar fields, several paired with a ...Female counterpart, plus two int
 * list columns each wrapped by an index getter and a length property.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the ChangeJobBase table (002_Lib/Resources/Tables/FB_ChangeJobBase.txt), filled by column name.</summary>
	public class FB_ChangeJobBase
	{
		public int ID;
		public int CardFakeObjId;
		public int DictID;
		public int FakeObjId;
		public int OpenMissionID;
		public int CardFakeObjIdFemale;
		public int FakeObjIdFemale;
		public int FakeObjIdFemaleFinish;
		public int FakeObjIdFinish;
		public int FinalPhase;
		public string HeadPic;
		public string HeadPicFemale;
		public string MenPaiName;
		public string ShowIcon;
		public string ShowIconFemale;
		public int SkipMoney;
		public string TargetHeadPic;
		public string TargetHeadPicFemale;
		public int Type;
		/// <summary>
		/// Both lists start empty, and ParamList and PhaseList are not kept the same length, so
		/// check each Length before indexing.
		/// </summary>
		public List<int> ParamList = new List<int>();
		public List<int> PhaseList = new List<int>();

		/// <summary>
		/// Throws for any index at or past ParamListLength.
		/// </summary>
		public int GetParamList(int index)
		{
			return ParamList[index];
		}

		public int ParamListLength
		{
			get { return ParamList.Count; }
		}

		public int GetPhaseList(int index)
		{
			return PhaseList[index];
		}

		public int PhaseListLength
		{
			get { return PhaseList.Count; }
		}
	}
}
