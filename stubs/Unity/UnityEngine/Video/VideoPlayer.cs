// Stand-in for UnityEngine.Video.VideoPlayer: plays a video clip on its GameObject; here it keeps only whether it plays
// (nothing is decoded or drawn).
namespace UnityEngine.Video
{
	public sealed class VideoPlayer : Behaviour
	{
		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = true; }

		public void Stop() { isPlaying = false; }
	}
}
