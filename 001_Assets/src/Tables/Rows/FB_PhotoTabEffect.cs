using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the PhotoTabEffect table (002_Lib/Resources/Tables/FB_PhotoTabEffect.txt), filled by column name.</summary>
	public class FB_PhotoTabEffect
	{
		public int ID;
		public List<int> PhotoEffectIdList = new List<int>();

		public int GetPhotoEffectIdList(int index)
		{
			return PhotoEffectIdList[index];
		}

		public int PhotoEffectIdListLength
		{
			get { return PhotoEffectIdList.Count; }
		}
	}
}
