using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the CardFlopBase table (002_Lib/Resources/Tables/FB_CardFlopBase.txt), filled by column name.</summary>
	public class FB_CardFlopBase
	{
		public int Id;
		public float ActiveLimit;
		public string CardSpriteName;
	}
}
