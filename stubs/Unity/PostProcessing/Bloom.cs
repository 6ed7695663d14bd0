// Stand-in for PostProcessing's Bloom settings.
namespace UnityEngine.Rendering.PostProcessing
{
	/// <summary>
	/// Only three of the library's Bloom parameters exist here.
	/// </summary>
	public sealed class Bloom : PostProcessEffectSettings
	{
		public FloatParameter intensity = new FloatParameter();
		public FloatParameter threshold = new FloatParameter { value = 1f };
		public ColorParameter color = new ColorParameter { value = Color.white };
	}
}
