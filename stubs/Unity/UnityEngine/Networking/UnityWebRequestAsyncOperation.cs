// Stand-in for UnityEngine.Networking.UnityWebRequestAsyncOperation.
namespace UnityEngine.Networking
{
	public class UnityWebRequestAsyncOperation : AsyncOperation
	{
		public UnityWebRequest webRequest { get; internal set; }
	}
}
