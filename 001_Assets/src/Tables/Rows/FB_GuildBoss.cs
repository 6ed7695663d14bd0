/*
 * Holds one row's first and open expend values with a role base id list and a show item id list,
 * each read through an index getter that throws out of range and counted by its Length property.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the GuildBoss table (002_Lib/Resources/Tables/FB_GuildBoss.txt), filled by column name.</summary>
	public class FB_GuildBoss
	{
		public int FirstExpend;
		public int OpenExpend;
		public List<int> RoleBaseIDList = new List<int>();
		public List<int> ShowItemIDList = new List<int>();

		public int GetRoleBaseIDList(int index)
		{
			return RoleBaseIDList[index];
		}

		public int RoleBaseIDListLength
		{
			get { return RoleBaseIDList.Count; }
		}

		public int GetShowItemIDList(int index)
		{
			return ShowItemIDList[index];
		}

		public int ShowItemIDListLength
		{
			get { return ShowItemIDList.Count; }
		}
	}
}
