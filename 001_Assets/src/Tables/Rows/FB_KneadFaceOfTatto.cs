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
		public float TattoOffX;
		public float TattoOffY;
		public string TattoResPath;
		public float TattoScaleX;
		public float TattoScaleY;
		public float TattoXLimitMax;
		public float TattoXLimitMin;
		public float TattoYLimitMax;
		public float TattoYLimitMin;
	}
}
