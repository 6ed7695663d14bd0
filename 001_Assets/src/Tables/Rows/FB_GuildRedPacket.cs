using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the GuildRedPacket table (002_Lib/Resources/Tables/FB_GuildRedPacket.txt), filled by column name.</summary>
	public class FB_GuildRedPacket
	{
		public int CountLimit;
		public List<int> AccomplishList = new List<int>();

		public int GetAccomplishList(int index)
		{
			return AccomplishList[index];
		}

		public int AccomplishListLength
		{
			get { return AccomplishList.Count; }
		}
	}
}
