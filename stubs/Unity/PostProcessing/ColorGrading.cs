// Stand-in for PostProcessing's ColorGrading settings.
namespace UnityEngine.Rendering.PostProcessing
{
	/// <summary>
	/// Only eight of the library's colour-grading parameters exist here.
	/// </summary>
	public sealed class ColorGrading : PostProcessEffectSettings
	{
		public FloatParameter temperature = new FloatParameter();
		public FloatParameter tint = new FloatParameter();
		public ColorParameter colorFilter = new ColorParameter { value = Color.white };
		public FloatParameter hueShift = new FloatParameter();
		public FloatParameter saturation = new FloatParameter();
		public FloatParameter brightness = new FloatParameter();
		public FloatParameter contrast = new FloatParameter();
		public FloatParameter postExposure = new FloatParameter();
	}
}
