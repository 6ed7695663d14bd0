using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the StoryPlayerEffect table (002_Lib/Resources/Tables/FB_StoryPlayerEffect.txt), filled by column name.</summary>
	public class FB_StoryPlayerEffect
	{
		public List<int> EffectIdList = new List<int>();

		public int GetEffectIdList(int index)
		{
			return EffectIdList[index];
		}

		public int EffectIdListLength
		{
			get { return EffectIdList.Count; }
		}
	}
}
