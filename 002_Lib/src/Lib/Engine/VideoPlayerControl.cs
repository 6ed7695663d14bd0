/*
 * Adds its own VideoPlayer in Awake and lets callers start or stop it. Stopping also destroys the
 * whole GameObject.
 */
using UnityEngine;
using UnityEngine.Video;

/// <summary>
/// 登录界面背景视频的播放控制
/// </summary>
public class VideoPlayerControl : MonoBehaviour
{
	public VideoPlayer videoPlayer;
	private float m_fVolume = 1f;

	void Awake()
	{
		videoPlayer = gameObject.AddComponent<VideoPlayer>();
	}

	public void SetVideoPlayerSoundVolume(float volume)
	{
		m_fVolume = volume;
	}

	public void BeginVideoPlayer()
	{
		videoPlayer.Play();
	}

	public void EndVideoPlayer()
	{
		if (videoPlayer != null)
		{
			videoPlayer.Stop();
		}
		// Destroy runs even when the player is missing, so EndVideoPlayer always removes this
		// object.
		Destroy(gameObject);
	}
}
