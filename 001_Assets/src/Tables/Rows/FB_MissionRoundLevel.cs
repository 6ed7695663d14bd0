using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the MissionRoundLevel table (002_Lib/Resources/Tables/FB_MissionRoundLevel.txt), filled by column name.</summary>
	public class FB_MissionRoundLevel
	{
		public int ItemId;
		public float BindMoney;
		public float BossItemCount;
		public float Exp;
		public float ItemCount;
		public int PlayerLv;
		public int ShiliShopCount;
		public float YuanShenExp;
	}
}
