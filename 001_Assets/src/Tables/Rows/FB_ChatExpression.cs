using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the ChatExpression table (002_Lib/Resources/Tables/FB_ChatExpression.txt), filled by column name.</summary>
	public class FB_ChatExpression
	{
		public int Id;
		public int Class;
		public int Frames;
		public string Icon;
		public string Name;
	}
}
