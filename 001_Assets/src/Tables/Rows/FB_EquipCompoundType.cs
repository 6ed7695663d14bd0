using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the EquipCompoundType table (002_Lib/Resources/Tables/FB_EquipCompoundType.txt), filled by column name.</summary>
	public class FB_EquipCompoundType
	{
		public string EquipPoint;
		public int FirstPage;
		public int MenPai;
		public string Name;
		public int Quality;
		public int SecondPage;
		public int StarNum;
	}
}
