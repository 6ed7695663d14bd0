using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the RechargeNew table (002_Lib/Resources/Tables/FB_RechargeNew.txt), filled by column name.</summary>
	public class FB_RechargeNew
	{
		public int Id;
		public int Glod;
		public int Index;
		public int WorldLvMax;
		public int WorldLvMin;
	}
}
