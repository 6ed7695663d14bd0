// Stand-in for UnityEngine.AnimationClip: a named clip with a length (no curves are played).
namespace UnityEngine
{
	public sealed class AnimationClip : Object
	{
		public float length { get; set; }
		public float frameRate { get; set; } = 30f;
		public WrapMode wrapMode { get; set; }
		public bool legacy { get; set; } = true;
	}
}
