// Stand-in for UnityEngine.AI.NavMeshPathStatus.
namespace UnityEngine.AI
{
	public enum NavMeshPathStatus
	{
		PathComplete = 0,
		PathPartial = 1,
		PathInvalid = 2
	}
}
