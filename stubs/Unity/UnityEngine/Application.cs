// Stand-in for UnityEngine.Application: a Linux player; paths point at the working directory; Quit ends the process.
using System;
using System.IO;

namespace UnityEngine
{
	public static class Application
	{
		public delegate void LogCallback(string condition, string stackTrace, LogType type);

		public static event LogCallback logMessageReceived;
		public static event LogCallback logMessageReceivedThreaded;

		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
		public static bool isEditor { get { return false; } }
		public static bool isMobilePlatform { get { return false; } }
		public static bool isPlaying { get { return true; } }
		public static bool isFocused { get { return true; } }
		public static bool runInBackground { get; set; }
		public static string unityVersion { get { return "2018.4.0f1"; } }
		public static string version { get; set; } = "1.0.0";
		public static string identifier { get; set; } = "com.shark.game";
		public static string productName { get; set; } = "Shark";
		public static string companyName { get; set; } = "Shark";
		public static int targetFrameRate { get; set; } = -1;
		public static ThreadPriority backgroundLoadingPriority { get; set; } = ThreadPriority.Normal;
		/// <summary>
		/// Fixed values here and on the next line; Unity reports the device's network state and
		/// language.
		/// </summary>
		public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }
		public static SystemLanguage systemLanguage { get { return SystemLanguage.ChineseSimplified; } }
		public static string dataPath { get { return Path.Combine(Directory.GetCurrentDirectory(), "Data"); } }
		public static string streamingAssetsPath { get { return Path.Combine(dataPath, "StreamingAssets"); } }
		public static string persistentDataPath { get { return Path.Combine(Directory.GetCurrentDirectory(), "Persistent"); } }
		public static string temporaryCachePath { get { return Path.GetTempPath(); } }

		/// <summary>
		/// Only logs here; Unity opens the address with the system's handler.
		/// </summary>
		public static void OpenURL(string url) { Debug.Log("OpenURL: " + url); }

		public static void Quit() { Environment.Exit(0); }
		public static void Quit(int exitCode) { Environment.Exit(exitCode); }

		internal static void RaiseLog(string condition, string stackTrace, LogType type)
		{
			if (logMessageReceived != null) logMessageReceived(condition, stackTrace, type);
			if (logMessageReceivedThreaded != null) logMessageReceivedThreaded(condition, stackTrace, type);
		}
	}
}
