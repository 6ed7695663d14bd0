// Stand-in for UnityEngine.Video.VideoPlayer: knows what it would play and whether it plays; shows no video.
namespace UnityEngine.Video
{
	public sealed class VideoPlayer : Behaviour
	{
		public string url { get; set; }
		public bool isLooping { get; set; }
		public bool playOnAwake { get; set; } = true;
		public bool isPlaying { get; private set; }
		/// <summary>
		/// Always true here, unlike Unity, where it stays false until Prepare finishes.
		/// </summary>
		public bool isPrepared { get { return true; } }
		public double time { get; set; }
		public float playbackSpeed { get; set; } = 1f;
		public Camera targetCamera { get; set; }
		public RenderTexture targetTexture { get; set; }

		public void Prepare() { }
		public void Play() { isPlaying = true; }
		public void Pause() { isPlaying = false; }
		public void Stop() { isPlaying = false; time = 0; }
		public void SetDirectAudioVolume(ushort trackIndex, float volume) { }
		public void SetDirectAudioMute(ushort trackIndex, bool mute) { }
	}
}
