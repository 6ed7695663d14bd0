// Stand-in for UnityEngine.AI.NavMeshAgent: keeps its settings and destination; there is no navigation mesh, so the
// agent is never on one and does not move.
namespace UnityEngine.AI
{
	public class NavMeshAgent : Behaviour
	{
		public Vector3 destination { get; set; }
		public bool isStopped { get; set; }
		public float speed { get; set; } = 3.5f;
		public float angularSpeed { get; set; } = 120f;
		public float acceleration { get; set; } = 8f;
		public float stoppingDistance { get; set; }
		public bool autoBraking { get; set; } = true;
		public bool autoRepath { get; set; } = true;
		public bool updatePosition { get; set; } = true;
		public bool updateRotation { get; set; } = true;
		public float height { get; set; } = 2f;
		public float radius { get; set; } = 0.5f;
		public float baseOffset { get; set; }
		public int areaMask { get; set; } = NavMesh.AllAreas;
		public ObstacleAvoidanceType obstacleAvoidanceType { get; set; } = ObstacleAvoidanceType.HighQualityObstacleAvoidance;
		public bool isOnNavMesh { get { return false; } }
		public bool hasPath { get { return false; } }
		public bool pathPending { get { return false; } }
		public float remainingDistance { get { return 0f; } }
		public Vector3 velocity { get; set; }
		public NavMeshPath path { get; set; } = new NavMeshPath();

		public bool SetDestination(Vector3 target)
		{
			destination = target;
			return false;
		}

		public bool CalculatePath(Vector3 targetPosition, NavMeshPath path) { return NavMesh.CalculatePath(transform.position, targetPosition, areaMask, path); }
		public void ResetPath() { }
		public bool Warp(Vector3 newPosition)
		{
			transform.position = newPosition;
			return false;
		}
		public void Stop() { isStopped = true; }
		public void Resume() { isStopped = false; }
		public void Move(Vector3 offset) { }
	}
}
