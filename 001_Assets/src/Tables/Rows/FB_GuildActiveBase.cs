/*
 * Stores one row's ids, background sprite, description, name, open and unlock types as strings, a
 * target type, and an int target parameter list read by index and counted by
 * TargetParamListLength.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the GuildActiveBase table (002_Lib/Resources/Tables/FB_GuildActiveBase.txt), filled by column name.</summary>
	public class FB_GuildActiveBase
	{
		public int Id;
		public int ActivityID;
		public int IconItemId;
		public string BgSprite;
		public string Descript;
		public string Name;
		public string OpenType;
		public int TargetType;
		public string UnlockType;
		public List<int> TargetParamList = new List<int>();

		public int GetTargetParamList(int index)
		{
			return TargetParamList[index];
		}

		public int TargetParamListLength
		{
			get { return TargetParamList.Count; }
		}
	}
}
