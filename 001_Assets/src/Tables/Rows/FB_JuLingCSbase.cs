using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the JuLingCSbase table (002_Lib/Resources/Tables/FB_JuLingCSbase.txt), filled by column name.</summary>
	public class FB_JuLingCSbase
	{
		public int ID;
		public int FuLingId;
		public int MopUpLockId;
		public int UIModelId;
		public int BossType;
		public string CSName;
		public string LimitDesc;
		public string RankDesc;
		public int Totaljifen;
		public string TowerName;
	}
}
