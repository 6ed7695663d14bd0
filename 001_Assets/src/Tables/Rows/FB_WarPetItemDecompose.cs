using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the WarPetItemDecompose table (002_Lib/Resources/Tables/FB_WarPetItemDecompose.txt), filled by column name.</summary>
	public class FB_WarPetItemDecompose
	{
		public int Decompose;
		public int Type;
	}
}
