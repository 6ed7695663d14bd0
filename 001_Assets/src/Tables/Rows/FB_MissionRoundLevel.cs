using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the MissionRoundLevel table (002_Lib/Resources/Tables/FB_MissionRoundLevel.txt), filled by column name.</summary>
	public class FB_MissionRoundLevel
	{
		public int ItemId;
		public int BindMoney;
		public int BossItemCount;
		public int Exp;
		public int ItemCount;
		public int PlayerLv;
		public int ShiliShopCount;
		public int YuanShenExp;
	}
}
