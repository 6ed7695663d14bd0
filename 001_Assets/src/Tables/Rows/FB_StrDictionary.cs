using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the StrDictionary table (002_Lib/Resources/Tables/FB_StrDictionary.txt), filled by column name.</summary>
	public class FB_StrDictionary
	{
		public string StrDictionary;
		// the name a text is also known by ("#{bhjh_20190407_03}"), where the code names it by a word, not its number
		public string Key;
	}
}
