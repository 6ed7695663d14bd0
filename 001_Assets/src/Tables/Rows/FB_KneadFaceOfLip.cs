using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the KneadFaceOfLip table (002_Lib/Resources/Tables/FB_KneadFaceOfLip.txt), filled by column name.</summary>
	public class FB_KneadFaceOfLip
	{
		public int Id;
		public string LipIcon;
		public float LipOffX;
		public float LipOffY;
		public string LipResPath;
		public float LipXLimitMax;
		public float LipXLimitMin;
		public float LipYLimitMax;
		public float LipYLimitMin;
		public int MenPai;
		public int Sex;
	}
}
