using UnityEngine;

/// <summary>
/// The game's log on top of Unity's Debug: a message, or a format with its arguments.
/// </summary>
public class LogModule
{
	private static string Text(string format, object[] args)
	{
		if (args == null || args.Length == 0)
		{
			return format;
		}
		return string.Format(format, args);
	}

	public static void DebugLog(object message)
	{
		Debug.Log(message);
	}

	public static void DebugLog(string format, params object[] args)
	{
		Debug.Log(Text(format, args));
	}

	public static void WarningLog(object message)
	{
		Debug.LogWarning(message);
	}

	public static void WarningLog(string format, params object[] args)
	{
		Debug.LogWarning(Text(format, args));
	}

	public static void ErrorLog(object message)
	{
		Debug.LogError(message);
	}

	public static void ErrorLog(string format, params object[] args)
	{
		Debug.LogError(Text(format, args));
	}
}
