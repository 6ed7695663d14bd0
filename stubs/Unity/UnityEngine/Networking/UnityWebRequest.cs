// Stand-in for UnityEngine.Networking.UnityWebRequest: a GET; local files (file:// or plain paths) are read from disk,
// anything else fails as unreachable (the console player has no network but the game server's socket).
using System;
using System.IO;

namespace UnityEngine.Networking
{
	public class UnityWebRequest : IDisposable
	{
		public UnityWebRequest(string url)
		{
			this.url = url;
			downloadHandler = new DownloadHandler();
		}

		public string url { get; set; }
		public string method { get; set; } = "GET";
		public string error { get; private set; }
		public bool isDone { get; private set; }
		public bool isNetworkError { get { return error != null; } }
		public bool isHttpError { get { return false; } }
		public long responseCode { get; private set; }
		public int timeout { get; set; }
		public DownloadHandler downloadHandler { get; set; }

		public static UnityWebRequest Get(string uri) { return new UnityWebRequest(uri); }

		public UnityWebRequestAsyncOperation SendWebRequest()
		{
			try
			{
				string path = url.StartsWith("file://") ? url.Substring(7) : url;
				if (File.Exists(path))
				{
					downloadHandler.data = File.ReadAllBytes(path);
					responseCode = 200;
				}
				else error = "Cannot connect to destination host";
			}
			catch (Exception e)
			{
				error = e.Message;
			}
			isDone = true;
			return new UnityWebRequestAsyncOperation { webRequest = this };
		}

		public UnityWebRequestAsyncOperation Send() { return SendWebRequest(); }
		public void SetRequestHeader(string name, string value) { }
		public void Abort() { }
		public void Dispose() { }
	}
}
