using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the WarPetStar table (002_Lib/Resources/Tables/FB_WarPetStar.txt), filled by column name.</summary>
	public class FB_WarPetStar
	{
		public List<float> StarExpList = new List<float>();

		public float GetStarExpList(int index)
		{
			return StarExpList[index];
		}

		public int StarExpListLength
		{
			get { return StarExpList.Count; }
		}
	}
}
