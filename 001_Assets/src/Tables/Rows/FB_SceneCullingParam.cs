using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the SceneCullingParam table (002_Lib/Resources/Tables/FB_SceneCullingParam.txt), filled by column name.</summary>
	public class FB_SceneCullingParam
	{
		public int HighLOD;
		public int LowLOD;
		public int LowestLOD;
		public int MidLOD;
		public List<int> HighFogList = new List<int>();
		public List<float> HighRangeList = new List<float>();
		public List<int> LowFogList = new List<int>();
		public List<float> LowRangeList = new List<float>();
		public List<int> LowestFogList = new List<int>();
		public List<float> LowestRangeList = new List<float>();
		public List<int> MidFogList = new List<int>();
		public List<float> MidRangeList = new List<float>();

		public int GetHighFogList(int index)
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

		public int GetLowFogList(int index)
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

		public int GetLowestFogList(int index)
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

		public int GetMidFogList(int index)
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
