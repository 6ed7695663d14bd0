using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the StoryAnimation table (002_Lib/Resources/Tables/FB_StoryAnimation.txt), filled by column name.</summary>
	public class FB_StoryAnimation
	{
		public int Id;
		public float Delay;
		public bool IsCanSkip;
		public bool IsEndBlood;
		public bool IsOccupationDiff;
	}
}
