// Stand-in for UnityEngine.WWW: a download; file:// URLs and paths are read from disk, others fail (no network here).
using System;
using System.IO;

namespace UnityEngine
{
	public class WWW : CustomYieldInstruction, IDisposable
	{
		public WWW(string url)
		{
			this.url = url;
			try
			{
				string path = url.StartsWith("file://") ? url.Substring(7) : url;
				if (File.Exists(path)) bytes = File.ReadAllBytes(path);
				else error = "Cannot connect to destination host";
			}
			catch (Exception e)
			{
				error = e.Message;
			}
		}

		public string url { get; private set; }
		public string error { get; private set; }
		public byte[] bytes { get; private set; }
		public bool isDone { get { return true; } }
		public float progress { get { return 1f; } }
		public string text { get { return bytes != null ? System.Text.Encoding.UTF8.GetString(bytes) : ""; } }

		public Texture2D texture
		{
			// A new 2x2 texture each call, unlike Unity, which decodes the downloaded bytes into
			// it.
			get { return new Texture2D(2, 2); }
		}

		public override bool keepWaiting { get { return false; } }

		public void Dispose() { }
	}
}
