// Stand-in for UnityEngine.Debug: logs go to the console (stdout; errors, exceptions and asserts to stderr)
// and to Application.logMessageReceived.
using System;

namespace UnityEngine
{
	public static class Debug
	{
		/// <summary>
		/// Always true in this stub; in Unity it is true in the editor and in development builds,
		/// and false in a release player build.
		/// </summary>
		public static bool isDebugBuild { get { return true; } }

		public static void Log(object message) { Write(LogType.Log, message, null); }
		/// <summary>
		/// Each context argument is dropped in this stub, while Unity uses it to highlight that
		/// object in the editor.
		/// </summary>
		public static void Log(object message, Object context) { Write(LogType.Log, message, null); }
		public static void LogFormat(string format, params object[] args) { Write(LogType.Log, string.Format(format, args), null); }
		public static void LogFormat(Object context, string format, params object[] args) { Write(LogType.Log, string.Format(format, args), null); }
		public static void LogWarning(object message) { Write(LogType.Warning, message, null); }
		public static void LogWarning(object message, Object context) { Write(LogType.Warning, message, null); }
		public static void LogWarningFormat(string format, params object[] args) { Write(LogType.Warning, string.Format(format, args), null); }
		public static void LogWarningFormat(Object context, string format, params object[] args) { Write(LogType.Warning, string.Format(format, args), null); }
		public static void LogError(object message) { Write(LogType.Error, message, null); }
		public static void LogError(object message, Object context) { Write(LogType.Error, message, null); }
		public static void LogErrorFormat(string format, params object[] args) { Write(LogType.Error, string.Format(format, args), null); }
		public static void LogErrorFormat(Object context, string format, params object[] args) { Write(LogType.Error, string.Format(format, args), null); }
		public static void LogException(Exception exception) { Write(LogType.Exception, exception.GetType().Name + ": " + exception.Message, exception.StackTrace); }
		public static void LogException(Exception exception, Object context) { LogException(exception); }
		public static void LogAssertion(object message) { Write(LogType.Assert, message, null); }

		public static void Assert(bool condition) { if (!condition) Write(LogType.Assert, "Assertion failed", null); }
		public static void Assert(bool condition, object message) { if (!condition) Write(LogType.Assert, message, null); }
		public static void Assert(bool condition, string message) { if (!condition) Write(LogType.Assert, message, null); }

		/// <summary>
		/// The Draw methods and Break do nothing in this stub, while Unity draws the lines in the
		/// Scene view and Break pauses the editor.
		/// </summary>
		public static void DrawLine(Vector3 start, Vector3 end) { }
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
		public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration) { }
		public static void DrawRay(Vector3 start, Vector3 dir) { }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration) { }
		public static void Break() { }

		static void Write(LogType type, object message, string stackTrace)
		{
			string text = message != null ? message.ToString() : "Null";
			if (type == LogType.Log) Console.Out.WriteLine(text);
			else if (type == LogType.Warning) Console.Out.WriteLine("Warning: " + text);
			else
			{
				Console.Error.WriteLine((type == LogType.Error ? "Error: " : type == LogType.Assert ? "Assert: " : "Exception: ") + text);
				if (stackTrace != null) Console.Error.WriteLine(stackTrace);
			}
			Application.RaiseLog(text, stackTrace ?? "", type);
		}
	}
}
