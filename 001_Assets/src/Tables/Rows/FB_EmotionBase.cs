using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the EmotionBase table (002_Lib/Resources/Tables/FB_EmotionBase.txt), filled by column name.</summary>
	public class FB_EmotionBase
	{
		public int ID;
		public int Class;
		public string Name;
		public string SpriteName;
	}
}
