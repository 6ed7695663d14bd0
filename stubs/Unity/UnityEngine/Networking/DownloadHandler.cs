// Stand-in for UnityEngine.Networking.DownloadHandler: the bytes a request received.
namespace UnityEngine.Networking
{
	public class DownloadHandler
	{
		public byte[] data { get; internal set; }
		public string text { get { return data != null ? System.Text.Encoding.UTF8.GetString(data) : ""; } }
	}
}
