// Stand-in for UnityEngine.SystemInfo: this machine as the player sees it.
namespace UnityEngine
{
	public static class SystemInfo
	{
		/// <summary>
		/// These are fixed megabyte counts, where Unity reports the machine's real memory.
		/// </summary>
		public static int systemMemorySize { get { return 4096; } }
		public static int graphicsMemorySize { get { return 1024; } }
		public static string deviceUniqueIdentifier { get { return System.Environment.MachineName; } }
		public static string deviceModel { get { return "Console"; } }
		public static string deviceName { get { return System.Environment.MachineName; } }
		public static string operatingSystem { get { return System.Environment.OSVersion.ToString(); } }
		public static int processorCount { get { return System.Environment.ProcessorCount; } }
		public static string graphicsDeviceName { get { return "None"; } }
		public static bool supportsImageEffects { get { return false; } }
	}
}
