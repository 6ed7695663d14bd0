// Stand-in for PostProcessing's ParameterOverride<T>: a setting value and whether it overrides.
namespace UnityEngine.Rendering.PostProcessing
{
	public class ParameterOverride<T>
	{
		public T value;
		public bool overrideState;

		public void Override(T x)
		{
			overrideState = true;
			value = x;
		}
	}
}
