/*
 * Holds one row of flat shader settings as public fields, with no lists and no methods.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the SceneShaderParam table (002_Lib/Resources/Tables/FB_SceneShaderParam.txt), filled by column name.</summary>
	public class FB_SceneShaderParam
	{
		/// <summary>
		/// Ambient and the three PBR...Day fields are kept as raw ints, and the class does no
		/// conversion of them.
		/// </summary>
		public int Ambient;
		public float FakeLightDirX;
		public float FakeLightDirY;
		public float FakeLightDirZ;
		public float FirstDiffusePower;
		public float FirstFinalPower;
		public float FirstShadowFactor;
		public float FogEnd;
		public float FogHightPower;
		public float FogLowLimit;
		public float FogPowerLimit;
		public float FogStart;
		public bool IsWeather;
		public int PBRAmbientColorDay;
		public int PBRBackLightColorDay;
		public int PBRLightColorDay;
		public float SecondDiffusePower;
		public float SecondFinalPower;
		public float SecondShadowFactor;
	}
}
