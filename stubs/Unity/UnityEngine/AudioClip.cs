// Stand-in for UnityEngine.AudioClip: a sound that is never played here.
namespace UnityEngine
{
	public sealed class AudioClip : Object
	{
		public float length { get; set; }
	}
}
