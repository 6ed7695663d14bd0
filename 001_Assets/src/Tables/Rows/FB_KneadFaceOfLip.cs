using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the KneadFaceOfLip table (002_Lib/Resources/Tables/FB_KneadFaceOfLip.txt), filled by column name.</summary>
	public class FB_KneadFaceOfLip
	{
		public int Id;
		public string LipIcon;
		public int LipOffX;
		public int LipOffY;
		public string LipResPath;
		public int LipXLimitMax;
		public int LipXLimitMin;
		public int LipYLimitMax;
		public int LipYLimitMin;
		public int MenPai;
		public int Sex;
	}
}
