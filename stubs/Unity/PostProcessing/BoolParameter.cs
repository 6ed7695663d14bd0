// Stand-in for PostProcessing's BoolParameter.
namespace UnityEngine.Rendering.PostProcessing
{
	public class BoolParameter : ParameterOverride<bool>
	{
	}
}
