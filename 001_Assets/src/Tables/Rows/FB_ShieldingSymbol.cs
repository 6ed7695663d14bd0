using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the ShieldingSymbol table (002_Lib/Resources/Tables/FB_ShieldingSymbol.txt), filled by column name.</summary>
	public class FB_ShieldingSymbol
	{
		public string StrSymbol;
	}
}
