using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the HunJiangRongLian table (002_Lib/Resources/Tables/FB_HunJiangRongLian.txt), filled by column name.</summary>
	public class FB_HunJiangRongLian
	{
		public string Name;
		public string Tip;
	}
}
