using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the SkillSkinBase table (002_Lib/Resources/Tables/FB_SkillSkinBase.txt), filled by column name.</summary>
	public class FB_SkillSkinBase
	{
		public int Id;
		public int MaxAP;
		public string NameSprite;
		public string UnlockDesc;
		public List<int> FakeObjIDList = new List<int>();

		public int GetFakeObjIDList(int index)
		{
			return FakeObjIDList[index];
		}

		public int FakeObjIDListLength
		{
			get { return FakeObjIDList.Count; }
		}
	}
}
