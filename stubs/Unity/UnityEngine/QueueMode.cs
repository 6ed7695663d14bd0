// Stand-in for UnityEngine.QueueMode.
namespace UnityEngine
{
	public enum QueueMode
	{
		CompleteOthers = 0,
		PlayNow = 2
	}
}
