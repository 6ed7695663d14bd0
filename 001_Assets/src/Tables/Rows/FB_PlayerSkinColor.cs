using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the PlayerSkinColor table (002_Lib/Resources/Tables/FB_PlayerSkinColor.txt), filled by column name.</summary>
	public class FB_PlayerSkinColor
	{
		public int CostItemID;
		public int AvatarExp;
		public int CostNum;
		public int LimitType;
		public int LimitValue;
		public int RGB;
	}
}
