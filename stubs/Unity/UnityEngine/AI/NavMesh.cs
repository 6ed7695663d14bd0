// Stand-in for UnityEngine.AI.NavMesh: there is no navigation mesh here, so no path or position is ever found.
namespace UnityEngine.AI
{
	public static class NavMesh
	{
		public const int AllAreas = -1;

		public static bool CalculatePath(Vector3 sourcePosition, Vector3 targetPosition, int areaMask, NavMeshPath path)
		{
			path.ClearCorners();
			return false;
		}

		public static bool SamplePosition(Vector3 sourcePosition, out NavMeshHit hit, float maxDistance, int areaMask)
		{
			hit = new NavMeshHit { position = sourcePosition };
			return false;
		}
	}
}
