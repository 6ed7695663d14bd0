// Stand-in for UnityEngine.Animation (legacy): keeps its clips by name and which one plays; a clip plays for its
// length in game time (nothing moves).
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class Animation : Behaviour
	{
		[SerializeField] List<AnimationClip> m_Clips = new List<AnimationClip>();
		[SerializeField] AnimationClip m_Clip;
		string m_Playing;
		float m_EndTime;

		public AnimationClip clip
		{
			get { return m_Clip; }
			set { m_Clip = value; }
		}

		public bool playAutomatically { get; set; } = true;
		public WrapMode wrapMode { get; set; }

		public bool isPlaying { get { return m_Playing != null && (Time.time < m_EndTime || Loops(m_Playing)); } }

		bool Loops(string name)
		{
			AnimationClip c = GetClip(name);
			WrapMode m = c != null && c.wrapMode != WrapMode.Default ? c.wrapMode : wrapMode;
			return m == WrapMode.Loop || m == WrapMode.PingPong || m == WrapMode.ClampForever;
		}

		public int GetClipCount() { return m_Clips.Count; }

		public AnimationClip GetClip(string name)
		{
			foreach (AnimationClip c in m_Clips)
				if (c != null && c.name == name) return c;
			return m_Clip != null && m_Clip.name == name ? m_Clip : null;
		}

		public void AddClip(AnimationClip clip, string newName)
		{
			if (clip == null) return;
			clip.name = newName;
			RemoveClip(newName);
			m_Clips.Add(clip);
		}

		public void RemoveClip(AnimationClip clip) { m_Clips.Remove(clip); }
		public void RemoveClip(string clipName) { m_Clips.RemoveAll(c => c == null || c.name == clipName); }

		public bool IsPlaying(string name) { return isPlaying && m_Playing == name; }

		public bool Play() { return m_Clip != null && Play(m_Clip.name); }
		public bool Play(PlayMode mode) { return Play(); }
		public bool Play(string animation) { return Play(animation, PlayMode.StopSameLayer); }

		public bool Play(string animation, PlayMode mode)
		{
			AnimationClip c = GetClip(animation);
			if (c == null) return false;
			m_Playing = animation;
			m_EndTime = Time.time + c.length;
			return true;
		}

		/// <summary>
		/// CrossFade only starts the clip at once here, ignoring fadeLength and mode; Unity's
		/// blends into it over fadeLength seconds.
		/// </summary>
		public void CrossFade(string animation) { Play(animation); }
		public void CrossFade(string animation, float fadeLength) { Play(animation); }
		public void CrossFade(string animation, float fadeLength, PlayMode mode) { Play(animation); }

		public AnimationState PlayQueued(string animation) { return PlayQueued(animation, QueueMode.CompleteOthers, PlayMode.StopSameLayer); }
		public AnimationState PlayQueued(string animation, QueueMode queue) { return PlayQueued(animation, queue, PlayMode.StopSameLayer); }

		public AnimationState PlayQueued(string animation, QueueMode queue, PlayMode mode)
		{
			AnimationClip c = GetClip(animation);
			if (c == null) return null;
			if (queue == QueueMode.PlayNow || !isPlaying) Play(animation);
			else
			{
				m_EndTime += c.length;
				m_Playing = animation;
			}
			return new AnimationState { name = animation, clip = c, length = c.length };
		}

		public AnimationState CrossFadeQueued(string animation) { return PlayQueued(animation); }
		public AnimationState CrossFadeQueued(string animation, float fadeLength) { return PlayQueued(animation); }
		public AnimationState CrossFadeQueued(string animation, float fadeLength, QueueMode queue) { return PlayQueued(animation, queue); }
		public AnimationState CrossFadeQueued(string animation, float fadeLength, QueueMode queue, PlayMode mode) { return PlayQueued(animation, queue, mode); }

		public void Stop() { m_Playing = null; }
		public void Stop(string name) { if (m_Playing == name) m_Playing = null; }
		/// <summary>
		/// Empty here; Unity's applies the current animation state to the object right away.
		/// </summary>
		public void Sample() { }

		public AnimationState this[string name]
		{
			get
			{
				AnimationClip c = GetClip(name);
				// A fresh AnimationState is built on each call, so changes made to it, such as
				// speed, never reach playback; Unity returns the state it plays from.
				return c == null ? null : new AnimationState { name = name, clip = c, length = c.length };
			}
		}
	}
}
