using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the PhotoEffect table (002_Lib/Resources/Tables/FB_PhotoEffect.txt), filled by column name.</summary>
	public class FB_PhotoEffect
	{
		public int EffectID;
		public int SortId;
		public int Brightness;
		public string BtnBgIconName;
		public string BtnLabelColor;
		public int Contrast;
		public int HueShift;
		public string Name;
		public string PhotoEffectFilterColor;
		public string PhotoEffectName;
		public int Saturation;
		public int Temperature;
		public int Tint;
	}
}
