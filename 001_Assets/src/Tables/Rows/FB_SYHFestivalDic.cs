using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the SYHFestivalDic table (002_Lib/Resources/Tables/FB_SYHFestivalDic.txt), filled by column name.</summary>
	public class FB_SYHFestivalDic
	{
		public string ActivityDic;
		public string ActivityIcon;
	}
}
