using System;

/// <summary>
/// The game's log: debug lines, warnings and errors, each written with its level.
/// </summary>
public class LogModule
{
	public static void DebugLog(object message)
	{
		Console.Out.WriteLine("[Debug] " + message);
	}

	public static void WarningLog(object message)
	{
		Console.Out.WriteLine("[Warning] " + message);
	}

	public static void ErrorLog(object message)
	{
		Console.Error.WriteLine("[Error] " + message);
	}
}
