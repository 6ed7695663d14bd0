using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the RoleName table (002_Lib/Resources/Tables/FB_RoleName.txt), filled by column name.</summary>
	public class FB_RoleName
	{
		public string FemaleName;
		public int FemaleNameNum;
		public string MaleName;
		public int MaleNameNum;
		public string MidSymbol;
		public int MidSymbolNum;
		public string PostSymbol;
		public int PostSymbolNum;
		public string PreSymbol;
		public int PreSymbolNum;
		public string Surnname;
		public int SurnnameNum;
	}
}
