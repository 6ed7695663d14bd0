/*
 * Holds one row of id columns, level limits, name and path texts, gold attack values, and a
 * passive skill list read by index.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the DestinyBase table (002_Lib/Resources/Tables/FB_DestinyBase.txt), filled by column name.</summary>
	public class FB_DestinyBase
	{
		public int Id;
		/// <summary>
		/// AttributeLessId, GoldAttackFire and GoldAttackIce are long, unlike the other number
		/// columns, so they need a cast wherever an int is wanted.
		/// </summary>
		public long AttributeLessId;
		public int CopySceneID;
		public int DescId;
		public int FakeobjID;
		public int MissionID;
		public int SceneGroupPointId;
		public int SkillOpenId;
		public int Class;
		public string Getpath;
		public string GetpathName;
		public long GoldAttackFire;
		public long GoldAttackIce;
		public int HuaShenLevelLimit;
		public int LevelLimit;
		public int MaxLv;
		public string Name;
		public string SubTitle;
		public List<int> PassiveSkillList = new List<int>();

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
