/*
 * Keeps one row as eighteen scalar columns, two of them strings, and two int lists read by index
 * getters and Count-backed lengths.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the WarPetBase table (002_Lib/Resources/Tables/FB_WarPetBase.txt), filled by column name.</summary>
	public class FB_WarPetBase
	{
		public int ID;
		public int CharSoulId;
		public int FakeObjId;
		/// <summary>
		/// GetPathBaseId and GetPathStrId are plain int fields, not methods like the Get methods
		/// below.
		/// </summary>
		public int GetPathBaseId;
		public int GetPathStrId;
		public int ItemId;
		public int PassiveSkilId;
		public int RankFakeObjID;
		public int FixedTalent;
		public int Generation;
		public int InheritMoney;
		public string ItemIcon;
		public int ItemNum;
		public int MaxLevel;
		public int MaxQualifications;
		public string Name;
		public int Quality;
		public int ReleaseExp;
		/// <summary>
		/// Nothing here ties QualificationsList's length to MaxQualifications or to
		/// RandomTalentList, so use each list's own Length as the bound.
		/// </summary>
		public List<int> QualificationsList = new List<int>();
		public List<int> RandomTalentList = new List<int>();

		public int GetQualificationsList(int index)
		{
			return QualificationsList[index];
		}

		public int QualificationsListLength
		{
			get { return QualificationsList.Count; }
		}

		public int GetRandomTalentList(int index)
		{
			return RandomTalentList[index];
		}

		public int RandomTalentListLength
		{
			get { return RandomTalentList.Count; }
		}
	}
}
