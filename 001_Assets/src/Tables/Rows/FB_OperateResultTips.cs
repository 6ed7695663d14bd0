using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the OperateResultTips table (002_Lib/Resources/Tables/FB_OperateResultTips.txt), filled by column name.</summary>
	public class FB_OperateResultTips
	{
		public string Tips;
	}
}
