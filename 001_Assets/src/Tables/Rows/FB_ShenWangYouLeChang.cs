using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the ShenWangYouLeChang table (002_Lib/Resources/Tables/FB_ShenWangYouLeChang.txt), filled by column name.</summary>
	public class FB_ShenWangYouLeChang
	{
		public int Id;
		public string MonsterName;
		public float PosX;
		public float PosZ;
		public List<int> RoleBaseIDList = new List<int>();

		public int GetRoleBaseIDList(int index)
		{
			return RoleBaseIDList[index];
		}

		public int RoleBaseIDListLength
		{
			get { return RoleBaseIDList.Count; }
		}
	}
}
