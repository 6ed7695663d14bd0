using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the ChatRobotContent table (002_Lib/Resources/Tables/FB_ChatRobotContent.txt), filled by column name.</summary>
	public class FB_ChatRobotContent
	{
		public int Id;
		public int ChatGroupID;
		public int ChatPeiShiID;
		public int HeadPeiShiID;
		public string ChatContent;
		public float ChatDistance;
		public int Level;
		public int MenPai;
		public string Name;
		public int Sex;
		public int Vip;
	}
}
