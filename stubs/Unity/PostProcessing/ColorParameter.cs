// Stand-in for PostProcessing's ColorParameter.
namespace UnityEngine.Rendering.PostProcessing
{
	public class ColorParameter : ParameterOverride<Color>
	{
	}
}
