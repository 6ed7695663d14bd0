/*
 * Holds three lists, one of floats and two of ints, each with a Get method that indexes it and a
 * Length property that returns its Count.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the WarPetRandomStar table (002_Lib/Resources/Tables/FB_WarPetRandomStar.txt), filled by column name.</summary>
	public class FB_WarPetRandomStar
	{
		/// <summary>
		/// The only float list, so GetAttributeMultiplierList returns float while the other two
		/// getters return int.
		/// </summary>
		public List<float> AttributeMultiplierList = new List<float>();
		public List<int> StarLevelList = new List<int>();
		public List<int> StarList = new List<int>();

		public float GetAttributeMultiplierList(int index)
		{
			return AttributeMultiplierList[index];
		}

		public int AttributeMultiplierListLength
		{
			get { return AttributeMultiplierList.Count; }
		}

		/// <summary>
		/// StarLevelList and StarList can differ in length from each other and from
		/// AttributeMultiplierList, so check every list's Length before reading one index from
		/// each.
		/// </summary>
		public int GetStarLevelList(int index)
		{
			return StarLevelList[index];
		}

		public int StarLevelListLength
		{
			get { return StarLevelList.Count; }
		}

		public int GetStarList(int index)
		{
			return StarList[index];
		}

		public int StarListLength
		{
			get { return StarList.Count; }
		}
	}
}
