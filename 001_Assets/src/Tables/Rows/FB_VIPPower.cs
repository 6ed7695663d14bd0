using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the VIPPower table (002_Lib/Resources/Tables/FB_VIPPower.txt), filled by column name.</summary>
	public class FB_VIPPower
	{
		public int ID;
		public int ActivateEndStrID;
		public int ActivateStartStrID;
		public int EndStrID;
		public int NoEndStrID;
		public int NoStartStrID;
		public int StartStrID;
		public int TitleId;
		public int Exp;
	}
}
