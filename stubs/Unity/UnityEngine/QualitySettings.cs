// Stand-in for UnityEngine.QualitySettings: keeps the settings.
namespace UnityEngine
{
	public static class QualitySettings
	{
		public static int antiAliasing { get; set; }
		public static BlendWeights blendWeights { get; set; } = BlendWeights.FourBones;
		public static int masterTextureLimit { get; set; }
		public static int vSyncCount { get; set; }
		public static int pixelLightCount { get; set; }
		public static float shadowDistance { get; set; }

		/// <summary>
		/// Always level 0; SetQualityLevel ignores its index, unlike Unity.
		/// </summary>
		public static int GetQualityLevel() { return 0; }
		public static void SetQualityLevel(int index) { }
		public static void SetQualityLevel(int index, bool applyExpensiveChanges) { }
	}
}
