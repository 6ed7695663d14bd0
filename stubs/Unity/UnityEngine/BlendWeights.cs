// Stand-in for UnityEngine.BlendWeights.
namespace UnityEngine
{
	public enum BlendWeights
	{
		OneBone = 1,
		TwoBones = 2,
		FourBones = 4
	}
}
