// Stand-in for UnityEngine.Networking.DownloadHandlerTexture.
namespace UnityEngine.Networking
{
	/// <summary>
	/// Any received data yields a blank 2x2 texture; the bytes are never decoded, unlike Unity.
	/// </summary>
	public class DownloadHandlerTexture : DownloadHandler
	{
		public Texture2D texture { get { return data != null ? new Texture2D(2, 2) : null; } }

		public static Texture2D GetContent(UnityWebRequest www)
		{
			DownloadHandlerTexture h = www.downloadHandler as DownloadHandlerTexture;
			return h != null ? h.texture : null;
		}
	}
}
