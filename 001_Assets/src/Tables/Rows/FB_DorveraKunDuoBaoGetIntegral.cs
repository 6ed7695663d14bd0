using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the DorveraKunDuoBaoGetIntegral table (002_Lib/Resources/Tables/FB_DorveraKunDuoBaoGetIntegral.txt), filled by column name.</summary>
	public class FB_DorveraKunDuoBaoGetIntegral
	{
		public string DescStr;
		public int DoubleCount;
		public int TuiJian;
	}
}
