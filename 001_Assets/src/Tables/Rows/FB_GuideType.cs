using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the GuideType table (002_Lib/Resources/Tables/FB_GuideType.txt), filled by column name.</summary>
	public class FB_GuideType
	{
		public int Id;
		public int FuncId;
		public int GuideID;
		public int GuideType;
		public int OpenDepUI;
		public int Param;
	}
}
