using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the MergeRankShow table (002_Lib/Resources/Tables/FB_MergeRankShow.txt), filled by column name.</summary>
	public class FB_MergeRankShow
	{
		public int ConsumeDes;
		public string JumpBtnIcon;
		public string JumpBtnIconName;
		public int RewardItemDes;
		public string TabText;
		public string TipTitleText;
		public string Title;
	}
}
