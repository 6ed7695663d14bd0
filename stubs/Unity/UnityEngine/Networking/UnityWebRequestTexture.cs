// Stand-in for UnityEngine.Networking.UnityWebRequestTexture.
namespace UnityEngine.Networking
{
	public static class UnityWebRequestTexture
	{
		public static UnityWebRequest GetTexture(string uri)
		{
			UnityWebRequest r = new UnityWebRequest(uri);
			r.downloadHandler = new DownloadHandlerTexture();
			return r;
		}
	}
}
