/*
 * Pauses the enclosing uSequencer when this object is enabled during playback, and resumes it on
 * OnStoryContinueClick only if it did the pausing.
 */
using UnityEngine;
using WellFired;

/// <summary>
/// 挂在剧情序列里的"暂停点"：序列播到它所在的物体（物体被激活）时暂停整段剧情，等玩家点继续
/// （或剧情管理器跳过时）由 OnStoryContinueClick 恢复播放，并通知传承界面（Event_USStoryPurseControl）继续。
/// </summary>
public class StoryPurseControl : MonoBehaviour
{
	private USSequencer m_Sequencer;
	private bool m_bPaused;

	public bool IsPaused
	{
		get { return m_bPaused; }
	}

	private USSequencer Sequencer()
	{
		if (m_Sequencer == null)
		{
			// Found by walking up the parents on first use and then cached. If none exists it
			// stays null and every step is skipped.
			m_Sequencer = NGUITools.FindInParents<USSequencer>(gameObject);
		}
		return m_Sequencer;
	}

	private void OnEnable()
	{
		USSequencer sequencer = Sequencer();
		if (sequencer != null && sequencer.IsPlaying)
		{
			sequencer.Pause();
			m_bPaused = true;
		}
	}

	/// <summary>继续播放剧情</summary>
	public void OnStoryContinueClick()
	{
		USSequencer sequencer = Sequencer();
		if (m_bPaused && sequencer != null)
		{
			sequencer.Play();
		}
		// Cleared, and the event fired, even when nothing was paused, so listeners always hear the
		// continue.
		m_bPaused = false;
		CEventManager.Instance.FireEvent(EEventType.Event_USStoryPurseControl);
	}
}
