// Stand-in for PostProcessing's FloatParameter.
namespace UnityEngine.Rendering.PostProcessing
{
	public class FloatParameter : ParameterOverride<float>
	{
	}
}
