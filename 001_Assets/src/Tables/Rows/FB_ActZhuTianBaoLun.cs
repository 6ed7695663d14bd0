using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the ActZhuTianBaoLun table (002_Lib/Resources/Tables/FB_ActZhuTianBaoLun.txt), filled by column name.</summary>
	public class FB_ActZhuTianBaoLun
	{
		public int RewardNum;
		public int Type;
	}
}
