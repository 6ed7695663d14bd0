// Stand-in for UnityEngine.AI.NavMeshAgent: keeps its settings and destination; there is no navigation mesh, so the
// agent is never on one, but a destination set makes it walk there each frame in a straight line at its speed (the
// flat plane of NavMesh.CalculatePath), as the engine moves its transform, until it is there or its path is reset.
namespace UnityEngine.AI
{
	public class NavMeshAgent : Behaviour
	{
		Vector3 m_Destination;
		bool m_HasPath;
		public Vector3 destination
		{
			get { return m_Destination; }
			set { m_Destination = value; m_HasPath = true; }
		}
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
		public bool hasPath { get { return m_HasPath; } }
		public bool pathPending { get { return false; } }
		public float remainingDistance { get { return m_HasPath ? Vector3.Distance(transform.position, m_Destination) : 0f; } }
		public Vector3 velocity { get; set; }
		public NavMeshPath path { get; set; } = new NavMeshPath();

		public bool SetDestination(Vector3 target)
		{
			destination = target;
			return true;
		}

		public bool CalculatePath(Vector3 targetPosition, NavMeshPath path) { return NavMesh.CalculatePath(transform.position, targetPosition, areaMask, path); }
		public void ResetPath() { m_HasPath = false; }
		public bool Warp(Vector3 newPosition)
		{
			transform.position = newPosition;
			m_HasPath = false;
			return false;
		}
		public void Stop() { isStopped = true; }
		public void Resume() { isStopped = false; }
		public void Move(Vector3 offset) { }

		void Update()
		{
			if (!m_HasPath || isStopped || !updatePosition)
			{
				return;
			}
			transform.position = Vector3.MoveTowards(transform.position, m_Destination, speed * Time.deltaTime);
			if (Vector3.Distance(transform.position, m_Destination) <= stoppingDistance)
			{
				m_HasPath = false;
			}
		}
	}
}
