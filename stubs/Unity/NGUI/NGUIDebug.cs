// Stand-in for NGUI's NGUIDebug: an on-screen log; here lines go to Debug.Log.
using UnityEngine;

public class NGUIDebug : MonoBehaviour
{
	public static void Log(params object[] objs)
	{
		Debug.Log(string.Join(", ", System.Array.ConvertAll(objs, o => o == null ? "null" : o.ToString())));
	}

	public static void Clear() { }
}
