// ShaderProp: static class of shader property names (Material.SetFloat/SetTexture/SetColor take the property by name),
// written from its uses in 25 files of the tree. Each value is the name that the member names; no other value is fixed by the code.

namespace Shark
{
	/// <summary>
	/// Names handed to the material calls that look a shader property up by name, so each string
	/// must match the shader's property name exactly, case included; a member can be renamed
	/// without effect, but its string must stay the property's name.
	/// </summary>
	public static class ShaderProp
	{
		public const string Alpha = "Alpha";
		public const string BlurSpread = "BlurSpread";
		public const string ClipRange0 = "ClipRange0";
		public const string Dey1 = "Dey1";
		public const string Discoloration = "Discoloration";
		/// <summary>
		/// The EyeBrow, Eye, Lip and Tatto groups each have OffX, OffY, a texture, XLimitMin and
		/// YLimitMin; EyeBrow, Eye and Tatto add ScaleX and ScaleY, Lip has none.
		/// </summary>
		public const string EyeBrowOffX = "EyeBrowOffX";
		public const string EyeBrowOffY = "EyeBrowOffY";
		public const string EyeBrowScaleX = "EyeBrowScaleX";
		public const string EyeBrowScaleY = "EyeBrowScaleY";
		public const string EyeBrowTex = "EyeBrowTex";
		public const string EyeBrowXLimitMin = "EyeBrowXLimitMin";
		public const string EyeBrowYLimitMin = "EyeBrowYLimitMin";
		public const string EyeOffX = "EyeOffX";
		public const string EyeOffY = "EyeOffY";
		public const string EyeScaleX = "EyeScaleX";
		public const string EyeScaleY = "EyeScaleY";
		public const string EyeTex = "EyeTex";
		public const string EyeXLimitMin = "EyeXLimitMin";
		public const string EyeYLimitMin = "EyeYLimitMin";
		public const string FixedViewDir = "FixedViewDir";
		public const string FresnelColor = "FresnelColor";
		public const string FresnelPower = "FresnelPower";
		public const string FresnelSize = "FresnelSize";
		public const string GrayPow = "GrayPow";
		public const string GrayRange = "GrayRange";
		public const string GrayValue = "GrayValue";
		public const string LipOffX = "LipOffX";
		public const string LipOffY = "LipOffY";
		public const string LipTex = "LipTex";
		public const string LipXLimitMin = "LipXLimitMin";
		public const string LipYLimitMin = "LipYLimitMin";
		/// <summary>
		/// These four bounds carry no part prefix, unlike the per-part XLimitMin and XLimitMax
		/// names.
		/// </summary>
		public const string MaxX = "MaxX";
		public const string MaxY = "MaxY";
		public const string MinX = "MinX";
		public const string MinY = "MinY";
		public const string node_11 = "node_11";
		public const string OutPower = "OutPower";
		public const string Point_X_Pos = "Point_X_Pos";
		public const string Point_Y_Pos = "Point_Y_Pos";
		public const string PowerX = "PowerX";
		public const string PowerY = "PowerY";
		public const string Radius = "Radius";
		public const string RimbColor = "RimbColor";
		public const string TattoOffX = "TattoOffX";
		public const string TattoOffY = "TattoOffY";
		public const string TattoScaleX = "TattoScaleX";
		public const string TattoScaleY = "TattoScaleY";
		public const string TattoTex = "TattoTex";
		public const string TattoXLimitMin = "TattoXLimitMin";
		public const string TattoYLimitMin = "TattoYLimitMin";
		public const string TeamFixedViewDir = "TeamFixedViewDir";
		public const string Value = "Value";
		/// <summary>
		/// Max partners of the per-part XLimitMin and YLimitMin names above, for all four parts,
		/// listed in EyeBrow, Tatto, Lip, Eye order.
		/// </summary>
		public const string EyeBrowXLimitMax = "EyeBrowXLimitMax";
		public const string EyeBrowYLimitMax = "EyeBrowYLimitMax";
		public const string TattoXLimitMax = "TattoXLimitMax";
		public const string TattoYLimitMax = "TattoYLimitMax";
		public const string LipXLimitMax = "LipXLimitMax";
		public const string LipYLimitMax = "LipYLimitMax";
		public const string EyeXLimitMax = "EyeXLimitMax";
		public const string EyeYLimitMax = "EyeYLimitMax";
	}
}
