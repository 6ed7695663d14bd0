/// <summary>
/// Log lines of a kind, written to the game's log.
/// </summary>
public class OutLog
{
	public enum LogType
	{
		NORMAL,
	}

	public static void Log(LogType type, string message)
	{
		LogModule.DebugLog(type + ": " + message);
	}
}
