// Stand-in for UnityEngine.Physics: there is no physics world here; the only collider is the scene's ground, the
// plane y = 0 on layer 9 (the layer the game's ground rays look for: click-to-move, a drop's fall), which a ray going
// down from above it hits, as a scene's terrain is hit. Nothing else is ever hit.
namespace UnityEngine
{
	/// <summary>
	/// Every overload goes through HitGround, so at most one hit, the ground, is ever reported,
	/// unlike Unity's scene-wide queries.
	/// </summary>
	public static class Physics
	{
		public const int DefaultRaycastLayers = -5;
		public const int AllLayers = -1;
		public const int IgnoreRaycastLayer = 4;

		const int GroundLayer = 9;
		static Collider s_Ground;

		// the ground's hit for a ray from origin along direction, within maxDistance, when layerMask takes layer 9
		static bool HitGround(Vector3 origin, Vector3 direction, float maxDistance, int layerMask, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit();
			Vector3 dir = direction.normalized;
			// The default and all-layer masks both include bit 9. A ray that starts below y = 0,
			// or that has no downward part, never hits.
			if ((layerMask & (1 << GroundLayer)) == 0 || origin.y < 0f || dir.y >= 0f)
				return false;
			// Slant distance to the plane: origin (2, 10, 0) with direction (0, -1, 1) normalizes
			// to y ≈ -0.707, giving 10 / 0.707 ≈ 14.14 and a hit point of (2, 0, 10).
			float distance = origin.y / -dir.y;
			if (distance > maxDistance)
				return false;
			// Built on the first hit and reused; Object's == treats a destroyed collider as null,
			// so a destroyed ground is rebuilt on the next hit.
			if (s_Ground == null)
			{
				GameObject ground = new GameObject("Terrain", true);
				ground.layer = GroundLayer;
				s_Ground = (Collider)ground.AddComponentDetached(typeof(Collider));
			}
			hitInfo = new RaycastHit { collider = s_Ground, point = new Vector3(origin.x + dir.x * distance, 0f, origin.z + dir.z * distance), normal = Vector3.up, distance = distance };
			return true;
		}

		static RaycastHit[] HitAll(Vector3 origin, Vector3 direction, float maxDistance, int layerMask)
		{
			RaycastHit hit;
			return HitGround(origin, direction, maxDistance, layerMask, out hit) ? new[] { hit } : new RaycastHit[0];
		}

		static int HitNonAlloc(Vector3 origin, Vector3 direction, RaycastHit[] results, float maxDistance, int layerMask)
		{
			RaycastHit hit;
			if (results.Length == 0 || !HitGround(origin, direction, maxDistance, layerMask, out hit))
				return 0;
			results[0] = hit;
			return 1;
		}

		public static bool Raycast(Ray ray) { RaycastHit hit; return HitGround(ray.origin, ray.direction, Mathf.Infinity, DefaultRaycastLayers, out hit); }
		public static bool Raycast(Ray ray, float maxDistance) { RaycastHit hit; return HitGround(ray.origin, ray.direction, maxDistance, DefaultRaycastLayers, out hit); }
		public static bool Raycast(Ray ray, float maxDistance, int layerMask) { RaycastHit hit; return HitGround(ray.origin, ray.direction, maxDistance, layerMask, out hit); }
		public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return HitGround(ray.origin, ray.direction, Mathf.Infinity, DefaultRaycastLayers, out hitInfo); }
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) { return HitGround(ray.origin, ray.direction, maxDistance, DefaultRaycastLayers, out hitInfo); }
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask) { return HitGround(ray.origin, ray.direction, maxDistance, layerMask, out hitInfo); }
		public static bool Raycast(Vector3 origin, Vector3 direction) { RaycastHit hit; return HitGround(origin, direction, Mathf.Infinity, DefaultRaycastLayers, out hit); }
		public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance) { RaycastHit hit; return HitGround(origin, direction, maxDistance, DefaultRaycastLayers, out hit); }
		public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance, int layerMask) { RaycastHit hit; return HitGround(origin, direction, maxDistance, layerMask, out hit); }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo) { return HitGround(origin, direction, Mathf.Infinity, DefaultRaycastLayers, out hitInfo); }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance) { return HitGround(origin, direction, maxDistance, DefaultRaycastLayers, out hitInfo); }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask) { return HitGround(origin, direction, maxDistance, layerMask, out hitInfo); }
		public static RaycastHit[] RaycastAll(Ray ray) { return HitAll(ray.origin, ray.direction, Mathf.Infinity, DefaultRaycastLayers); }
		public static RaycastHit[] RaycastAll(Ray ray, float maxDistance) { return HitAll(ray.origin, ray.direction, maxDistance, DefaultRaycastLayers); }
		public static RaycastHit[] RaycastAll(Ray ray, float maxDistance, int layerMask) { return HitAll(ray.origin, ray.direction, maxDistance, layerMask); }
		public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction) { return HitAll(origin, direction, Mathf.Infinity, DefaultRaycastLayers); }
		public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float maxDistance) { return HitAll(origin, direction, maxDistance, DefaultRaycastLayers); }
		public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float maxDistance, int layerMask) { return HitAll(origin, direction, maxDistance, layerMask); }
		public static int RaycastNonAlloc(Ray ray, RaycastHit[] results) { return HitNonAlloc(ray.origin, ray.direction, results, Mathf.Infinity, DefaultRaycastLayers); }
		public static int RaycastNonAlloc(Ray ray, RaycastHit[] results, float maxDistance) { return HitNonAlloc(ray.origin, ray.direction, results, maxDistance, DefaultRaycastLayers); }
		public static int RaycastNonAlloc(Ray ray, RaycastHit[] results, float maxDistance, int layerMask) { return HitNonAlloc(ray.origin, ray.direction, results, maxDistance, layerMask); }
		public static int RaycastNonAlloc(Vector3 origin, Vector3 direction, RaycastHit[] results, float maxDistance, int layerMask) { return HitNonAlloc(origin, direction, results, maxDistance, layerMask); }
	}
}
