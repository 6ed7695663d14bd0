using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the KneadFaceOfTatto table (002_Lib/Resources/Tables/FB_KneadFaceOfTatto.txt), filled by column name.</summary>
	public class FB_KneadFaceOfTatto
	{
		public int Id;
		public int MenPai;
		public int Sex;
		public string TattoIcon;
		public int TattoOffX;
		public int TattoOffY;
		public string TattoResPath;
		public int TattoScaleX;
		public int TattoScaleY;
		public int TattoXLimitMax;
		public int TattoXLimitMin;
		public int TattoYLimitMax;
		public int TattoYLimitMin;
	}
}
