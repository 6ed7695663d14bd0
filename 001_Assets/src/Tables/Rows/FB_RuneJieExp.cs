using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the RuneJieExp table (002_Lib/Resources/Tables/FB_RuneJieExp.txt), filled by column name.</summary>
	public class FB_RuneJieExp
	{
		public int ItemNum;
	}
}
