using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the EquipCompoundTypeShenZhuang table (002_Lib/Resources/Tables/FB_EquipCompoundTypeShenZhuang.txt), filled by column name.</summary>
	public class FB_EquipCompoundTypeShenZhuang
	{
		public int EquipGrade;
		public string EquipPoint;
		public int FirstPage;
		public int MenPai;
		public string Name;
		public int Quality;
		public int SecondPage;
		public int StarNum;
	}
}
