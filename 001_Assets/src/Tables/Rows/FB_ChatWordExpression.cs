using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the ChatWordExpression table (002_Lib/Resources/Tables/FB_ChatWordExpression.txt), filled by column name.</summary>
	public class FB_ChatWordExpression
	{
		public int Id;
		public string Name;
		public List<string> ContentList = new List<string>();

		public string GetContentList(int index)
		{
			return ContentList[index];
		}

		public int ContentListLength
		{
			get { return ContentList.Count; }
		}
	}
}
