using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the TianDaoShengYuan table (002_Lib/Resources/Tables/FB_TianDaoShengYuan.txt), filled by column name.</summary>
	public class FB_TianDaoShengYuan
	{
		public int ID;
		public int LabelStrId;
		public int MFIDA;
		public int MFIDS;
	}
}
