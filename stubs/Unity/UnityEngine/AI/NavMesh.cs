// Stand-in for UnityEngine.AI.NavMesh: there is no navigation mesh here; the ground is taken as one flat plane, so a
// path is the straight line from the start to the target (corners: the two ends); no position is sampled.
namespace UnityEngine.AI
{
	public static class NavMesh
	{
		public const int AllAreas = -1;

		public static bool CalculatePath(Vector3 sourcePosition, Vector3 targetPosition, int areaMask, NavMeshPath path)
		{
			path.corners = new Vector3[] { sourcePosition, targetPosition };
			path.status = NavMeshPathStatus.PathComplete;
			return true;
		}

		public static bool SamplePosition(Vector3 sourcePosition, out NavMeshHit hit, float maxDistance, int areaMask)
		{
			hit = new NavMeshHit { position = sourcePosition };
			return false;
		}
	}
}
