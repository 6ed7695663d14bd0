using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the KneadFaceOClothing table (002_Lib/Resources/Tables/FB_KneadFaceOClothing.txt), filled by column name.</summary>
	public class FB_KneadFaceOClothing
	{
		public int HairModelId;
		public string HairModelIcon;
		public int MenPai;
		public int PupilColor;
		public string PupilIcon;
		public int Sex;
	}
}
