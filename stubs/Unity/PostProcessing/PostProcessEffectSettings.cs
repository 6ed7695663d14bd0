// Stand-in for PostProcessing's PostProcessEffectSettings: an effect's settings and on/off flag (nothing is rendered).
namespace UnityEngine.Rendering.PostProcessing
{
	public class PostProcessEffectSettings
	{
		public bool active = true;
		public BoolParameter enabled = new BoolParameter { value = true };
	}
}
