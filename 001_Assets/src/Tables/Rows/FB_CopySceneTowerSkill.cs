/*
 * Holds one row made only of four skill id lists. Each list has a Get method that reads by index
 * and a Length property that returns its Count.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the CopySceneTowerSkill table (002_Lib/Resources/Tables/FB_CopySceneTowerSkill.txt), filled by column name.</summary>
	public class FB_CopySceneTowerSkill
	{
		public List<int> CKSkillIdList = new List<int>();
		public List<int> HLSkillIdList = new List<int>();
		public List<int> KZSkillIdList = new List<int>();
		public List<int> YJSkillIdList = new List<int>();

		/// <summary>
		/// Each Get throws ArgumentOutOfRangeException for an index below 0 or at or past its
		/// list's Length; on a newly built row every list is empty, so any index throws.
		/// </summary>
		public int GetCKSkillIdList(int index)
		{
			return CKSkillIdList[index];
		}

		public int CKSkillIdListLength
		{
			get { return CKSkillIdList.Count; }
		}

		public int GetHLSkillIdList(int index)
		{
			return HLSkillIdList[index];
		}

		public int HLSkillIdListLength
		{
			get { return HLSkillIdList.Count; }
		}

		public int GetKZSkillIdList(int index)
		{
			return KZSkillIdList[index];
		}

		public int KZSkillIdListLength
		{
			get { return KZSkillIdList.Count; }
		}

		public int GetYJSkillIdList(int index)
		{
			return YJSkillIdList[index];
		}

		public int YJSkillIdListLength
		{
			get { return YJSkillIdList.Count; }
		}
	}
}
