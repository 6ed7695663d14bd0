using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the EmotionClass table (002_Lib/Resources/Tables/FB_EmotionClass.txt), filled by column name.</summary>
	public class FB_EmotionClass
	{
		public int ID;
		public int ItemId;
		public int Class;
		public int Sort;
		public string SpriteName;
	}
}
