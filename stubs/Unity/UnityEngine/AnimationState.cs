// Stand-in for UnityEngine.AnimationState: the play settings of one clip.
namespace UnityEngine
{
	public sealed class AnimationState
	{
		public string name { get; set; }
		public AnimationClip clip { get; set; }
		public float length { get; set; }
		public float time { get; set; }
		public float normalizedTime { get; set; }
		public float speed { get; set; } = 1f;
		public float weight { get; set; }
		public bool enabled { get; set; }
		public WrapMode wrapMode { get; set; }
	}
}
