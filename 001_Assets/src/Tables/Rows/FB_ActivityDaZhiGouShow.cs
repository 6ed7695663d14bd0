using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the ActivityDaZhiGouShow table (002_Lib/Resources/Tables/FB_ActivityDaZhiGouShow.txt), filled by column name.</summary>
	public class FB_ActivityDaZhiGouShow
	{
		public int SkillID;
		public string CloseSpr;
		public long Combat;
		public string DesSprite;
		public string Texture;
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
