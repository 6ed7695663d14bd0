using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the TipsPreview table (002_Lib/Resources/Tables/FB_TipsPreview.txt), filled by column name.</summary>
	public class FB_TipsPreview
	{
		public int Id;
		public int CharModelId;
		public int UIModelId;
		public int WomanCharModelId;
		public int WomanUIModelId;
		public bool PlayTweenAnim;
		public int Type;
	}
}
