using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the StrLoading table (002_Lib/Resources/Tables/FB_StrLoading.txt), filled by column name.</summary>
	public class FB_StrLoading
	{
		public int SceneID;
		public int AdvanceMax;
		public int AdvanceMin;
		public int LvlMax;
		public int LvlMin;
		public string Text;
		public int VIPMax;
		public int VIPMin;
		public int Weight;
	}
}
