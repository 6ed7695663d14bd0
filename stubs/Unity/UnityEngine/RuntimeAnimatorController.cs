// Stand-in for UnityEngine.RuntimeAnimatorController: an animator's state machine asset (opaque here).
namespace UnityEngine
{
	public class RuntimeAnimatorController : Object
	{
		public AnimationClip[] animationClips { get; set; } = new AnimationClip[0];
	}
}
