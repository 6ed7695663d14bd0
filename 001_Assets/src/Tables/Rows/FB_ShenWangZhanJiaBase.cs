using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the ShenWangZhanJiaBase table (002_Lib/Resources/Tables/FB_ShenWangZhanJiaBase.txt), filled by column name.</summary>
	public class FB_ShenWangZhanJiaBase
	{
		public int Id;
		public float AttrRatio;
		public int EndTime;
		public string Info;
		public int StartTime;
		public string Tag;
	}
}
