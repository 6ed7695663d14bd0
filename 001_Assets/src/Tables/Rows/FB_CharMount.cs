/*
 * Row holder with int id fields, float offset and scale fields, and three float list columns; each
 * list has a Get method that indexes it and a Length property that returns its Count.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the CharMount table (002_Lib/Resources/Tables/FB_CharMount.txt), filled by column name.</summary>
	public class FB_CharMount
	{
		public int BindID;
		public int IdleAnimId;
		public int ModelId;
		public int UIModelId;
		public float CameraDis;
		public float EffectOffsetX;
		public float EffectOffsetY;
		public float EffectOffsetZ;
		public float FlyAddHeight;
		public float PlayerScale;
		public float SoulStarOffsetY;
		/// <summary>
		/// All three lists start empty and their lengths are independent, so check the matching
		/// Length before calling its getter.
		/// </summary>
		public List<float> EffecOffsetYList = new List<float>();
		public List<float> FemaleHeadInfoAddHeightList = new List<float>();
		public List<float> HeadInfoAddHeightList = new List<float>();

		/// <summary>
		/// Throws for a negative index or one at or past EffecOffsetYListLength.
		/// </summary>
		public float GetEffecOffsetYList(int index)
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
