// Stand-in for UnityEngine.PlayerPrefs: values kept in memory for the run.
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Values live only in memory for the process and Save does nothing, unlike Unity, which
	/// persists them between runs.
	/// </summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> s_Values = new Dictionary<string, object>();

		public static bool HasKey(string key) { return s_Values.ContainsKey(key); }
		public static void DeleteKey(string key) { s_Values.Remove(key); }
		public static void DeleteAll() { s_Values.Clear(); }
		public static void Save() { }

		public static void SetInt(string key, int value) { s_Values[key] = value; }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { object v; return s_Values.TryGetValue(key, out v) && v is int i ? i : defaultValue; }
		public static void SetFloat(string key, float value) { s_Values[key] = value; }
		public static float GetFloat(string key) { return GetFloat(key, 0f); }
		public static float GetFloat(string key, float defaultValue) { object v; return s_Values.TryGetValue(key, out v) && v is float f ? f : defaultValue; }
		public static void SetString(string key, string value) { s_Values[key] = value; }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { object v; return s_Values.TryGetValue(key, out v) && v is string s ? s : defaultValue; }
	}
}
