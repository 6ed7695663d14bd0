using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the SYHYuanBaoInvest table (002_Lib/Resources/Tables/FB_SYHYuanBaoInvest.txt), filled by column name.</summary>
	public class FB_SYHYuanBaoInvest
	{
		public int ID;
		public int Dic;
		public int ExtraReward;
		public int LevelLimit;
		public int MoneyNum;
		public int MoneyType;
		public int StrDic;
	}
}
