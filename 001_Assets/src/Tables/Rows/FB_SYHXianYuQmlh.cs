using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the SYHXianYuQmlh table (002_Lib/Resources/Tables/FB_SYHXianYuQmlh.txt), filled by column name.</summary>
	public class FB_SYHXianYuQmlh
	{
		public int ID;
		public int DicId;
		public int ScoreLimit;
	}
}
