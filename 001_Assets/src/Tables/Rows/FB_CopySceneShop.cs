using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the CopySceneShop table (002_Lib/Resources/Tables/FB_CopySceneShop.txt), filled by column name.</summary>
	public class FB_CopySceneShop
	{
		public int ID;
		public int AwardItemId;
		public int ConsumItemId;
		public int Component;
		public int ConsumNum;
		public bool IsBind;
		public int JieLvl;
		public int LevelLimit;
		public int Score;
	}
}
