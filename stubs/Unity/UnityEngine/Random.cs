// Stand-in for UnityEngine.Random.
namespace UnityEngine
{
	public static class Random
	{
		static System.Random s_Random = new System.Random();

		public static void InitState(int seed) { s_Random = new System.Random(seed); }

		// [min, max)
		public static int Range(int min, int max)
		{
			if (max <= min) return min;
			return s_Random.Next(min, max);
		}

		// [min, max]
		public static float Range(float min, float max) { return min + (float)s_Random.NextDouble() * (max - min); }

		public static float value { get { return (float)s_Random.NextDouble(); } }

		public static Vector2 insideUnitCircle
		{
			get
			{
				float a = Range(0f, Mathf.PI * 2f), r = Mathf.Sqrt(value);
				return new Vector2(Mathf.Cos(a) * r, Mathf.Sin(a) * r);
			}
		}

		public static Vector3 insideUnitSphere
		{
			get
			{
				Vector3 v;
				do v = new Vector3(Range(-1f, 1f), Range(-1f, 1f), Range(-1f, 1f)); while (v.sqrMagnitude > 1f);
				return v;
			}
		}

		public static Quaternion rotation { get { return Quaternion.Euler(Range(0f, 360f), Range(0f, 360f), Range(0f, 360f)); } }
	}
}
