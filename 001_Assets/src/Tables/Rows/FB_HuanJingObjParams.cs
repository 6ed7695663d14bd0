using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the HuanJingObjParams table (002_Lib/Resources/Tables/FB_HuanJingObjParams.txt), filled by column name.</summary>
	public class FB_HuanJingObjParams
	{
		public int Id;
		public int DefaultFOV;
		public int FreeOrFixed;
		public string ModelPath;
		public string ResPath;
		public int Type;
	}
}
