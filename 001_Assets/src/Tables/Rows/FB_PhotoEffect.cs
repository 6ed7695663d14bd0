using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the PhotoEffect table (002_Lib/Resources/Tables/FB_PhotoEffect.txt), filled by column name.</summary>
	public class FB_PhotoEffect
	{
		public int EffectID;
		public int SortId;
		public float Brightness;
		public string BtnBgIconName;
		public string BtnLabelColor;
		public float Contrast;
		public float HueShift;
		public string Name;
		public string PhotoEffectFilterColor;
		public string PhotoEffectName;
		public float Saturation;
		public float Temperature;
		public float Tint;
	}
}
