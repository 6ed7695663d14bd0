using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the gonggao table (002_Lib/Resources/Tables/FB_gonggao.txt), filled by column name.</summary>
	public class FB_gonggao
	{
		public int ID;
		public string Content;
		public string Name;
		public string RightTitle;
		public string SignatureDate;
		public string SignatureName;
		public bool SignatureVisible;
	}
}
