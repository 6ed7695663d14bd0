// Stand-in for UnityEngine.Shader: a named shader; global values are kept, nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class Shader : Object
	{
		static readonly Dictionary<string, object> s_Globals = new Dictionary<string, object>();
		static readonly HashSet<string> s_Keywords = new HashSet<string>();

		public static int globalMaximumLOD { get; set; } = int.MaxValue;
		public int maximumLOD { get; set; } = int.MaxValue;

		/// <summary>
		/// Gives a new shader for any name, where Unity returns null when no shader of that name
		/// exists.
		/// </summary>
		public static Shader Find(string name) { return new Shader { name = name }; }
		public static int PropertyToID(string name) { return name.GetHashCode(); }

		public static void EnableKeyword(string keyword) { s_Keywords.Add(keyword); }
		public static void DisableKeyword(string keyword) { s_Keywords.Remove(keyword); }
		public static bool IsKeywordEnabled(string keyword) { return s_Keywords.Contains(keyword); }
		public static void SetGlobalFloat(string name, float value) { s_Globals[name] = value; }
		public static void SetGlobalInt(string name, int value) { s_Globals[name] = value; }
		public static void SetGlobalColor(string name, Color value) { s_Globals[name] = value; }
		public static void SetGlobalVector(string name, Vector4 value) { s_Globals[name] = value; }
		public static void SetGlobalTexture(string name, Texture value) { s_Globals[name] = value; }
		public static float GetGlobalFloat(string name) { object v; return s_Globals.TryGetValue(name, out v) && v is float f ? f : 0f; }
	}
}
