using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the teQuanEnum table (002_Lib/Resources/Tables/FB_teQuanEnum.txt), filled by column name.</summary>
	public class FB_teQuanEnum
	{
		public int Id;
	}
}
