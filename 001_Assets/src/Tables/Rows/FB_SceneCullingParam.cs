/*
 * Holds four float LOD values and eight float lists, one Fog list and one Range list for each of
 * the High, Mid, Low and Lowest levels. Each list is created empty and is read through a getter
 * that returns float and a length property that returns Count as an int.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the SceneCullingParam table (002_Lib/Resources/Tables/FB_SceneCullingParam.txt), filled by column name.</summary>
	public class FB_SceneCullingParam
	{
		/// <summary>
		/// The four LOD fields are independent floats, and the class does not enforce any order
		/// between them.
		/// </summary>
		public float HighLOD;
		public float LowLOD;
		public float LowestLOD;
		public float MidLOD;
		/// <summary>
		/// Each Fog list and its Range list are filled separately, and nothing here checks that
		/// their counts match.
		/// </summary>
		public List<float> HighFogList = new List<float>();
		public List<float> HighRangeList = new List<float>();
		public List<float> LowFogList = new List<float>();
		public List<float> LowRangeList = new List<float>();
		public List<float> LowestFogList = new List<float>();
		public List<float> LowestRangeList = new List<float>();
		public List<float> MidFogList = new List<float>();
		public List<float> MidRangeList = new List<float>();

		/// <summary>
		/// Indexes the list directly, so an index below 0, or at HighFogListLength or above, throws
		/// ArgumentOutOfRangeException rather than returning 0.
		/// </summary>
		public float GetHighFogList(int index)
		{
			return HighFogList[index];
		}

		public int HighFogListLength
		{
			get { return HighFogList.Count; }
		}

		public float GetHighRangeList(int index)
		{
			return HighRangeList[index];
		}

		public int HighRangeListLength
		{
			get { return HighRangeList.Count; }
		}

		public float GetLowFogList(int index)
		{
			return LowFogList[index];
		}

		public int LowFogListLength
		{
			get { return LowFogList.Count; }
		}

		public float GetLowRangeList(int index)
		{
			return LowRangeList[index];
		}

		public int LowRangeListLength
		{
			get { return LowRangeList.Count; }
		}

		public float GetLowestFogList(int index)
		{
			return LowestFogList[index];
		}

		public int LowestFogListLength
		{
			get { return LowestFogList.Count; }
		}

		public float GetLowestRangeList(int index)
		{
			return LowestRangeList[index];
		}

		public int LowestRangeListLength
		{
			get { return LowestRangeList.Count; }
		}

		public float GetMidFogList(int index)
		{
			return MidFogList[index];
		}

		public int MidFogListLength
		{
			get { return MidFogList.Count; }
		}

		public float GetMidRangeList(int index)
		{
			return MidRangeList[index];
		}

		public int MidRangeListLength
		{
			get { return MidRangeList.Count; }
		}
	}
}
