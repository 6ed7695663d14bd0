/*
 * Row holder with many scalar fields and three int list columns; each list gets a matching Get
 * method that indexes it and a Length property that returns its Count, and all three lists start
 * empty.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the ArtifactBase table (002_Lib/Resources/Tables/FB_ArtifactBase.txt), filled by column name.</summary>
	public class FB_ArtifactBase
	{
		public int Id;
		public int AttributeLessId;
		public int CopySceneID;
		public int DescId;
		public int FakeobjID;
		public int MissionID;
		public int SceneGroupPointId;
		public int Class;
		public string Getpath;
		public string GetpathName;
		public int Index;
		public int LevelLimit;
		public int LevelUpType;
		public string Name;
		public string SubTitle;
		public string Title;
		/// <summary>
		/// Nothing ties the lengths of these three lists together, so code that reads them side by
		/// side must check each Length on its own.
		/// </summary>
		public List<int> LevelAddPassiveSkillList = new List<int>();
		public List<int> LevelConditionList = new List<int>();
		public List<int> PassiveSkillList = new List<int>();

		public int GetLevelAddPassiveSkillList(int index)
		{
			return LevelAddPassiveSkillList[index];
		}

		public int LevelAddPassiveSkillListLength
		{
			get { return LevelAddPassiveSkillList.Count; }
		}

		public int GetLevelConditionList(int index)
		{
			return LevelConditionList[index];
		}

		public int LevelConditionListLength
		{
			get { return LevelConditionList.Count; }
		}

		public int GetPassiveSkillList(int index)
		{
			return PassiveSkillList[index];
		}

		public int PassiveSkillListLength
		{
			get { return PassiveSkillList.Count; }
		}
	}
}
