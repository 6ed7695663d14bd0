using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the CharMount table (002_Lib/Resources/Tables/FB_CharMount.txt), filled by column name.</summary>
	public class FB_CharMount
	{
		public int BindID;
		public int ModelId;
		public int UIModelId;
		public float CameraDis;
		public float EffectOffsetX;
		public int EffectOffsetY;
		public float EffectOffsetZ;
		public float FlyAddHeight;
		public float PlayerScale;
		public int SoulStarOffsetY;
		public List<int> EffecOffsetYList = new List<int>();
		public List<float> FemaleHeadInfoAddHeightList = new List<float>();
		public List<float> HeadInfoAddHeightList = new List<float>();

		public int GetEffecOffsetYList(int index)
		{
			return EffecOffsetYList[index];
		}

		public int EffecOffsetYListLength
		{
			get { return EffecOffsetYList.Count; }
		}

		public float GetFemaleHeadInfoAddHeightList(int index)
		{
			return FemaleHeadInfoAddHeightList[index];
		}

		public int FemaleHeadInfoAddHeightListLength
		{
			get { return FemaleHeadInfoAddHeightList.Count; }
		}

		public float GetHeadInfoAddHeightList(int index)
		{
			return HeadInfoAddHeightList[index];
		}

		public int HeadInfoAddHeightListLength
		{
			get { return HeadInfoAddHeightList.Count; }
		}
	}
}
